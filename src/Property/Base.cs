/*
 * Accessor reads and writes a named public property by reflection each time it is called.
 * Base.Attach uses one to expose a property holding a DependencyObject as a script value,
 * converting between WPF objects and their V8ObjectImp wrappers.
 */
using System;
using System.Windows;
using System.Reflection;

namespace valratia.plugin.net.bridge.UI.Property
{
    public class Accessor<T>
    {
        private object m_object;
        private string m_name;

        public Accessor(object o, string property)
        {
            m_object = o;
            m_name = property;
        }

        public void Set(T value)
        {
            Type type = m_object.GetType();

            // The lookup is repeated on every call, and an unknown name leaves info null, so the
            // next line throws.
            PropertyInfo info = type.GetProperty(m_name);
            MethodInfo set_method = info.GetSetMethod();

            object[] args = {value};
            set_method.Invoke(m_object, args);
        }

        public T Get()
        {
            Type type = m_object.GetType();

            PropertyInfo info = type.GetProperty(m_name);
            MethodInfo get_method = info.GetGetMethod();

            object[] args ={};
            return (T)get_method.Invoke(m_object, args);
        }
    }

    class Base
    {
        public static void Attach(V8ObjectImp o, Accessor<object> ac, string name, V8 v8)
        {
            o.Property(name, delegate()
            {
                DependencyObject d = (DependencyObject)ac.Get();

                // The same object reads back its existing wrapper when it has one.
                V8ObjectImp w = V8ObjectAttached.Get(d);

                if (w == null)
                    w = new V8ObjectImp(v8, d);

                return w;
            },
            delegate(object what)
            {
                try
                {
                    // A value that is not a wrapper fails this cast and is set as is in the catch;
                    // null passes the cast and sets nothing.
                    V8ObjectImp p = (V8ObjectImp)what;

                    if (p != null)
                        ac.Set(p.GetHolder());
                }
                catch (Exception)
                {
                    ac.Set(what);
                }
            });
        }
    }
}
