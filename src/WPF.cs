/*
 * Builds the script-facing "WPF" object and attaches it to the V8 engine. Through it, scripts can
 * create WPF elements, set attached layout properties, open folder and file dialogs, toggle the
 * engine's async setter mode and shut down the UI. All of the work happens in the constructor.
 * Each registered method is a lambda that forwards to a static factory or setter on a wrapper
 * class, and factories receive the same v8 so every new wrapper belongs to this engine. Brush
 * factories that take an argument are grouped in a nested "Brush" object, and attaching the
 * finished object is the last step.
 */
using System;

namespace valratia.plugin.net.bridge.UI
{
	public class WPF
	{
		/// <summary>
		/// Kept so the asyncSetter property can read and write the engine's setting after
		/// construction; the other lambdas capture the constructor parameter instead.
		/// </summary>
		protected V8 m_v8;

		public WPF (V8 v8)
		{
			m_v8 = v8;

			// Logs the running .NET runtime version at Info level each time a WPF object is
			// constructed.
			v8.Log(V8LogMessage.Info, ".NET version loaded: " + System.Environment.Version.ToString());

			// Unlike the element factories, this wrapper is created without a holder object; it
			// only carries methods and properties.
			V8ObjectImp wpf = new V8ObjectImp (v8);

			// Each zero-argument factory builds a fresh wrapper on every call. The string is the
			// name scripts call, so renaming it breaks existing scripts.
			wpf.Method("Window", () => { return WPFWindow.Create(v8); });

			wpf.Method ("Grid", () => { return WPFGrid.Create (v8); });
			wpf.Method ("ColumnDefinition", () => { return WPFGrid.ColumnDefinition (v8); });
			wpf.Method ("RowDefinition", () => { return WPFGrid.RowDefinition (v8); });
			// The attached-property setters take the target element and the value as untyped
			// objects and leave conversion to the wrapper class.
			wpf.Method ("SetGridColumn", (object c, object n) => { return WPFGrid.SetColumn (c, n); });
			wpf.Method ("SetGridRow", (object c, object n) => { return WPFGrid.SetRow (c, n); });
			wpf.Method ("SetGridColumnSpan", (object c, object n) => { return WPFGrid.SetColumnSpan (c, n); });
			wpf.Method ("SetGridRowSpan", (object c, object n) => { return WPFGrid.SetRowSpan (c, n); });
			wpf.Method ("SetZIndex", (object c, object n) => { return WPFGrid.SetZIndex (c, n); });
			wpf.Method ("SetGridSharedSizeScope", (object c, object n) => { return WPFGrid.SharedSizeScope (c, n); });

			wpf.Method ("Canvas", () => { return WPFCanvas.Create (v8); });
			wpf.Method ("SetCanvasTop", (object c, object n) => { return WPFCanvas.SetTop (c, n); });
			wpf.Method ("SetCanvasBottom", (object c, object n) => { return WPFCanvas.SetBottom (c, n); });
			wpf.Method ("SetCanvasLeft", (object c, object n) => { return WPFCanvas.SetLeft (c, n); });
			wpf.Method ("SetCanvasRight", (object c, object n) => { return WPFCanvas.SetRight (c, n); });

			wpf.Method ("TextBlock", () => { return WPFTextBlock.Create (v8); });
			wpf.Method ("Run", () => { return WPFRun.Create (v8); });
			wpf.Method ("Hyperlink", () => { return WPFHyperlink.Create (v8); });
			wpf.Method ("Image", () => { return WPFImage.Create (v8); });

			wpf.Method ("StackPanel", () => { return WPFStackPanel.Create (v8); });
			wpf.Method ("DockPanel", () => { return WPFDockPanel.Create (v8); });
			// Takes the element first and the dock value second, in the same order as the grid and
			// canvas setters.
			wpf.Method ("SetDock", (object ob, object d) => { return WPFDockPanel.Dock (ob, d); });
			wpf.Method ("WrapPanel", () => { return WPFWrapPanel.Create (v8); });
			wpf.Method ("TabPanel", () => { return WPFTabPanel.Create (v8); });
			wpf.Method ("TabControl", () => { return WPFTabControl.Create (v8); });
			wpf.Method ("TabItem", () => { return WPFTabItem.Create (v8); });
			wpf.Method ("Expander", () => { return WPFExpander.Create (v8); });

			wpf.Method ("ScrollViewer", () => { return WPFScrollViewer.Create (v8); });
			wpf.Method ("SetVerticalScrollBarVisibility", (object c, object n) => { return WPFScrollViewer.SetVerticalScrollBarVisibility (c, n); });
			wpf.Method ("SetHorizontalScrollBarVisibility", (object c, object n) => { return WPFScrollViewer.SetHorizontalScrollBarVisibility (c, n); });

			wpf.Method ("Viewbox", () => { return WPFViewbox.Create (v8); });

			wpf.Method ("Button", () => { return WPFButton.Create (v8); });
			wpf.Method ("CheckBox", () => { return WPFCheckBox.Create (v8); });
			wpf.Method ("RadioButton", () => { return WPFRadioButton.Create (v8); });

			wpf.Method ("ListBox", () => { return WPFListBox.Create (v8); });
			wpf.Method ("ListBoxItem", () => { return WPFListBoxItem.Create (v8); });
			wpf.Method ("ComboBox", () => { return WPFComboBox.Create (v8); });
			wpf.Method ("ComboBoxItem", () => { return WPFComboBoxItem.Create (v8); });
			wpf.Method ("GridSplitter", () => { return WPFGridSplitter.Create (v8); });
			wpf.Method ("TreeView", () => { return WPFTreeView.Create (v8); });
			wpf.Method ("TreeViewItem", () => { return WPFTreeViewItem.Create(v8); });
			wpf.Method ("TreeViewItemWide", () => { return WPFTreeViewItemWide.Create(v8); });

			wpf.Method ("ProgressBar", () => { return WPFProgressBar.Create (v8); });
			wpf.Method ("Slider", () => { return WPFSlider.Create (v8); });

			wpf.Method ("Border", () => { return WPFBorder.Create (v8); });
			wpf.Method ("ContextMenu", () => { return WPFContextMenu.Create (v8); });
			wpf.Method ("MenuItem", () => { return WPFMenuItem.Create (v8); });
			wpf.Method ("KeyBinding", () => { return WPFKeyBinding.Create (v8); });
			wpf.Method ("Command", () => { return WPFCommand.Create (v8); });
			wpf.Method ("CommandBinding", () => { return WPFCommandBinding.Create (v8); });

			wpf.Method ("TextBox", () => { return WPFTextBox.Create (v8); });
			wpf.Method ("PasswordBox", () => { return WPFPasswordBox.Create (v8); });
			wpf.Method ("Label", () => { return WPFLabel.Create (v8); });

			wpf.Method ("List", () => { return WPFList.Create (v8); });
			wpf.Method ("ListItem", () => { return WPFListItem.Create (v8); });

			wpf.Method ("Paragraph", () => { return WPFParagraph.Create (v8); });
			wpf.Method ("Section", () => { return WPFSection.Create (v8); });
			wpf.Method ("Span", () => { return WPFSpan.Create (v8); });
			wpf.Method ("LineBreak", () => { return WPFLineBreak.Create (v8); });

			wpf.Method ("FlowDocument", () => { return WPFFlowDocument.Create (v8); });
			wpf.Method ("RichTextBox", () => { return WPFRichTextBox.Create (v8); });
			wpf.Method ("FlowDocumentScrollViewer", () => { return WPFFlowDocumentScrollViewer.Create (v8); });
			wpf.Method ("BlockUIContainer", () => { return WPFBlockUIContainer.Create (v8); });
			wpf.Method ("Floater", () => { return WPFFloater.Create (v8); });
			wpf.Method ("InlineUIContainer", () => { return WPFInlineUIContainer.Create (v8); });

			// These two factories pass null where WPF.Brush.Solid and WPF.Brush.Image forward the
			// script's argument.
			wpf.Method ("SolidColorBrush", () => { return WPFBrush.Solid (null, v8); });
			wpf.Method ("ImageBrush", () => { return WPFBrush.Image (null, v8); });

			wpf.Method ("LinearGradientBrush", () => { return WPFLinearGradientBrush.Create (v8); });
			wpf.Method ("RadialGradientBrush", () => { return WPFRadialGradientBrush.Create (v8); });
			wpf.Method ("GradientStop", () => { return WPFGradientStop.Create (v8); });

			wpf.Method ("Line", () => { return WPFLine.Create (v8); });
			wpf.Method ("Polyline", () => { return WPFPolyline.Create (v8); });
			wpf.Method ("Polygon", () => { return WPFPolygon.Create (v8); });
			wpf.Method ("Ellipse", () => { return WPFEllipse.Create (v8); });
			wpf.Method ("Rectangle", () => { return WPFRectangle.Create (v8); });
			wpf.Method ("Point", () => { return WPFPoint.Create (v8); });

			wpf.Method ("Table", () => { return WPFTable.Create (v8); });
			wpf.Method ("TableColumn", () => { return WPFTableColumn.Create (v8); });
			wpf.Method ("TableRowGroup", () => { return WPFTableRowGroup.Create (v8); });
			wpf.Method ("TableRow", () => { return WPFTableRow.Create (v8); });
			wpf.Method ("TableCell", () => { return WPFTableCell.Create (v8); });

			wpf.Method ("DispatcherFrame", () => { return WPFDispatcherFrame.Create (v8); });
			wpf.Method ("DispatcherTimer", () => { return WPFDispatcherTimer.Create (v8); });

			// Separate object holding the brush factories that take an argument, so scripts call
			// WPF.Brush.Solid(color) or WPF.Brush.Image(img).
			V8ObjectImp brush = new V8ObjectImp (v8);

			brush.Method ("Solid", (object color) => { return WPFBrush.Solid (color, v8); });
			brush.Method ("Image", (object img) => { return WPFBrush.Image (img, v8); });

			wpf.Attach ("Brush", brush);

			// Uses the Windows Forms folder dialog; both arguments are turned into strings with
			// ToString, so a null argument throws here.
			wpf.Method ("FolderBrowserDialog", (object desc, object path) => {			
				System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
				dlg.Description = desc.ToString();
				dlg.SelectedPath = path.ToString();

				// Blocks until the user closes the dialog.
				System.Windows.Forms.DialogResult result = dlg.ShowDialog();

				if (result == System.Windows.Forms.DialogResult.OK)
				{
					return dlg.SelectedPath;
				}

				// Any result other than OK, such as Cancel, gives the script null instead of a
				// path.
				return null;
			});

			wpf.Method ("OpenFileDialog", (object path, object ext) => {
				
				Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
				dlg.DefaultExt = ext.ToString();
				// The same string is used both as the default extension and as the filter.
				dlg.Filter = ext.ToString();
				dlg.InitialDirectory = path.ToString();

				// ShowDialog returns a nullable bool, so both false and null fall through to
				// return null.
				bool? fres = dlg.ShowDialog();
				if (fres == true)
				{
					return dlg.FileName;
				}

				return null;
			});

			// Reads and writes the engine's async setter flag. The setter passes the script value
			// through Convert.ToBoolean, so "true" gives true, 0 gives false and a string such as
			// "yes" throws FormatException.
			wpf.Property (
				"asyncSetter", 
				() => { return m_v8.AsyncSetter(); }, 
				(a) => { m_v8.AsyncSetter(Convert.ToBoolean(a)); });

			// Shutdown and __dtor__ run the same InitUI.Shutdown call and both return null to the
			// script.
			wpf.Method ("Shutdown", () => { InitUI.Shutdown(); return null; });
			wpf.Method ("__dtor__", () => { InitUI.Shutdown(); return null; });
			// Marked as direct methods by name, so these strings must match the names registered
			// just above.
			wpf.SetDirectMethod ("Shutdown");
			wpf.SetDirectMethod ("__dtor__");

			// Exposes the finished object to scripts under the global name "WPF"; it runs after
			// every member has been registered.
			v8.Attach ("WPF", wpf.Base ());
		}
	}
}
