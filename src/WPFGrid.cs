/*
 * Builds wrappers for grids and for their row and column definitions, plus static helpers that
 * place another wrapped element within a grid. A grid exposes grid-line display and its row and
 * column collections. Each definition exposes its size, shared-size group, actual size and limits.
 * The helpers unwrap a script object to its held UIElement and set the attached Grid or Panel
 * value on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace valratia.plugin.net.bridge.UI {
	public class WPFGrid {
		public static V8ObjectImp Create(V8 v8) {
			Grid grid = new Grid ();
			V8ObjectImp o = new V8ObjectImp (v8, grid);
			new WPFFrameworkElement<Grid> (o, grid, v8);
			new WPFPanel<Grid> (o, grid, v8);
			o.Property ("showGridLines", () => {
				return grid.ShowGridLines;
			}, (object s) => {
				grid.ShowGridLines = Convert.ToBoolean(s);
			});
			// Alias of "showGridLines".
			o.Property ("lines", () => {
				return grid.ShowGridLines;
			}, (object s) => {
				grid.ShowGridLines = Convert.ToBoolean(s);
			});
			// Script code adds definitions built by RowDefinition and ColumnDefinition below to
			// these collections.
			Property.Collection<RowDefinition>.Attach (o, grid.RowDefinitions, "rows", v8);
			Property.Collection<ColumnDefinition>.Attach (o, grid.ColumnDefinitions, "columns", v8);
			return o;
		}
		
		public static V8ObjectImp ColumnDefinition(V8 v8) {
			// One converter per definition, used only by the width setter.
			GridLengthConverter conv = new GridLengthConverter ();
			ColumnDefinition column = new ColumnDefinition ();
			V8ObjectImp o = new V8ObjectImp (v8, column);
			new WPFContentElement<ColumnDefinition> (o, column, v8);
			o.Property ("width",
				() => {
					// Returns only the numeric part of the length, so "2*" and a 2-pixel width
					// both read back as 2.
					return column.Width.Value;
				},
				(object w) => {
					// GridLengthConverter accepts text such as "Auto", "2*" or "100", and plain
					// numbers as pixel widths.
					column.Width = (GridLength)conv.ConvertFrom(w);
				});
			o.Property ("sharedSizeGroup",
				() => {
					return column.SharedSizeGroup;
				},
				(object s) => {
					column.SharedSizeGroup = s.ToString();
				});
			// "shared" and "group" are aliases of "sharedSizeGroup".
			o.Property ("shared",
				() => {
					return column.SharedSizeGroup;
				},
				(object s) => {
					column.SharedSizeGroup = s.ToString();
				});
			o.Property ("group",
				() => {
					return column.SharedSizeGroup;
				},
				(object s) => {
					column.SharedSizeGroup = s.ToString();
				});
			// A null setter makes this property read-only on the engine side.
			o.Property ("actualWidth",
				() => {
					return column.ActualWidth;
				}, null);
			o.Property ("maxWidth",
				() => {
					return column.MaxWidth;
				},
				(object w) => {
					column.MaxWidth = Convert.ToDouble(w);
				});
			o.Property ("minWidth",
				() => {
					return column.MinWidth;
				},
				(object w) => {
					column.MinWidth = Convert.ToDouble(w);
				});
			return o;
		}
		public static V8ObjectImp RowDefinition(V8 v8) {
			// Same conversions as ColumnDefinition, applied to Height.
			GridLengthConverter conv = new GridLengthConverter ();
			RowDefinition row = new RowDefinition ();
			V8ObjectImp o = new V8ObjectImp (v8, row);
			new WPFContentElement<RowDefinition> (o, row, v8);
			o.Property ("height",
				() => {
					// Unit is dropped as for column width, so "Auto" reads back as 1.
					return row.Height.Value;
				},
				(object h) => {
					row.Height = (GridLength)conv.ConvertFrom(h);
				});
			o.Property ("sharedSizeGroup",
				() => {
					return row.SharedSizeGroup;
				},
				(object s) => {
					row.SharedSizeGroup = s.ToString();
				});
			o.Property ("shared",
				() => {
					return row.SharedSizeGroup;
				},
				(object g) => {
					row.SharedSizeGroup = g.ToString();
				});
			o.Property ("group",
				() => {
					return row.SharedSizeGroup;
				},
				(object s) => {
					row.SharedSizeGroup = s.ToString();
				});
			o.Property ("actualHeight",
				() => {
					return row.ActualHeight;
				}, null);
			o.Property ("maxHeight",
				() => {
					return row.MaxHeight;
				},
				(object h) => {
					row.MaxHeight = Convert.ToDouble(h);
				});
			o.Property ("minHeight",
				() => {
					return row.MinHeight;
				},
				(object h) => {
					row.MinHeight = Convert.ToDouble(h);
				});
			return o;
		}
		
		/// <summary>
		/// Takes a wrapper and an index; SetColumn(w, 2) puts w's element in the third column. It
		/// does nothing when the wrapper or its holder is null, and always returns null.
		/// </summary>
		public static object SetColumn(object c, object n) {
			V8ObjectImp o = (V8ObjectImp)c;
			if (o != null) {
				UIElement e = (UIElement)o.GetHolder ();
				if (e != null) {
					Grid.SetColumn (e, Convert.ToInt32(n));
				}
			}
			return null;
		}
		/// <summary>
		/// A span of 2 makes the element cover its column and the next one.
		/// </summary>
		public static object SetColumnSpan(object c, object n) {
			V8ObjectImp o = (V8ObjectImp)c;
			if (o != null) {
				UIElement e = (UIElement)o.GetHolder ();
				if (e != null) {
					Grid.SetColumnSpan (e, Convert.ToInt32(n));
				}
			}
			return null;
		}
		/// <summary>
		/// Same pattern as SetColumn, applied to the row index.
		/// </summary>
		public static object SetRow(object c, object n) {
			V8ObjectImp o = (V8ObjectImp)c;
			if (o != null) {
				UIElement e = (UIElement)o.GetHolder ();
				if (e != null) {
					Grid.SetRow (e, Convert.ToInt32(n));
				}
			}
			return null;
		}
		public static object SetRowSpan(object c, object n) {
			V8ObjectImp o = (V8ObjectImp)c;
			if (o != null) {
				UIElement e = (UIElement)o.GetHolder ();
				if (e != null) {
					Grid.SetRowSpan (e, Convert.ToInt32(n));
				}
			}
			return null;
		}
		/// <summary>
		/// Higher values draw above sibling elements in the same panel.
		/// </summary>
		public static object SetZIndex(object c, object n) {
			V8ObjectImp o = (V8ObjectImp)c;
			if (o != null) {
				UIElement e = (UIElement)o.GetHolder ();
				if (e != null) {
					Panel.SetZIndex (e, Convert.ToInt32(n));
				}
			}
			return null;
		}
		/// <summary>
		/// Marks the element as a scope in which definitions with the same shared-size group get
		/// equal sizes.
		/// </summary>
		public static object SharedSizeScope(object c, object g) {
			V8ObjectImp o = (V8ObjectImp)c;
			if (o != null) {
				UIElement e = (UIElement)o.GetHolder ();
				if (e != null) {
					Grid.SetIsSharedSizeScope (e, Convert.ToBoolean(g));
				}
			}
			return null;
		}
	}
}
