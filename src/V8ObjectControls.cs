/*
 * Exposes WPF controls and text elements to script as V8ObjectImp wrappers. Each Create builds the
 * WPF element and wraps it. It passes the wrapper and element to the shared WPF* helper classes,
 * then adds its own properties and methods as getter and setter delegates. WPFProgressBar also
 * binds a host progress source, whose callbacks update the bar through its dispatcher. Enum-valued
 * properties are exchanged with script as lowercase-camel strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFProgressBar
	{
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8)
		{
			ProgressBar bar=new ProgressBar();
			V8ObjectImp obj=new V8ObjectImp(v8,bar);
			new WPFFrameworkElement<ProgressBar>(obj,bar,v8);
			new WPFControl<ProgressBar>(obj,bar,v8);
			new WPFRangeBase<ProgressBar>(obj,bar,v8);

			// initial values
			V8ObjectImp textholder=null;
			// Shared by the progress callback and the "run" property. The texter_t delegate reads
			// texter only when a message arrives, so a Run assigned later still receives text;
			// with no Run the message is dropped.
			Run texter=null;

			// callbacks
			ProgressCallbacks.texter_t texter_t=delegate(string s) {
				if(texter!=null)
					texter.Text=s;
			};
			// The binder returned here backs the Connect, Disconnect and id members below. Ids
			// from script are passed on as strings, and null stays null.
			V8Progress vbinder=v8.BindProgress(
					new ProgressCallbacks(bar,texter_t)
			);

			// properties
			Property.Orientation.Attach(obj,new Property.Accessor<Orientation>(bar,"Orientation"),"orientation");

			// methods
			obj.Method("Connect",
					delegate(object id) {
						vbinder.Connect(id==null ? null : id.ToString());
						return null;});
			obj.Method("Disconnect",
					delegate(object id) {
						vbinder.Disconnect(id==null ? null : id.ToString());
						return null;});

			// properties
			obj.Property("indeterminate",
					delegate() {
						return bar.IsIndeterminate;},
					delegate(object i) {
						// Convert.ToBoolean accepts booleans, numbers (non-zero is true) and
						// "true"/"false" strings.
						bar.IsIndeterminate=Convert.ToBoolean(i);});
			obj.Property("id",
					delegate() {
						// Read-only; the id comes from the progress binder.
						return vbinder.Id();},
					null);
			obj.Property("run",
					delegate() {
						return textholder;},
					delegate(object r) {
						// A non-null value must be a V8ObjectImp whose holder is a Run, or a cast
						// throws; null detaches the text target.
						V8ObjectImp ri=(V8ObjectImp)r;
						if(ri!=null) {
							texter=(Run)ri.GetHolder();
							textholder=ri;
						} else {
							textholder=null;
							texter=null;
						}
					}
			);

			// fin
			return obj;
		}

		// local classes
		class ProgressCallbacks: V8ProgressCallbacks {

			/// <summary>
			/// normal accepts positions, waiting shows an indeterminate bar, and completed shows a
			/// full bar.
			/// </summary>
			protected enum state_t {
				normal,
				completed,
				waiting
			};

			/// <summary>
			/// Read and written only inside dispatcher delegates, so it is confined to the bar's
			/// dispatcher thread.
			/// </summary>
			protected state_t m_state;
			protected ProgressBar m_bar;
			protected texter_t m_texter;

			public delegate void texter_t(string message);

			// constructor
			public ProgressCallbacks(ProgressBar bar,texter_t texter)
			{
				m_bar=bar;
				m_texter=texter;
			}

			public void Total(long total)
			{
				// Negative totals are signals: -2 fills the bar (Maximum and Value both 100) and
				// -1 switches to indeterminate. Any other value becomes Maximum, so Total(250)
				// then Position(100) shows 100 of 250.
				if(total==-2) // completed
					m_bar.Dispatcher.BeginInvoke((Action)delegate() {
						m_state=state_t.completed;
						m_bar.IsIndeterminate=false;
						m_bar.Maximum=100;
						m_bar.Value=100;
					});
				else if(total==-1) // waiting
					m_bar.Dispatcher.BeginInvoke((Action)delegate() {
						m_state=state_t.waiting;
						m_bar.IsIndeterminate=true;
					});
				else m_bar.Dispatcher.BeginInvoke((Action)delegate() {
					m_state=state_t.normal;
					if(m_bar.IsIndeterminate)
						m_bar.IsIndeterminate=false;
					m_bar.Maximum=Convert.ToDouble(total);
				});
			}

			public void Position(long value)
			{
				m_bar.Dispatcher.BeginInvoke((Action)delegate() {
					// Positions are dropped while waiting or completed, for example after
					// Total(-1) until a Total with a real count arrives.
					if(m_state==state_t.normal)
						m_bar.Value=Convert.ToDouble(value);
				});
			}

			public void Backward(bool backward)
			{
				m_bar.Dispatcher.BeginInvoke((Action)delegate() {
					// Backward progress is shown by mirroring the fill direction, not by changing
					// values.
					m_bar.FlowDirection=backward ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
				});
			}

			public void Message(string message)
			{
				// The update is marshalled to the bar's dispatcher, so the Run is changed on that
				// thread.
				if(m_texter!=null)
					m_bar.Dispatcher.BeginInvoke((Action)delegate() {
						m_texter(message);
					});
			}
		};
	};

	public class WPFParagraph
	{
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8)
		{
			Paragraph par=new Paragraph();
			V8ObjectImp obj=new V8ObjectImp(v8,par);
			new WPFTextElement<Paragraph>(obj,par,v8);
			new WPFBlock<Paragraph>(obj,par,v8);
			new WPFContentElement<Paragraph>(obj,par,v8);
			new WPFFrameworkContentElement<Paragraph>(obj,par,v8);

			// properties
			obj.Property("indent",
					delegate() {
						return par.TextIndent;},
					delegate(object i) {
						par.TextIndent=Convert.ToDouble(i);});
			// Gives script access to the paragraph's inline children.
			Property.Collection<Inline>.Attach(obj,par.Inlines,"inlines",v8);

			// fin
			return obj;
		}
	};

	public class WPFComboBox
	{
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8)
		{
			ComboBox box=new ComboBox();
			V8ObjectImp obj=new V8ObjectImp(v8,box);
			new WPFFrameworkElement<ComboBox>(obj,box,v8);
			new WPFControl<ComboBox>(obj,box,v8);
			new WPFItemsControl<ComboBox>(obj,box,v8);
			new WPFSelector<ComboBox>(obj,box,v8);

			// properties
			obj.Property("editable",
					delegate() {
						return box.IsEditable;},
					delegate(object e) {
						box.IsEditable=Convert.ToBoolean(e);});
			obj.Property("text",
					delegate() {
						return box.Text;},
					delegate(object s) {
						// A null value throws here, because ToString is called on it.
						box.Text=s.ToString();});

			// events
			box.AddHandler(TextBoxBase.TextChangedEvent,
					(TextChangedEventHandler)delegate(object ob,TextChangedEventArgs ev) {
						obj.CallMethod("changed",new object[]{box.Text});});

			// fin
			return obj;
		}
	};

	public class WPFRadioButton
	{
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8)
		{
			RadioButton button=new RadioButton();
			V8ObjectImp obj=new V8ObjectImp(v8,button);
			new WPFFrameworkElement<RadioButton>(obj,button,v8);
			new WPFContentControl<RadioButton>(obj,button,v8);
			new WPFControl<RadioButton>(obj,button,v8);
			new WPFToggleButton<RadioButton>(obj,button,v8);
			new WPFButtonBase<RadioButton>(obj,button,v8);

			// properties
			obj.Property("group",
					delegate() {
						return button.GroupName;},
					delegate(object g) {
						// Radio buttons that share a group string are mutually exclusive; a null
						// value throws on ToString.
						button.GroupName=g.ToString();});

			// fin
			return obj;
		}
	};

	public class WPFInline<T> where T: Inline
	{
		public WPFInline(V8ObjectImp o,T e,V8 v8)
		{
			// properties
			o.Property("baselineAlignment",
					delegate() {
						// Maps the enum to lowercase-camel names; any value not listed reads as
						// "unknown".
						switch(e.BaselineAlignment) {
							case BaselineAlignment.Baseline: return "baseline";
							case BaselineAlignment.Bottom: return "bottom";
							case BaselineAlignment.Center: return "center";
							case BaselineAlignment.Subscript: return "subscript";
							case BaselineAlignment.Superscript : return "superscript";
							case BaselineAlignment.TextBottom: return "textBottom";
							case BaselineAlignment.TextTop: return "textTop";
							case BaselineAlignment.Top: return "top";
							default: return "unknown";
						}},
					delegate(object s) {
						// Matching is exact and case-sensitive; an unrecognized name is ignored
						// and the alignment is kept.
						switch(s.ToString()) {
							case "baseline": e.BaselineAlignment=BaselineAlignment.Baseline;break;
							case "bottom": e.BaselineAlignment=BaselineAlignment.Bottom;break;
							case "center": e.BaselineAlignment=BaselineAlignment.Center;break;
							case "subscript": e.BaselineAlignment=BaselineAlignment.Subscript;break;
							case "superscript": e.BaselineAlignment=BaselineAlignment.Superscript;break;
							case "textBottom": e.BaselineAlignment=BaselineAlignment.TextBottom;break;
							case "textTop": e.BaselineAlignment=BaselineAlignment.TextTop;break;
							case "top": e.BaselineAlignment=BaselineAlignment.Top;break;
							default: break;
						}});
		}
	};

	public class WPFGridSplitter
	{
		protected V8 m_v8;

		public static V8ObjectImp Create(V8 v8)
		{
			GridSplitter splitter=new GridSplitter();
			V8ObjectImp obj=new V8ObjectImp(v8,splitter);
			new WPFFrameworkElement<GridSplitter>(obj,splitter,v8);
			new WPFControl<GridSplitter>(obj,splitter,v8);

			// properties
			obj.Property("resizeBehavior",
					delegate() {
						// Uses the same name mapping as baselineAlignment, with "unknown" for
						// unlisted values.
						switch(splitter.ResizeBehavior) {
							case GridResizeBehavior.BasedOnAlignment: return "basedOnAlignment";
							case GridResizeBehavior.CurrentAndNext: return "currentAndNext";
							case GridResizeBehavior.PreviousAndCurrent: return "previousAndCurrent";
							case GridResizeBehavior.PreviousAndNext: return "previousAndNext";
							default: return "unknown";
						}},
					delegate(object r) {
						// Unrecognized names leave the resize behavior unchanged.
						switch(r.ToString()) {
							case "basedOnAlignment": splitter.ResizeBehavior=GridResizeBehavior.BasedOnAlignment;break;
							case "currentAndNext": splitter.ResizeBehavior=GridResizeBehavior.CurrentAndNext;break;
							case "previousAndCurrent": splitter.ResizeBehavior=GridResizeBehavior.PreviousAndCurrent;break;
							case "previousAndNext": splitter.ResizeBehavior=GridResizeBehavior.PreviousAndNext;break;
							default: break;
						}});
			obj.Property("resizeDirection",
					delegate() {
						switch(splitter.ResizeDirection) {
							case GridResizeDirection.Auto: return "auto";
							case GridResizeDirection.Columns: return "columns";
							case GridResizeDirection.Rows: return "rows";
							default: return "unknown";
						}},
					delegate(object d) {
						// Unrecognized names leave the resize direction unchanged.
						switch(d.ToString()) {
							case "auto": splitter.ResizeDirection=GridResizeDirection.Auto;break;
							case "columns": splitter.ResizeDirection=GridResizeDirection.Columns;break;
							case "rows": splitter.ResizeDirection=GridResizeDirection.Rows;break;
							default: break;
						}});

			// fin
			return obj;
		}
	};
}
