using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies a set of attributes which are applied to the formatting of all cells in a worksheet.
	/// </summary>
	public class SheetFormatProperties
	{
		/// <summary>
		/// -1 marks "not set" for every numeric field, and ToString writes an attribute only when
		/// its value is greater than -1. This means -1 itself can never be written; for example, a
		/// defaultRowHeight of -1 is dropped, while 0 is still written.
		/// </summary>
		private int baseColumnWidth = -1;
		private int customHeight = -1;
		private double defaultColumnWidth = -1;
		private double defaultRowHeight = -1;
		/// <summary>
		/// Only written as x14ac:dyDescent and kept when present. The x14ac prefix is recognised by
		/// ContainsNamespace.
		/// </summary>
		private double descent = -1D;
		private int outlineLevelColumn = -1;
		private int outlineLevelRow = -1;
		private bool hasThickBottomBorder;
		private bool hasThickTopBorder;
		private bool hiddenByDefault;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SheetFormatProperties()
		{
		}

		internal SheetFormatProperties(XmlReader reader)
		{
			ParseSheetFormatProperties(reader);
		}

		private void ParseSheetFormatProperties(XmlReader reader)
		{
			string end = "sheetFormatPr";

			string width = reader.Reader.GetAttribute("baseColWidth");
			// customHeight is parsed as a boolean and stored as 1 or 0.
			string cu = reader.Reader.GetAttribute("customHeight");
			string defColWidth = reader.Reader.GetAttribute("defaultColWidth");
			string defRowHeight = reader.Reader.GetAttribute("defaultRowHeight");
			// Read through the "x14ac" argument of the reader's GetAttribute overload rather than
			// as a plain attribute name.
			string des = reader.Reader.GetAttribute("dyDescent", "x14ac");
			string col = reader.Reader.GetAttribute("outlineLevelCol");
			string level = reader.Reader.GetAttribute("outlineLevelRow");
			string thickBottom = reader.Reader.GetAttribute("thickBottom");
			string thickTop = reader.Reader.GetAttribute("thickTop");
			string hidden = reader.Reader.GetAttribute("zeroHeight");

			if (width != null && width.Length > 0)
			{
				baseColumnWidth = int.Parse(width);
			}

			if (cu != null && cu.Length > 0)
			{
				customHeight = Enums.ParseBoolean(cu) ? 1 : 0;
			}

			if (defColWidth != null && defColWidth.Length > 0)
			{
				// InvariantCulture makes "8.43" parse the same on every machine; a culture that
				// uses a comma as the decimal mark would otherwise misread it.
				defaultColumnWidth = double.Parse(defColWidth, System.Globalization.CultureInfo.InvariantCulture);
			}

			if (defRowHeight != null && defRowHeight.Length > 0)
			{
				defaultRowHeight = double.Parse(defRowHeight, System.Globalization.CultureInfo.InvariantCulture);
			}

			if (des != null && des.Length > 0)
			{
				descent = double.Parse(des, System.Globalization.CultureInfo.InvariantCulture);
			}

			if (col != null && col.Length > 0)
			{
				outlineLevelColumn = int.Parse(col);
			}

			if (level != null && level.Length > 0)
			{
				outlineLevelRow = int.Parse(level);
			}

			// An empty attribute leaves the flag false, which is the same as when the attribute is
			// absent.
			if (thickBottom != null && thickBottom.Length > 0)
			{
				hasThickBottomBorder =  Enums.ParseBoolean(thickBottom);
			}

			if (thickTop != null && thickTop.Length > 0)
			{
				hasThickTopBorder = Enums.ParseBoolean(thickTop);
			}

			if (hidden != null && hidden.Length > 0)
			{
				hiddenByDefault = Enums.ParseBoolean(hidden);
			}

			// Children are not stored; the loop only moves the reader to the end of the element.
			while (!(reader.Reader.LocalName == end && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace && reader.Reader.NodeType == XmlNodeType.EndElement ||
					 reader.Reader.IsEmptyElement && reader.Reader.LocalName == end && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace) && reader.Reader.Read())
			{
			}
		}

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public SheetFormatProperties Clone()
		{	
			return new SheetFormatProperties()
			{ 
				baseColumnWidth = this.baseColumnWidth, 
				customHeight = this.customHeight,
				defaultColumnWidth = this.defaultColumnWidth,
				defaultRowHeight = this.defaultRowHeight,
				descent = this.descent,
				outlineLevelColumn = this.outlineLevelColumn,
				outlineLevelRow = this.outlineLevelRow,
				hasThickBottomBorder = this.hasThickBottomBorder,
				hasThickTopBorder = this.hasThickTopBorder,
				hiddenByDefault = this.hiddenByDefault
			};
		}

		/// <summary>
		/// Returns a string represenation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			string result = "";

			if (baseColumnWidth > -1)
			{
				result = result + " baseColWidth=\"" + baseColumnWidth.ToString() + "\"";
			}

			if (customHeight > -1)
			{
				result = result + " customHeight=\"" + customHeight.ToString() + "\"";
			}

			if (defaultColumnWidth > -1D)
			{
				// InvariantCulture keeps the dot as the decimal mark, so 8.43 is written as "8.43"
				// on every machine.
				result = result + " defaultColWidth=\"" + defaultColumnWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (defaultRowHeight > -1D)
			{
				result = result + " defaultRowHeight=\"" + defaultRowHeight.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (descent > -1D)
			{
				result = result + " x14ac:dyDescent=\"" + descent.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (outlineLevelColumn > -1)
			{
				result = result + " outlineLevelCol=\"" + outlineLevelColumn.ToString() + "\"";
			}

			if (outlineLevelRow > -1)
			{
				result = result + " outlineLevelRow=\"" + outlineLevelRow.ToString() + "\"";
			}

			// The boolean flags are written only when true, as "1". A false flag and an absent
			// attribute therefore write back the same way.
			if (hasThickBottomBorder)
			{
				result += " thickBottom=\"1\"";
			}

			if (hasThickTopBorder)
			{
				result += " thickTop=\"1\"";
			}

			if (hiddenByDefault)
			{
				result += " zeroHeight=\"1\"";
			}

			// The dyDescent attribute is written with the x14ac prefix, matching the namespace it
			// was read from.
			return "<x:sheetFormatPr" + result + " />";
		}

        /// <summary>
        /// Reports whether a prefix is one this element knows about; only "x14ac" returns true.
        /// </summary>
        internal static bool ContainsNamespace(string prefix)
        {
            if (prefix == "x14ac")
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// Specifies the number of characters of the maximum digit width of the normal style's font. This value does not include margin padding or extra padding for gridlines. This value is only written when the sheet is written and may be ignored when read. 
		/// </summary>
		public int BaseColumnWidth
		{
			get
			{
				return baseColumnWidth;
			}
			set
			{
				baseColumnWidth = value;
			}
		}

		/// <summary>
		/// A flag indicating whether the custom height value is to be used to display the height of the rows of the worksheet. 
		/// If this value is false then this row's display properties are completely computed by the spreadsheet application using the DefaultRowHeight attribute to automatically calculate the current row's height.
		/// </summary>
		public int CustomHeight
		{
			get
			{
				return customHeight;
			}
			set
			{
				customHeight = value;
			}
		}

		/// <summary>
		/// Specifies default column width measured as the number of characters of the maximum digit width of the numbers 0, 1, 2, ..., 9 as rendered in the normal style's font. 
		/// There are 4 pixels of margin padding (two on each side), plus 1 pixel padding for the gridlines.
		/// </summary>
		public double DefaultColumnWidth
		{
			get
			{
				return defaultColumnWidth;
			}
			set
			{
				defaultColumnWidth = value;
			} 
		}

		/// <summary>
		/// Specifies the default height of the rows in the worksheet, in points. 
		/// If not written, defaults to 15 points which corresponds to 20 pixels at 96 dpi.
		/// </summary>
		public double DefaultRowHeight
		{
			get
			{
				return defaultRowHeight;
			}
			set
			{
				defaultRowHeight = value; 
			}
		}

		/// <summary>
		/// Specifies the average height of the font that was used to calculate the default-height rows in the worksheet, in points to one decimal place.
		/// This value is calculated with the formula: length in points = ((WidthInPixels - 5) / MaximumDigitWidthInPixels + 0.5) * 0.75, where 5 is the 5 pixels of padding for the cell and WidthInPixels is the length in pixels of the height of one row, 
		/// and MaximumDigitWidthInPixels is the largest width in pixels of any numbers in the worksheet with the given font and font size. 
		/// </summary>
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

		/// <summary>
		/// Specifies the highest level of column outlining in the worksheet.
		/// A value of 0 indicates that no outlining has been appplied. The maximum outline level is 7.
		/// </summary>
		public int OutlineLevelColumn
		{
			get
			{
				return outlineLevelColumn;
			}
			set
			{
				outlineLevelColumn = value;
			}
		}

		/// <summary>
		/// Specifies the highest level of row outlining in the worksheet.
		/// A value of 0 indicates that no outlining has been appplied. The maximum outline level is 7.
		/// </summary>
		public int OutlineLevelRow
		{
			get
			{
				return outlineLevelRow;
			}
			set
			{
				outlineLevelRow = value;
			}
		}

		/// <summary>
		/// A flag indicating whether rows in the worksheet which do not have the custom height flag enabled will use a thick line at the bottom of the row.
		/// </summary>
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

		/// <summary>
		/// A flag indicating whether rows in the worksheet which do not have the custom height flag enabled will use a thick line at the top of the row.
		/// </summary>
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

		/// <summary>
		/// A flag indicating whether rows in the worksheet which do not have the custom height flag enabled as well as do not have any row or cell level formatting applied to them will be hidden.
		/// </summary>
		public bool HiddenByDefault
		{
			get
			{
				return hiddenByDefault;
			}
			set
			{
				hiddenByDefault = value;
			}
		}
	}
}
