/*
 * Reads and writes the sheetFormatPr element, which holds default row and column sizes, outline
 * levels and border flags. Parse reads each attribute it knows from the reader's current element.
 * It converts numbers with int.Parse or double.Parse and flags through
 * SpreadsheetEnumUtil.ParseBoolean, then walks the reader to the element's end. Absent numeric
 * values are held as -1 and left out by ToString, while the three booleans default to false and
 * are written only when true. defaultRowHeight is the exception: ToString always writes it,
 * falling back to 15. Clone copies all ten fields into a new instance.
 */
using System.Xml;
using System.Globalization;


namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the basic sheet formatting properties used by Excel.
    /// </summary>
    public class SheetFormatProperties
    {
        private int baseColumnWidth = -1;
        /// <summary>
        /// Holds a flag as an int: -1 when the attribute was absent, 1 for true and 0 for false.
        /// This lets ToString write an explicit customHeight="0" as well as leave the attribute
        /// out.
        /// </summary>
        private int customHeight = -1; 
        /// <summary>
        /// The doubles share the -1 sentinel with the ints. ToString writes any value above -1, so
        /// 0 is written while -1 or lower is dropped.
        /// </summary>
        private double defaultColumnWidth = -1;
        private double defaultRowHeight = -1;
        private double descent = -1;
        private int outlineLevelColumn = -1;
        private int outlineLevelRow = -1;
        /// <summary>
        /// These booleans cannot tell an absent attribute from a false one, so a parsed false value
        /// is not written back by ToString.
        /// </summary>
        private bool hasThickBottomBorder = false;
        private bool hasThickTopBorder = false;
        private bool hiddenByDefault = false;

        /// <summary>
        /// Initializes a new instance of the SheetFormatProperties class.
        /// </summary>
        public SheetFormatProperties()
        {
        }

        internal SheetFormatProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "sheetFormatPr";
            string baseColumnWidthString = reader.XmlReader.GetAttribute("baseColWidth");
            string customHeightString = reader.XmlReader.GetAttribute("customHeight");
            string defaultColumnWidthString = reader.XmlReader.GetAttribute("defaultColWidth");
            string defaultRowHeightString = reader.XmlReader.GetAttribute("defaultRowHeight");
            // dyDescent is looked up by its own namespace URI rather than the element's, so an
            // unprefixed dyDescent attribute is not picked up here.
            string dyDescentString = reader.XmlReader.GetAttribute("dyDescent", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
            string outlineLevelColumnString = reader.XmlReader.GetAttribute("outlineLevelCol");
            string outlineLevelRowString = reader.XmlReader.GetAttribute("outlineLevelRow");
            string thickBottomString = reader.XmlReader.GetAttribute("thickBottom");
            string thickTopString = reader.XmlReader.GetAttribute("thickTop");
            string zeroHeightString = reader.XmlReader.GetAttribute("zeroHeight");

            if (baseColumnWidthString != null && baseColumnWidthString.Length > 0)
            {
                baseColumnWidth = int.Parse(baseColumnWidthString);
            } 

            if (customHeightString != null && customHeightString.Length > 0)
            {
                // Whatever text form ParseBoolean accepts, only the resulting 1 or 0 is stored,
                // and that number is what ToString writes back.
                customHeight = SpreadsheetEnumUtil.ParseBoolean(customHeightString) ? 1 : 0;
            } 

            if (defaultColumnWidthString != null && defaultColumnWidthString.Length > 0)
            {
                // InvariantCulture fixes '.' as the decimal separator, so "8.43" parses as 8.43
                // whatever the current culture. The int attributes use int.Parse with no culture
                // given.
                defaultColumnWidth = double.Parse(defaultColumnWidthString, CultureInfo.InvariantCulture);
            }

            if (defaultRowHeightString != null && defaultRowHeightString.Length > 0)
            {
                defaultRowHeight = double.Parse(defaultRowHeightString, CultureInfo.InvariantCulture);
            }

            if (dyDescentString != null && dyDescentString.Length > 0)
            {
                descent = double.Parse(dyDescentString, CultureInfo.InvariantCulture);
            }

            if (outlineLevelColumnString != null && outlineLevelColumnString.Length > 0)
            {
                outlineLevelColumn = int.Parse(outlineLevelColumnString);
            } 

            if (outlineLevelRowString != null && outlineLevelRowString.Length > 0)
            {
                outlineLevelRow = int.Parse(outlineLevelRowString);
            }

            if (thickBottomString != null && thickBottomString.Length > 0)
            {
                hasThickBottomBorder = SpreadsheetEnumUtil.ParseBoolean(thickBottomString);
            } 

            if (thickTopString != null && thickTopString.Length > 0)
            {
                hasThickTopBorder = SpreadsheetEnumUtil.ParseBoolean(thickTopString);
            } 

            if (zeroHeightString != null && zeroHeightString.Length > 0)
            {
                hiddenByDefault = SpreadsheetEnumUtil.ParseBoolean(zeroHeightString);
            } 

            // This is the same end-of-element walk as in Selection. It leaves the reader on the
            // closing tag, or on the start tag if the element is empty, and skips any children
            // without keeping them.
            while (true)
            {
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SheetFormatProperties Clone()
        {
            SheetFormatProperties sheetFormatProperties = new SheetFormatProperties();
            sheetFormatProperties.baseColumnWidth = baseColumnWidth;
            sheetFormatProperties.customHeight = customHeight;
            sheetFormatProperties.defaultColumnWidth = defaultColumnWidth;
            sheetFormatProperties.defaultRowHeight = defaultRowHeight;
            sheetFormatProperties.descent = descent;
            sheetFormatProperties.outlineLevelColumn = outlineLevelColumn;
            sheetFormatProperties.outlineLevelRow = outlineLevelRow;
            sheetFormatProperties.hasThickBottomBorder = hasThickBottomBorder;
            sheetFormatProperties.hasThickTopBorder = hasThickTopBorder;
            sheetFormatProperties.hiddenByDefault = hiddenByDefault;

            return sheetFormatProperties;
        }

        public override string ToString()
        {
            string attributes = "";

            if(baseColumnWidth > -1)
            {
                attributes += " baseColWidth=\"" + baseColumnWidth.ToString() + "\"";
            }

            if(customHeight > -1)
            {
                attributes += " customHeight=\"" + customHeight.ToString() + "\"";
            }

            if(defaultColumnWidth > -1)
            {
                attributes += " defaultColWidth=\"" + defaultColumnWidth.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // defaultRowHeight is emitted in every case, so each output carries it. With the field
            // unset (-1) the result is defaultRowHeight="15"; with 20.25 it is
            // defaultRowHeight="20.25".
            string rowHeight = "15";
 
            if (defaultRowHeight > -1)
            {
                rowHeight = defaultRowHeight.ToString(CultureInfo.InvariantCulture);
            }

            attributes += " defaultRowHeight=\"" + rowHeight + "\"";

            // This is written with the x14ac prefix, so the XML that receives this string must
            // bind x14ac to the namespace URI that Parse reads dyDescent from.
            if(descent > -1)
            {
                attributes += " x14ac:dyDescent=\"" + descent.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if(outlineLevelColumn > -1)
            {
                attributes += " outlineLevelCol=\"" + outlineLevelColumn.ToString() + "\"";
            }

            if(outlineLevelRow > -1)
            {
                attributes += " outlineLevelRow=\"" + outlineLevelRow.ToString() + "\"";
            }

            // Flags are written only as "1", and a false flag leaves its attribute out.
            if(hasThickBottomBorder)
            {
                attributes += " thickBottom=\"1\"";
            }

            if(hasThickTopBorder)
            {
                attributes += " thickTop=\"1\"";
            }

            if(hiddenByDefault)
            {
                attributes += " zeroHeight=\"1\"";
            }

            // Example: baseColumnWidth 8, customHeight 1 and everything else unset gives
            // <sheetFormatPr baseColWidth="8" customHeight="1" defaultRowHeight="15"/>.
            return "<sheetFormatPr" + attributes + "/>";
        }

        /// <summary>
        /// Matches only that exact string, so any attribute, space or difference in case makes it
        /// return false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if(value == "<sheetFormatPr/>")
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Specifies the value of the base column width used by Excel application.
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
        /// Specifies if all the row heights on the sheet were changed by the user.
        /// </summary>
        public int CustomHeight
        {
            // Nothing here checks the range, so any value above -1 is stored and written as given,
            // not only 0 or 1.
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
        /// Specifies the value of the default column width measured as the number of characters of the maximum digit width of the numbers.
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
        /// Specifies the default height of all the rows in the sheet, in points. 
        /// </summary>
        public double DefaultRowHeight
        {
            // Setting -1 or lower makes ToString fall back to the default of 15 rather than leave
            // the attribute out.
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
        /// Specifies the default descent (dyDescent) value of the rows.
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
        /// Specifies the maximum outlining level of all the columns.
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
        /// Specifies the maximum outlining level of all the rows.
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
        /// Specifies if a thick bottom border should display for the default row height.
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
        /// Specifies if a thick top border should display for the default row height.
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
        /// Specifies if the default row height is 0. Rows that have 0 height are hidden.
        /// </summary>
        public bool HiddenByDefault
        {
            // When true, ToString adds zeroHeight="1"; when false, it adds nothing.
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
