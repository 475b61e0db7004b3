/*
 * Holds the formatting of a section's style:section-properties element: colour, margins,
 * protection, column balancing, writing mode, a column layout and a background image. Parse reads
 * the element's attributes, then walks its children and hands style:column, style:column-sep and
 * style:background-image to SectionColumn, ColumnSeparator and BackgroundImage. ToString rebuilds
 * the element, always with an explicit end tag. IsEmpty recognises the result that carries
 * nothing, so callers can drop it. Clone copies the nested objects so the copy can be edited
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class SectionProperties
	{
		private string backgroundColor;        
		private Size leftMargin;
        private Size rightMargin;    
        private ColumnSeparator separator;
        private Size columnGap;
        private IList<SectionColumn> columns = new List<SectionColumn>();
		/// <summary>
		/// -1 means no fo:column-count was read or set; ToString then derives the count from the
		/// columns list.
		/// </summary>
		private int columnCount = -1;
		/// <summary>
		/// Set when Parse meets a style:columns element, even one with no children, so an empty
		/// columns block is still written back.
		/// </summary>
		private bool multiColumn;
		private bool protectValue;
		private bool dontBalanceTextColumns;
		/// <summary>
		/// Raw text of style:dont-balance-text-columns, kept as read and written back unchanged. It
		/// is separate from the boolean read from the text namespace.
		/// </summary>
		private string dontBalanceTextColumnsValue;
		private WritingMode writingMode = WritingMode.None;
	    private BackgroundImage backgroundImage;
	    
		public SectionProperties()
		{
		}
   
		internal SectionProperties(XmlTextReader reader)
		{ 
			Parse(reader);
		}
        
        private void Parse(XmlTextReader reader)
        {
            string name1 = "section-properties";
            string name2 = "urn:oasis:names:tc:opendocument:xmlns:style:1.0"; 

            string backgroundColorValue = reader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

            string leftValue        = reader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 
            string rightMarginValue = reader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 
            // This local shadows the field of the same name, which is why the assignment below
            // goes through this.
            string protectValue     = reader.GetAttribute("protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // The same attribute name is read under two namespaces: the style one keeps its text,
            // and the text one is parsed as a boolean.
            this.dontBalanceTextColumnsValue = reader.GetAttribute("dont-balance-text-columns", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string dontValue        = reader.GetAttribute("dont-balance-text-columns", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string writingModeValue = reader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            if (backgroundColorValue != null && backgroundColorValue.Length > 0)
            {
                backgroundColor = backgroundColorValue;
            }

            if (leftValue != null && leftValue.Length > 0)
            {
                leftMargin = new Size(leftValue);
            }

            if (rightMarginValue != null && rightMarginValue.Length > 0)
            {
                rightMargin = new Size(rightMarginValue);
            }

            if (protectValue != null && protectValue.Length > 0)
            {
                // Boolean.Parse accepts true or false in any letter case and throws
                // FormatException otherwise.
                this.protectValue = Boolean.Parse(protectValue);
            }

            if (dontValue != null && dontValue.Length > 0)
            {
                this.dontBalanceTextColumns = Boolean.Parse(dontValue);
            }

            if (writingModeValue != null && writingModeValue.Length > 0)
            {
                this.writingMode = Helper.GetWritingMode(writingModeValue);
            }

            // The outer loop walks the children of section-properties until its end tag, or stops
            // at once when that element is empty.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "columns" && reader.NamespaceURI == name2)
                {
                    this.multiColumn = true;
                    string columnGapValue = reader.GetAttribute("column-gap", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    string columnCountValue = reader.GetAttribute("column-count", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

                    if (columnGapValue != null && columnGapValue.Length > 0)
                    {
                        columnGap = new Size(columnGapValue);
                    }

                    if (columnCountValue != null && columnCountValue.Length > 0)
                    {
                        this.columnCount = int.Parse(columnCountValue);
                    }

                    // The inner loop stays inside style:columns. It collects each style:column in
                    // document order and keeps only the last style:column-sep, until the columns
                    // end tag or an empty columns element. The outer check then sees a columns
                    // node, not section-properties, so it reads on.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "column" && reader.NamespaceURI == name2)
                        {
                            SectionColumn column = new SectionColumn(reader);
                            this.columns.Add(column);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "column-sep" && reader.NamespaceURI == name2)
                        {
                            separator = new ColumnSeparator(reader);

                        }
                        if (reader.LocalName == "columns" && reader.NamespaceURI == name2 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "background-image" && reader.NamespaceURI == name2)
                {
                    this.backgroundImage = new BackgroundImage(reader);
                }

                if (reader.LocalName == name1 && reader.NamespaceURI == name2 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                reader.Read();
            }
        }

		public SectionProperties Clone()
		{
			SectionProperties o = new SectionProperties();
			o.backgroundColor = this.backgroundColor;            
			// Margins, columns, gap, separator and background image are cloned, not shared; null
			// ones stay null.
			o.leftMargin       = this.leftMargin != null ? this.leftMargin.Clone() : null;
			o.rightMargin      = this.rightMargin != null ? this.rightMargin.Clone() : null;

			foreach (SectionColumn s in columns)
			{
				o.columns.Add(s.Clone());
			}

			o.multiColumn      = this.multiColumn;
			o.columnCount		= this.columnCount;
			o.dontBalanceTextColumns = this.dontBalanceTextColumns;			
			o.protectValue           = this.protectValue;

			if (columnGap != null)
			{
				o.columnGap = columnGap.Clone();
			}

			if (dontBalanceTextColumnsValue != null)
			{
				o.dontBalanceTextColumnsValue = dontBalanceTextColumnsValue;
			}

			if (separator != null)
			{
				o.separator = separator.Clone();
            }

			o.writingMode = writingMode;

			if (backgroundImage != null)
			{
				o.backgroundImage = backgroundImage.Clone();
            }

			return o;
        }

        public override string ToString()
        {
            string returnValue = "";

            // The colour and the raw balancing text are passed through Helper.Escape because they
            // are stored as free strings.
            if (backgroundColor != null)
			{
				returnValue = returnValue + " fo:background-color=\"" + Helper.Escape(backgroundColor) + "\"";
			}

			if (leftMargin != null)
			{
				returnValue = returnValue + " fo:margin-left=\"" + leftMargin + "\"";
			}

			if (rightMargin != null)
			{
				returnValue = returnValue + " fo:margin-right=\"" + rightMargin + "\"";
			}

			// Flags that are false are left out, so false and absent give the same output.
			if (protectValue)
			{
				returnValue += " style:protect=\"true\"";
			}

			if (dontBalanceTextColumnsValue != null)
			{
				returnValue = returnValue + " style:dont-balance-text-columns=\"" + Helper.Escape(dontBalanceTextColumnsValue) + "\"";
			}

			if (dontBalanceTextColumns)
			{
				returnValue += " text:dont-balance-text-columns=\"true\"";
			}
            
			if (writingMode != WritingMode.None)
			{
				returnValue = returnValue + " style:writing-mode=\"" + Helper.GetWritingModeString(writingMode) + "\"";
			}

			// The start tag ends with > rather than />, because columns and a background image may
			// follow before the explicit end tag.
			string propertiesValue = "<style:section-properties" + returnValue + ">";

			if (columns.Count > 0 || multiColumn)
			{
				// The count prefers an explicit columnCount, then the number of columns, then 1. A
				// count of -1 with three columns gives 3, and a parsed empty columns element with
				// no count gives 1.
				int counterValue = columnCount > 0 ? columnCount : columns.Count > 0 ? columns.Count : 1;

				string columnValue = " fo:column-count=\"" + counterValue + "\"";
			
				if (columnGap != null)
				{
					columnValue = columnValue + " fo:column-gap=\"" + columnGap + "\"";
				}

				// With no separator and no columns the block is self-closing. Otherwise the
				// separator is written first, then each column in list order, inside an explicit
				// style:columns end tag.
				if ((separator != null || columns.Count > 0) == false)
				{
					propertiesValue = propertiesValue + "<style:columns" + columnValue + "/>";
				}
				else
				{
					propertiesValue = propertiesValue + "<style:columns" + columnValue + ">";

					if (separator != null)
					{
						propertiesValue += separator.ToString();
					}

					for (int i = 0; i < columns.Count; i++)
					{
						propertiesValue += columns[i].ToString();
					}

					propertiesValue += "</style:columns>";
				}
			}

			if (backgroundImage != null)
			{
				propertiesValue = propertiesValue + backgroundImage.ToString();
			}

            propertiesValue += "</style:section-properties>";

            return propertiesValue;
		}

		internal static bool IsEmpty(string data)
		{
			// Matches only the exact string ToString returns when nothing at all is written, so it
			// depends on that output format staying the same.
			if (data == "<style:section-properties></style:section-properties>")
			{
				return true;
			}

			return false;
		}

		public string BackgroundColor  
		{
			get
			{
				return backgroundColor;
			}

			set
			{
				backgroundColor = value;
			}
		}      

		public Size LeftMargin  
		{
			get
			{
				return leftMargin;
			}

			set
			{
				leftMargin = value;
			}
		}

		public Size RightMargin    
		{
			get
			{
				return rightMargin;
			}

			set
			{
				rightMargin = value;
			}
		}	  

		public ColumnSeparator Separator
		{
			get
			{
				return separator;
			}

			set
			{
				separator = value;
			}
		}

		public Size ColumnGap
		{
			get
			{
				return columnGap;
			}

			set
			{
				columnGap = value;
			}
		}

		/// <summary>
		/// Returns the live list with no setter: callers add or remove SectionColumn objects
		/// directly, and any entry makes ToString write a columns block.
		/// </summary>
		public IList<SectionColumn> Columns
		{
			get
			{
				return columns;
			}
		}

		public bool Protect
		{
			get
			{
				return protectValue;
			}

			set
			{
				protectValue = value;
			}
		}

		public bool DontBalanceTextColumns
		{
			get
			{
				return dontBalanceTextColumns;
			}

			set
			{
				dontBalanceTextColumns = value;
			}
		}

		public WritingMode WritingMode
		{
			get
			{
				return writingMode;
			}

			set
			{
				writingMode = value;
			}
		}

		public BackgroundImage BackgroundImage
		{
			get
			{
				return backgroundImage;
			}

			set
			{
				backgroundImage = value;
			}
		}
	}
}
