/*
 * Builds script wrappers for each level of a WPF document table. A Table holds columns and row
 * groups, a row group holds rows, a row holds cells, and a cell holds blocks. Script builds a
 * table by creating each level separately and adding it to its parent's list or collection. Every
 * factory here layers the content-element members onto its wrapper before adding members of its
 * own.
 */
namespace valratia.plugin.net.bridge.UI
{
	using System.Windows;
	using System.Windows.Documents;

	public class WPFTable
	{
		public static V8ObjectImp Create (V8 v8)
		{
			Table	table=new Table();
			V8ObjectImp	o=new V8ObjectImp(v8, table);
			
			new WPFContentElement<Table>(o, table, v8);
			new WPFBlock<Table>(o, table, v8);
			new WPFTextElement<Table>(o, table, v8);
			new WPFFrameworkContentElement<Table>(o, table, v8);

			// This is the spacing between cells in device-independent units; a null value converts
			// to 0.
			o.Property("cellSpacing", ()=> {return table.CellSpacing;},
				c=> {table.CellSpacing=System.Convert.ToDouble(c);});

			// Columns only carry widths; all cell content lives under the row groups.
			valratia.plugin.net.bridge.UI.Property.List<TableColumn>.Attach(o, table.Columns, "columns", v8);
			valratia.plugin.net.bridge.UI.Property.List<TableRowGroup>.Attach(o, table.RowGroups, "rowGroups", v8);

			return o;
		}
	}

	public class WPFTableColumn
	{
		public static V8ObjectImp Create (V8 v8)
		{
			TableColumn		column=new TableColumn();
			V8ObjectImp		o=new V8ObjectImp(v8, column);

			new WPFContentElement<TableColumn>(o, column, v8);
			new WPFFrameworkContentElement<TableColumn>(o, column, v8);

			GridLengthConverter	conv=new GridLengthConverter();
			// Writes go through GridLengthConverter, so "Auto", "2*", "120" or a number are
			// accepted. Reads return only Value, so "2*" reads back as 2 and "Auto" as 1, and the
			// unit is lost.
			o.Property("width", ()=> {return column.Width.Value;},
				w=> { column.Width=(GridLength)conv.ConvertFrom(w);});

			return o;
		}
	}

	public class WPFTableRowGroup
	{
		public static V8ObjectImp Create (V8 v8)
		{
			TableRowGroup	grp=new TableRowGroup();
			V8ObjectImp		o=new V8ObjectImp(v8, grp);

			new WPFContentElement<TableRowGroup>(o, grp, v8);
			new WPFTextElement<TableRowGroup>(o, grp, v8);
			new WPFFrameworkContentElement<TableRowGroup>(o, grp, v8);

			valratia.plugin.net.bridge.UI.Property.List<TableRow>.Attach(o, grp.Rows, "rows", v8);
			return o;
		}
	}

	public class WPFTableRow
	{
		public static V8ObjectImp Create (V8 v8)
		{
			TableRow	row=new TableRow();
			V8ObjectImp	o=new V8ObjectImp(v8, row);

			new WPFContentElement<TableRow>(o, row, v8);
			new WPFTextElement<TableRow>(o, row, v8);
			new WPFFrameworkContentElement<TableRow>(o, row, v8);

			valratia.plugin.net.bridge.UI.Property.List<TableCell>.Attach(o, row.Cells, "cells", v8);
			
			return o;
		}
	}

	public class WPFTableCell
	{
		public static V8ObjectImp Create (V8 v8)
		{
			TableCell	cell=new TableCell();
			V8ObjectImp	o=new V8ObjectImp(v8, cell);

			new WPFContentElement<TableCell>(o, cell, v8);
			new WPFTextElement<TableCell>(o, cell, v8);
			new WPFFrameworkContentElement<TableCell>(o, cell, v8);

			// Cells hold blocks such as paragraphs, not bare inlines, so text must be wrapped in a
			// block first.
			valratia.plugin.net.bridge.UI.Property.Collection<Block>.Attach(o, cell.Blocks, "blocks", v8);
			// Only the two directions are mapped, and any other string leaves the cell unchanged.
			o.Property("flowDirection", ()=> {
				switch (cell.FlowDirection) {
					case FlowDirection.LeftToRight:			return "leftToRight";
					case FlowDirection.RightToLeft:			return "rightToLeft";
					default:										return "unknown";
				}
			}, f=> {
				switch (f.ToString()) {
					case "leftToRight":
						cell.FlowDirection=FlowDirection.LeftToRight;
						break;
					case "rightToLeft":
						cell.FlowDirection=FlowDirection.RightToLeft;
						break;
				}
			});
			
			// Padding reaches the cell through Accessor by its WPF property name.
			valratia.plugin.net.bridge.UI.Property.Thickness.Attach(o, 
				new valratia.plugin.net.bridge.UI.Property.Accessor<Thickness>(cell, "Padding"), 
					"padding", v8);

			o.Property("borderBrush", ()=> {return WPFBrush.MakeBrush(cell.BorderBrush, v8);},
				b=> { cell.BorderBrush=WPFBrush.MakeBrush(b);});

			// Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
			o.Property("columnSpan", ()=> {return cell.ColumnSpan;},
				s=> {
					cell.ColumnSpan=System.Convert.ToInt32(s);
				}
			);
			return o;
		}
	}
} 
