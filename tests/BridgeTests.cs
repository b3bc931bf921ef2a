/*
 * Checks the bridge against the V8Host Engine and ScriptObject, which record what the plug-in
 * declares, so the tests read those records instead of running any script. One test covers what
 * InitUI.Start publishes under "WPF". Others cover how V8ObjectImp declares properties, passes
 * arguments to script functions and is found again from its holder. The last covers how Accessor
 * reads and writes a property by name.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using V8Host;
using valratia.plugin.net.bridge.UI;
using valratia.plugin.net.bridge.UI.Property;
using Xunit;

namespace valratia.plugin.net.bridge.UI.Tests
{
    public class InitUITests
    {
        [Fact]
        public void StartPublishesTheWpfObject()
        {
            Engine engine = new Engine();
            // Only Start is called, not StartUI as in Program.Main, because the test reads only
            // the declarations Start leaves on the engine.
            InitUI.Start(engine);

            ScriptObject wpf = engine.Global("WPF");
            foreach (string factory in new[] { "Window", "Button", "TextBox", "StackPanel", "ProgressBar",
                "Slider", "Border", "RichTextBox", "Floater", "ListBox", "SolidColorBrush", "Point",
                "DispatcherTimer", "FolderBrowserDialog", "OpenFileDialog", "Shutdown", "__dtor__" })
                Assert.Contains(factory, wpf.Methods);

            // "Brush" is attached as a child object rather than declared as a method, so it is
            // looked up in Children.
            ScriptObject brush = (ScriptObject)wpf.Children["Brush"];
            Assert.Contains("Solid", brush.Methods);
            Assert.Contains("Image", brush.Methods);
            // Properties maps each name to whether it is read-only, so false means "asyncSetter"
            // is declared writable.
            Assert.False(wpf.Properties["asyncSetter"]);
        }
    }

    public class V8ObjectImpTests
    {
        /// <summary>
        /// xunit builds a new test-class instance for each test, so each test starts with a fresh
        /// Engine.
        /// </summary>
        private Engine engine = new Engine();

        [Fact]
        public void PropertyWithoutSetterIsReadOnly()
        {
            V8ObjectImp o = new V8ObjectImp(engine);
            // A null setter declares the property read-only, which the assertion on "count"
            // checks.
            o.Property("count", () => 1, null);
            o.Property("value", () => 1, v => { });

            ScriptObject b = (ScriptObject)o.Base();
            Assert.True(b.Properties["count"]);
            Assert.False(b.Properties["value"]);
            // "weak" is declared writable by the wrapper itself, with no Property call in this
            // test.
            Assert.False(b.Properties["weak"]);
        }

        [Fact]
        public void CallMethodHandsTheEngineOneArrayOrNull()
        {
            V8ObjectImp o = new V8ObjectImp(engine);
            object[] got = null;
            ((ScriptObject)o.Base()).On("resized", args => { got = args; return "done"; });

            // Both doubles reach the script function together as one two-element array.
            Assert.Equal("done", o.CallMethod("resized", 640.0, 480.0));
            Assert.Equal(new object[] { 640.0, 480.0 }, got);

            // The cast makes the bool a single params element, so the function gets a one-element
            // array.
            o.CallMethod("resized", (object)true);
            Assert.Equal(new object[] { true }, got);

            // An object[] argument is taken by C# as the params array itself, so this gives the
            // same one-element shape.
            o.CallMethod("resized", new object[] { "text" });
            Assert.Equal(new object[] { "text" }, got);

            // A bare null is passed as a null params array, and ScriptObject.CallMethod hands null
            // to the function.
            o.CallMethod("resized", null);
            Assert.Null(got);
        }

        [Fact]
        public void WrapperIsFoundAgainFromItsDependencyObject()
        {
            DependencyObject d = new DependencyObject();
            V8ObjectImp o = new V8ObjectImp(engine, d);

            Assert.Same(o, V8ObjectAttached.Get(d));
            // The engine object leads back to its wrapper too.
            Assert.Same(o, o.Base().GetHolder());

            V8ObjectAttached.Clear(d);
            Assert.Null(V8ObjectAttached.Get(d));
            Assert.Null(V8ObjectAttached.Get(null));

            // A holder that is no DependencyObject is kept, and nothing is attached to it.
            Assert.Equal(new Point(1, 2), new V8ObjectImp(engine, new Point(1, 2)).GetHolder());
        }
    }

    public class AccessorTests
    {
        [Fact]
        public void ReadsAndWritesANamedPropertyByReflection()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // A new DispatcherFrame has Continue set to true, which makes it a readable and
            // writable bool to test against.
            Accessor<bool> ac = new Accessor<bool>(frame, "Continue");

            Assert.True(ac.Get());
            ac.Set(false);
            Assert.False(frame.Continue);
            Assert.False(ac.Get());

            // A missing property fails at the call, not when the accessor is made.
            Accessor<bool> missing = new Accessor<bool>(frame, "Missing");
            Assert.Throws<NullReferenceException>(() => missing.Get());
        }
    }
}
