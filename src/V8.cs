/*
 * Declares the contracts between a script host and the .NET UI bridge. The host creates and
 * attaches script objects, binds progress reporters, switches asynchronous setters and logs.
 * Script objects carry named values, methods, properties, child objects, a callback, a holder
 * object and a weak flag. Progress sources push totals, positions, direction and messages through
 * V8ProgressCallbacks.
 */
using System;
using System.Windows;

namespace valratia.plugin.net.bridge.UI {
public interface V8 {
	V8Object CreateObject();
	void Attach(string name,V8Object obj);
	V8Progress BindProgress(V8ProgressCallbacks callbacks);
	bool AsyncSetter();
	void AsyncSetter(bool async);
	void Log(V8LogMessage type,string message);
};

public interface V8Callback {
	object Method(string name,object p1,object p2,object p3,object p4,object p5);
	object Get(string name);
	void Set(string name,object value);
	void Detach();
};

public enum V8LogMessage {
	Info,
	Warning,
	Error
};

public interface V8Object {
	void Set(string name,object value);
	void AddMethod(string name);
	void AddProperty(string name,bool rdonly);
	void Attach(string name,V8Object child);
	object CallMethod(string name,Array parms);
	void SetCallback(V8Callback callback);
	void SetHolder(object holder);
	object GetHolder();
	void SetWeak(bool weak);
};

public interface V8Progress {
	string Id();
	void Connect(string id);
	void Disconnect(string id);
};

public interface V8ProgressCallbacks {
	void Total(long total);
	void Position(long value);
	void Backward(bool backward);
	void Message(string message);
};

}
