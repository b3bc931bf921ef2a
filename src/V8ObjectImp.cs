/*
 * Pairs an engine object created by V8 with a V8CallbackImp table so that script reads, writes and
 * calls reach C# delegates: the engine object declares each name, and the callback table holds the
 * code to run. An optional holder, usually the wrapped UI object, is linked back to its wrapper
 * through V8ObjectAttached so the control's wrapper can be found again. Every instance gets a
 * "weak" property and a detach hook. After detach, the base and callback are dropped, so Set,
 * Attach and CallMethod do nothing or return null.
 */
using System;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace valratia.plugin.net.bridge.UI {
	public class V8ObjectImp {
		/// <summary>
		/// Shapes for script-visible accessors and for methods taking zero to five arguments; each
		/// method shape is adapted to the callback table's five-argument form.
		/// </summary>
		public delegate object getter ();
		public delegate void setter (object value);
		public delegate object method_m0 ();
		public delegate object method_m1 (object p1);
		public delegate object method_m2 (object p1, object p2);
		public delegate object method_m3 (object p1, object p2, object p3);
		public delegate object method_m4 (object p1, object p2, object p3, object p4);
		public delegate object method_m5 (object p1, object p2, object p3, object p4, object p5);
		protected V8CallbackImp m_callback;
		protected V8Object m_base;
		protected object m_holder;
		protected V8 m_v8;
		/// <summary>
		/// Reading "weak" always yields null; writing converts the value to bool and passes it to
		/// SetWeak while the engine object exists. It also registers OnDetach, so it must run after
		/// m_base and m_callback are assigned, as both constructors do.
		/// </summary>
		protected void AttachWeak() {
			string name = "weak";
			m_callback.AddProperty (name, () => { return null; }, (object w) => {
				bool v = Convert.ToBoolean (w);
				if (m_base != null) {
					m_base.SetWeak (v);
				}
			});
			m_base.AddProperty (name, false);
			m_callback.AddDetach (OnDetach);
		}
		public V8ObjectImp(V8 v8) {
			m_v8 = v8;
			m_base = v8.CreateObject ();

			m_callback = new V8CallbackImp (v8);
			m_base.SetCallback (m_callback);
			// Links the engine object back to this wrapper, separately from the wrapped UI object.
			m_base.SetHolder (this);

			AttachWeak ();
		}
		public V8ObjectImp(V8 v8, object holder) {
			m_v8 = v8;
			m_base = v8.CreateObject ();
			
			m_callback = new V8CallbackImp (v8);
			m_base.SetCallback (m_callback);
			m_base.SetHolder (this);
			// Records the wrapped object and, for dependency objects, makes this wrapper findable
			// from it.
			SetHolder (holder);

			AttachWeak ();
		}
		public void Set(string name, object val) {
			if (m_base != null) {
				m_base.Set (name, val);
			}
		}
		public void Attach(string name, V8ObjectImp obj) {
			if (m_base != null) {
				m_base.Attach (name, obj.m_base);
			}
		}
		/// <summary>
		/// Declares the name on the engine object, passing true exactly when no setter was given,
		/// and stores the accessor pair in the callback table.
		/// </summary>
		public void Property(string name, getter get, setter set = null) {
			if (m_base != null) {
				m_base.AddProperty (name, set == null);
			}

			if (m_callback != null) {
				m_callback.AddProperty (name, () => { return get (); }, (object v) => { set (v); });
			}
		}
		public void Method(string name, method_m0 m) {
			if (m_base != null) {
				m_base.AddMethod(name);
			}
			// Script calls always arrive with five arguments; each overload's adapter forwards
			// only as many as its delegate takes and drops the rest.
			m_callback.AddMethod (name, (object p1, object p2, object p3, object p4, object p5) => { return m(); });
		}
		public void Method(string name, method_m1 m) {
			if (m_base != null) {
				m_base.AddMethod(name);
			}
			if (m_callback != null) {
				m_callback.AddMethod (name, (object p1, object p2, object p3, object p4, object p5) => { return m(p1); });
			}
		}
		public void Method(string name, method_m2 m) {
			if (m_base != null) {
				m_base.AddMethod(name);
			}
			if (m_callback != null) {
				m_callback.AddMethod (name, (object p1, object p2, object p3, object p4, object p5) => { return m(p1, p2); });
			}
		}
		public void Method(string name, method_m3 m) {
			if (m_base != null) {
				m_base.AddMethod(name);
			}
			if (m_callback != null) {
				m_callback.AddMethod (name, (object p1, object p2, object p3, object p4, object p5) => { return m(p1, p2, p3); });
			}
		}
		public void Method(string name, method_m4 m) {
			if (m_base != null) {
				m_base.AddMethod(name);
			}
			if (m_callback != null) {
				m_callback.AddMethod (name, (object p1, object p2, object p3, object p4, object p5) => { return m(p1, p2, p3, p4); });
			}
		}
		public void Method(string name, method_m5 m) {
			if (m_base != null) {
				m_base.AddMethod(name);
			}
			if (m_callback != null) {
				m_callback.AddMethod (name, (object p1, object p2, object p3, object p4, object p5) => { return m(p1, p2, p3, p4, p5); });
			}
		}
		public void SetDirectMethod(string name) {
			if (m_callback != null) {
				m_callback.SetDirect (name);
			}
		}
		public V8Object Base() {
			return m_base;
		}
		public object GetHolder() {
			return m_holder;
		}
		public void SetHolder(object h) {
			m_holder = h;
			try {
				// A holder that is not a DependencyObject makes the cast throw and is left
				// unattached; null passes the cast and is skipped by the check.
				System.Windows.DependencyObject w = (System.Windows.DependencyObject)h;
				if (w != null) {
					V8ObjectAttached.Attach (w, this);
				}
			} catch (Exception) {
			}
		}
		/// <summary>
		/// Used to call script-defined members such as "clicked", "tick" or "changed"; parms may be
		/// null for no arguments.
		/// </summary>
		public object CallMethod(string name, params object[] parms) {
			if (m_base == null) {
				return null;
			}
			return m_base.CallMethod (name, parms);
		}
		/// <summary>
		/// Removes the holder's link, when a holder is set, and drops the engine object, holder and
		/// callback references.
		/// </summary>
		protected void OnDetach() {
			if (m_holder != null) {
				V8ObjectAttached.Clear (m_holder);
				m_holder = null;
			}
			m_base = null;
			m_callback = null;
		}
	}
}
