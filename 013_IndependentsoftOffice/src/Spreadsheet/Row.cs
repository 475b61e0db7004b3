/*
 * Holds one worksheet row: its attributes, kept as nullable, flag or sentinel fields, and a cell
 * list in which a cell's position is its column minus one, with null slots for gaps. Parse reads
 * the "row" attributes, then collects "c" children, padding the list from each cell's reference.
 * ToString writes only the attributes that are set and rewrites each cell's reference from its
 * list position and the row index, so list order, not the parsed reference, decides where a cell
 * is written. The indexer grows the list with nulls when setting past the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class Row
	{
		/// <summary>
		/// Nullable so that ToString can tell a missing attribute from an explicit 0; the public
		/// getters turn a missing value into false.
		/// </summary>
		private bool? isCollapsed;
		private bool? hasCustomFormat;
		private bool? hasCustomHeight;
		private bool isHidden;
		private double height;
		/// <summary>
		/// -1 means no dyDescent; ToString writes the attribute only when the value is above -1.
		/// </summary>
		private double descent = -1.0;
		/// <summary>
		/// -1 means no outlineLevel; ToString writes it only when above -1.
		/// </summary>
		private int outlineLevel = -1;
		private bool showPhonetic;
		/// <summary>
		/// -1 means no row number; ToString writes "r" only when above -1, and the value is also
		/// appended to every cell reference it builds.
		/// </summary>
		internal long index = -1L;
		/// <summary>
		/// -1 means no style; "s" is written only when above -1.
		/// </summary>
		private long styleIndex = -1L;
		private string spans;
		private bool hasThickBottomBorder;
		private bool hasThickTopBorder;
		private IList<Cell> cells = new List<Cell>();

		// Largest column number of a worksheet (column XFD).
		private const int MaxColumnCount = 16384;

		public Row()
		{
		}

		internal Row(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string attribute = reader.Reader.GetAttribute("collapsed");
			string attribute2 = reader.Reader.GetAttribute("customFormat");
			string attribute3 = reader.Reader.GetAttribute("customHeight");
			string attribute4 = reader.Reader.GetAttribute("hidden");
			string attribute5 = reader.Reader.GetAttribute("ht");
			// dyDescent is read from its own namespace, while the other attributes are
			// unqualified.
			string attribute6 = reader.Reader.GetAttribute("dyDescent", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
			string attribute7 = reader.Reader.GetAttribute("outlineLevel");
			string attribute8 = reader.Reader.GetAttribute("ph");
			string attribute9 = reader.Reader.GetAttribute("r");
			string attribute10 = reader.Reader.GetAttribute("s");
			string attribute11 = reader.Reader.GetAttribute("spans");
			string attribute12 = reader.Reader.GetAttribute("thickBot");
			string attribute13 = reader.Reader.GetAttribute("thickTop");
			if (attribute != null && attribute.Length > 0)
			{
				isCollapsed = Util.ParseBoolean(attribute);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				hasCustomFormat = Util.ParseBoolean(attribute2);
			}
			if (attribute3 != null && attribute3.Length > 0)
			{
				hasCustomHeight = Util.ParseBoolean(attribute3);
			}
			if (attribute4 != null && attribute4.Length > 0)
			{
				isHidden = Util.ParseBoolean(attribute4);
			}
			if (attribute5 != null && attribute5.Length > 0)
			{
				height = double.Parse(attribute5, CultureInfo.InvariantCulture);
			}
			if (attribute6 != null && attribute6.Length > 0)
			{
				descent = double.Parse(attribute6, CultureInfo.InvariantCulture);
			}
			if (attribute7 != null && attribute7.Length > 0)
			{
				// int.Parse and long.Parse here throw on a non-numeric attribute, which aborts the
				// whole row.
				outlineLevel = int.Parse(attribute7);
			}
			if (attribute8 != null && attribute8.Length > 0)
			{
				showPhonetic = Util.ParseBoolean(attribute8);
			}
			if (attribute11 != null && attribute11.Length > 0)
			{
				spans = attribute11;
			}
			if (attribute9 != null && attribute9.Length > 0)
			{
				index = long.Parse(attribute9);
			}
			if (attribute10 != null && attribute10.Length > 0)
			{
				styleIndex = long.Parse(attribute10);
			}
			if (attribute12 != null && attribute12.Length > 0)
			{
				hasThickBottomBorder = Util.ParseBoolean(attribute12);
			}
			if (attribute13 != null && attribute13.Length > 0)
			{
				hasThickTopBorder = Util.ParseBoolean(attribute13);
			}
			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "c" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet)
				{
					Cell cell = new Cell(reader);
					if (cell.Reference != null)
					{
						CellPosition cellPosition = new CellPosition(cell.Reference);
						// Example: with 2 cells stored and a cell at column 5, nulls fill
						// positions 2 and 3 and the cell lands at position 4. If the list already
						// reaches that column, or the column is above MaxColumnCount, the cell is
						// appended at the end without padding.
						if (cells.Count < cellPosition.Column - 1 && cellPosition.Column <= MaxColumnCount)
						{
							for (int i = cells.Count; i < cellPosition.Column - 1; i++)
							{
								cells.Add(null);
							}
						}
					}
					// A cell without a reference is appended at the next position as well.
					cells.Add(cell);
				}
				// Because the check runs before the first Read, an empty "row" element ends
				// parsing immediately.
				if (reader.Reader.LocalName == "row" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
				reader.Reader.Read();
			}
		}

		public Row Clone()
		{
			Row row = new Row
			{
				isCollapsed = isCollapsed,
				hasCustomFormat = hasCustomFormat,
				hasCustomHeight = hasCustomHeight,
				isHidden = isHidden,
				height = height,
				descent = descent,
				outlineLevel = outlineLevel,
				showPhonetic = showPhonetic,
				index = index,
				styleIndex = styleIndex,
				spans = spans,
				hasThickBottomBorder = hasThickBottomBorder,
				hasThickTopBorder = hasThickTopBorder
			};
			// Null slots are copied as nulls so every cloned cell keeps its column position.
			foreach (Cell cell in cells)
			{
				row.cells.Add(cell != null ? cell.Clone() : null);
			}
			return row;
		}

		public override string ToString()
		{
			string text = "";
			if (isCollapsed.HasValue)
			{
				text = text + " collapsed=\"" + (isCollapsed.Value ? "1" : "0") + "\"";
			}
			if (hasCustomFormat.HasValue)
			{
				text = text + " customFormat=\"" + (hasCustomFormat.Value ? "1" : "0") + "\"";
			}
			if (hasCustomHeight.HasValue)
			{
				text = text + " customHeight=\"" + (hasCustomHeight.Value ? "1" : "0") + "\"";
			}
			if (isHidden)
			{
				text += " hidden=\"1\"";
			}
			// A height of 0 or less is treated as unset and not written.
			if (height > 0.0)
			{
				text = text + " ht=\"" + height.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (descent > -1.0)
			{
				text = text + " dyDescent=\"" + descent.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			if (outlineLevel > -1)
			{
				text = text + " outlineLevel=\"" + outlineLevel.ToString() + "\"";
			}
			if (showPhonetic)
			{
				text += " ph=\"1\"";
			}
			if (index > -1)
			{
				text = text + " r=\"" + index.ToString() + "\"";
			}
			if (styleIndex > -1)
			{
				text = text + " s=\"" + styleIndex.ToString() + "\"";
			}
			if (spans != null)
			{
				text = text + " spans=\"" + Util.ConvertLineFeed(spans) + "\"";
			}
			if (hasThickBottomBorder)
			{
				text += " thickBot=\"1\"";
			}
			if (hasThickTopBorder)
			{
				text += " thickTop=\"1\"";
			}
			StringBuilder stringBuilder = new StringBuilder(512);
			stringBuilder.Append("<row" + text + ">");
			for (int i = 0; i < cells.Count; i++)
			{
				if (cells[i] != null)
				{
					// This overwrites the stored cell's reference as a side effect. Example:
					// position 2 and row index 7 give column number 3 joined with 7.
					cells[i].cellReference = Util.GetExcelSheetColumn(i + 1) + index;
					stringBuilder.Append(cells[i].ToString());
				}
			}
			stringBuilder.Append("</row>");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Zero-based position; getting beyond the end returns null instead of throwing. Setting
		/// pads with nulls: with 3 cells, setting position 5 adds slots 3, 4 and 5, then assigns
		/// slot 5.
		/// </summary>
		public Cell this[int index]
		{
			get
			{
				if (cells.Count <= index)
				{
					return null;
				}
				return cells[index];
			}
			set
			{
				for (int i = cells.Count; i <= index; i++)
				{
					cells.Add(null);
				}
				cells[index] = value;
			}
		}

		public IList<Cell> Cells
		{
			get
			{
				return cells;
			}
		}

		public bool HasCustomFormat
		{
			get
			{
				return hasCustomFormat.GetValueOrDefault();
			}
			set
			{
				hasCustomFormat = value;
			}
		}

		public bool HasCustomHeight
		{
			get
			{
				return hasCustomHeight.GetValueOrDefault();
			}
			set
			{
				hasCustomHeight = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return isHidden;
			}
			set
			{
				isHidden = value;
			}
		}

		public double Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		public double Descent
		{
			get
			{
				return descent;
			}
			set
			{
				descent = value;
			}
		}

		public int OutlineLevel
		{
			get
			{
				return outlineLevel;
			}
			set
			{
				outlineLevel = value;
			}
		}

		public bool ShowPhonetic
		{
			get
			{
				return showPhonetic;
			}
			set
			{
				showPhonetic = value;
			}
		}

		/// <summary>
		/// Read-only here; the value is set only by parsing or through the internal field.
		/// </summary>
		public long Index
		{
			get
			{
				return index;
			}
		}

		public long StyleIndex
		{
			get
			{
				return styleIndex;
			}
			set
			{
				styleIndex = value;
			}
		}

		public string Spans
		{
			get
			{
				return spans;
			}
			set
			{
				spans = value;
			}
		}

		public bool HasThickBottomBorder
		{
			get
			{
				return hasThickBottomBorder;
			}
			set
			{
				hasThickBottomBorder = value;
			}
		}

		public bool HasThickTopBorder
		{
			get
			{
				return hasThickTopBorder;
			}
			set
			{
				hasThickTopBorder = value;
			}
		}
	}
}
