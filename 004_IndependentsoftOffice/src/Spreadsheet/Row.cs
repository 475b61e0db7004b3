/*
 * Represents one sheet row and round-trips it between the row XML element and an object. Parse
 * reads the row's attributes into fields, then turns each child cell element into a Cell and puts
 * it in a list where slot i stands for column i + 1, with null entries as gaps. ToString writes
 * the attributes back, skipping any field that still holds its default. It then rewrites each
 * cell's reference from its slot and the row index before writing the cell. Clone copies every
 * field and clones each cell, and the indexer pads the list with nulls when a column past the end
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary> 
	/// This complex type defines the collection properties for a row in the sheet.
	/// </summary>
	public class Row
	{
        /// <summary>
        /// Null means the collapsed attribute was absent and stays unwritten. True or false is
        /// written as "1" or "0". The field is internal, so other code in the assembly sets it
        /// directly.
        /// </summary>
        internal bool? isCollapsed;

        /// <summary>
        /// These two flags are nullable so that an explicit false read from the file, or set
        /// through the property, is still written back as "0", while an absent attribute stays
        /// absent.
        /// </summary>
        private bool? hasCustomFormat = null;
        private bool? hasCustomHeight = null;
        private bool isHidden = false;
        /// <summary>
        /// Zero means no height; ToString writes ht only when the height is greater than 0.
        /// </summary>
        private double height = 0;
        /// <summary>
        /// The -1 sentinel means dyDescent is unset, so a descent of 0 is still written.
        /// </summary>
        private double descent = -1;
        private int outlineLevel = -1;
        private bool showPhonetic = false;
        /// <summary>
        /// The -1 sentinel means there is no r attribute. The value is also used to build every
        /// cell reference in ToString.
        /// </summary>
        internal long index = -1;
        private long styleIndex = -1;
        private string spans = null;
        private bool hasThickBottomBorder = false;
        private bool hasThickTopBorder = false;
        /// <summary>
        /// The slot position is the column: slot 0 is column 1. Null entries are empty columns and
        /// produce no output.
        /// </summary>
        private IList<Cell> cells = new List<Cell>();
        
        /// <summary>
        /// Initializes a new instance of the Row class.
        /// </summary>
		public Row()
		{
		}

		/// <summary>
		/// The reader must be on the row start element, because Parse reads that element's
		/// attributes before it advances.
		/// </summary>
		internal Row(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "row";

			// All attributes are read first, while the reader is still on the row element. After
			// Read moves on, GetAttribute would refer to other nodes.
			string collapsedValue = reader.XmlReader.GetAttribute("collapsed");
			string customFormatValue = reader.XmlReader.GetAttribute("customFormat");
			string customHeightValue = reader.XmlReader.GetAttribute("customHeight");
			string hiddenValue = reader.XmlReader.GetAttribute("hidden");
			string heightValue = reader.XmlReader.GetAttribute("ht");
			// dyDescent is looked up only in its extension namespace, so an unqualified dyDescent
			// attribute is ignored.
			string descentValue = reader.XmlReader.GetAttribute("dyDescent", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
			string outlineLevelValue = reader.XmlReader.GetAttribute("outlineLevel");
			string showPhoneticValue = reader.XmlReader.GetAttribute("ph");
			string indexValue = reader.XmlReader.GetAttribute("r");
			string styleIndexValue = reader.XmlReader.GetAttribute("s");
			string spansValue = reader.XmlReader.GetAttribute("spans");
			string thickBotValue = reader.XmlReader.GetAttribute("thickBot");
			string thickTopValue = reader.XmlReader.GetAttribute("thickTop");

			// A missing or empty attribute leaves the field at its default, here null.
			if (collapsedValue != null && collapsedValue.Length > 0)
			{
				isCollapsed = SpreadsheetEnumUtil.ParseBoolean(collapsedValue);
			}

			if (customFormatValue != null && customFormatValue.Length > 0)
			{
                hasCustomFormat = SpreadsheetEnumUtil.ParseBoolean(customFormatValue);
			}

			if (customHeightValue != null && customHeightValue.Length > 0)
			{
                hasCustomHeight = SpreadsheetEnumUtil.ParseBoolean(customHeightValue);
			}

			if (hiddenValue != null && hiddenValue.Length > 0)
			{
				isHidden = SpreadsheetEnumUtil.ParseBoolean(hiddenValue);
			}

			if (heightValue != null && heightValue.Length > 0)
			{
				// The invariant culture makes "15.75" parse the same whatever the thread's culture
				// is.
				height = double.Parse(heightValue, CultureInfo.InvariantCulture);
			}

			if (descentValue != null && descentValue.Length > 0)
			{
				descent = double.Parse(descentValue, CultureInfo.InvariantCulture);
			}

			if (outlineLevelValue != null && outlineLevelValue.Length > 0)
			{
                outlineLevel = int.Parse(outlineLevelValue);
			}

			if (showPhoneticValue != null && showPhoneticValue.Length > 0)
			{
				showPhonetic = SpreadsheetEnumUtil.ParseBoolean(showPhoneticValue);
			}

			if (spansValue != null && spansValue.Length > 0)
			{
				spans = spansValue;
			}

			if (indexValue != null && indexValue.Length > 0)
			{
                // Text that is not numeric, or does not fit a long, makes long.Parse throw. A
                // negative value or one above 1048576 throws FileFormatException.
                index = long.Parse(indexValue);

                if (index < 0 || index > 1048576L)
                {
                    throw new FileFormatException("Row index " + index.ToString() + " is outside the SpreadsheetML grid (1.." + 1048576L.ToString() + ").");
                }
			}

			if (styleIndexValue != null && styleIndexValue.Length > 0)
			{
                styleIndex = long.Parse(styleIndexValue);
			}

			if (thickBotValue != null && thickBotValue.Length > 0)
			{
				hasThickBottomBorder = SpreadsheetEnumUtil.ParseBoolean(thickBotValue);
			}

			if (thickTopValue != null && thickTopValue.Length > 0)
			{
				hasThickTopBorder = SpreadsheetEnumUtil.ParseBoolean(thickTopValue);
			}

			// The first pass sees the row element itself. If that element is self-closing, the end
			// check breaks at once and no cells are read.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "c" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// The Cell constructor reads the whole c element from the same reader, and the
					// loop goes on from wherever that parse left the reader.
					Cell cell = new Cell(reader);

				    // A cell without a reference gets no padding and lands in the next free slot.
				    if (cell.Reference != null)
				    {
				        CellPosition cellPosition = new CellPosition(cell.Reference);

                        if (cellPosition.Column > 16384)
                        {
                            throw new FileFormatException("Cell reference '" + cell.Reference + "' is outside the SpreadsheetML grid (column limit " + 16384.ToString() + ").");
                        }

				        // This pads with nulls so the cell lands at slot Column - 1. Example: the
				        // list is empty and the reference is in column 3, so nulls go into slots 0
				        // and 1 and the cell into slot 2. If the column is at or left of the slots
				        // already used, nothing is padded and the cell is appended at the end.
				        if (cells.Count < cellPosition.Column - 1)
				        {
				            for (int j = cells.Count; j < cellPosition.Column - 1; j++)
				            {
				                cells.Add(null);
				            }
				        }
				    }

					cells.Add(cell);
				}

				// The loop stops at the closing row tag, or at the row element when it is empty.
				// Every other node is stepped over by Read.
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A clone of the Row.</returns>
		public Row Clone()
		{
			// Scalar fields are copied as they are, including null flags and -1 sentinels, so the
			// clone serializes the same attributes.
			var row = new Row();
			row.isCollapsed = isCollapsed;
			row.hasCustomFormat = hasCustomFormat;
			row.hasCustomHeight = hasCustomHeight;
			row.isHidden = isHidden;
			row.height = height;
			row.descent = descent;
			row.outlineLevel = outlineLevel;
			row.showPhonetic = showPhonetic;
			row.index = index;
			row.styleIndex = styleIndex;
			row.spans = spans;
			row.hasThickBottomBorder = hasThickBottomBorder;
			row.hasThickTopBorder = hasThickTopBorder;

            foreach (Cell cell in cells)
            {
                // Null gaps are copied as null, so each cloned cell keeps its column slot.
                row.cells.Add(cell != null ? cell.Clone() : null);
            }

			return row;
		}

		/// <summary>
		/// Converts the value of the type to its equivalent representation in XML.
		/// </summary>
		/// <returns> A string representation of this instance.</returns>
		public override string ToString()
		{
			// Attributes are appended in a fixed order, and each one only when its field differs
			// from the default sentinel.
			string rowAttributes = "";

			if (isCollapsed != null)
			{
				rowAttributes += " collapsed=\"" + (isCollapsed.Value ? "1" : "0") + "\"";
			}

			if (hasCustomFormat != null)
			{
				rowAttributes += " customFormat=\"" + (hasCustomFormat.Value ? "1" : "0") + "\"";
			}

			if (hasCustomHeight != null)
			{
				rowAttributes += " customHeight=\"" + (hasCustomHeight.Value ? "1" : "0") + "\"";
			}

			if (isHidden)
			{
				rowAttributes += " hidden=\"1\"";
			}

			// A zero or negative height is not written.
			if (height > 0)
			{
				rowAttributes += " ht=\"" + height.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (descent > -1)
			{
				// This mirrors the namespaced dyDescent read in Parse.
				rowAttributes += " x14ac:dyDescent=\"" + descent.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (outlineLevel > -1)
			{
				rowAttributes += " outlineLevel=\"" + outlineLevel.ToString() + "\"";
			}

			if (showPhonetic)
			{
				rowAttributes += " ph=\"1\"";
			}

			if (index > -1)
			{
				rowAttributes += " r=\"" + index.ToString() + "\"";
			}

			if (styleIndex > -1)
			{
				rowAttributes += " s=\"" + styleIndex.ToString() + "\"";
			}

			if (spans != null)
			{
				// spans is escaped because it is copied verbatim from input or from the setter.
				rowAttributes += " spans=\"" + Util.EncodeEscapeCharacters(spans) + "\"";
			}

			if (hasThickBottomBorder)
			{
				rowAttributes += " thickBot=\"1\"";
			}

			if (hasThickTopBorder)
			{
				rowAttributes += " thickTop=\"1\"";
			}

			var returnValue = new StringBuilder(512);

			// Separate start and end tags are written even when the row has no cells.
			returnValue.Append("<row" + rowAttributes + ">");

			for (int i = 0; i < cells.Count; i++)
			{
				// Null gaps are skipped, so empty columns produce no c element.
				if (cells[i] != null)
				{
                    // This changes the cell's stored reference as a side effect of ToString. It is
                    // built from column number i + 1, converted by Util.ConvertColumnIndex,
                    // followed by the row index; for example slot 2 in row 5 gives column 3 and
                    // row 5.
                    cells[i].reference = Util.ConvertColumnIndex(i + 1) + index.ToString();
					returnValue.Append(cells[i].ToString());
				}
			}

			returnValue.Append("</row>");

			return returnValue.ToString();
		}

        /// <summary> 
        /// Gets the cell at the specified column index.
        /// </summary>
        ///<param name="index">Zero-based column index.</param>
		public Cell this[int index]
		{
			get
			{	
				// Reading past the end returns null instead of throwing. A negative index still
				// throws from the list indexer.
				if (cells.Count <= index)
				{
					return null;
				}

				return cells[index];
			}
			set
			{				
				// Setting past the end grows the list with nulls up to the index. Example: with 2
				// slots, setting [5] adds nulls at 2 through 5 and then stores the value in slot
				// 5.
				if (cells.Count <= index)
				{
					for (int i = cells.Count; i <= index; i++)
					{
						cells.Add(null);
					}
				}

				cells[index] = value;
			}
		}

		/// <summary>
		/// This returns the live list, so any change to it changes what ToString writes and how the
		/// indexer maps columns.
		/// </summary>
		public IList<Cell> Cells
		{
			get{return cells;}			
		}

		public bool HasCustomFormat
		{
			get
			{
                // The getter maps null to false, so it cannot tell an absent attribute from an
                // explicit "0". Any set makes the field non-null, so the attribute is then always
                // written.
                return hasCustomFormat == null ? false : (bool)hasCustomFormat;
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
                return hasCustomHeight == null ? false : (bool)hasCustomHeight;
			}
			set
			{
				hasCustomHeight = value;
			}
		}

		public bool IsHidden
		{
			get{return isHidden;}			
			set{isHidden = value;}
		}

		public double Height
		{
			get{return height;}			
			set{height = value;}
		}

		public double Descent
		{
			get{return descent;}			
			set{descent = value;}
		}

		public int OutlineLevel
		{
			get{return outlineLevel;}			
			set{outlineLevel = value;}
		}

		public bool ShowPhonetic
		{
			get{return showPhonetic;}			
			set{showPhonetic = value;}
		}

		/// <summary>
		/// There is no public setter; the index comes only from Parse or from internal code that
		/// writes the field.
		/// </summary>
		public long Index
		{
			get{return index;}			
		}

		public long StyleIndex
		{
			get{return styleIndex;}			
			set{styleIndex = value;}
		}

		/// <summary>
		/// Gets or sets the row spans.
		/// </summary>
        /// <remarks>
		/// The format of this attribute consists of the left most column number, followed by a colon and the right-most column number, 
		/// e.g. "1:3" represents spans of col 1 through col 3, inclusive. If the value is not set the producing application may still 
		/// choose to serialize this information to share the information with consuming application. In general all values within the 
		/// normal range of the spreadsheet (i.e. min=1,max=16384) are expected to be read, but values outside of the range (e.g. min=0) 
		/// should be ignored as invalid. 
        /// </remarks>
		public string Spans
		{
			get{return spans;}
			set{spans = value;}
		}        

		public bool HasThickBottomBorder
		{
			get{return hasThickBottomBorder;}			
			set{hasThickBottomBorder = value;}
		}

		public bool HasThickTopBorder
		{
			get{return hasThickTopBorder;}			
			set{hasThickTopBorder = value;}
		}
	}
}
