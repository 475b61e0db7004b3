using System.Xml;
using StringTable = Independentsoft.Office._Default.StringTable;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents chart sheet properties.
    /// </summary>
    public class ChartSheetProperties
    {
        private SheetTabColor sheetTabColor;
        private string codeName;
        private bool published;

        /// <summary>
        /// Creates a new ChartSheetProperties instance.
        /// </summary>
        public ChartSheetProperties()
        {
        }

        internal ChartSheetProperties(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }
        
        /// <summary>
        /// Reads the attributes first, then scans the child nodes for a tab color until the element
        /// closes. A self-closing element ends at once, leaving the tab color unset.
        /// </summary>
        private void Parse(XmlTextReaderImpl reader)
        {
            while (true)
            {
                string codeNameValue = reader.Reader.GetAttribute(StringTable.Get(86247));
                string publishedValue = reader.Reader.GetAttribute(StringTable.Get(86270));

                // An empty code name is stored and is written back as an empty attribute.
                if (codeNameValue != null)
                {
                    this.codeName = codeNameValue;
                }

                if (publishedValue != null && publishedValue.Length > 0)
                {
                    this.published = ValueConverter.ParseBoolean(publishedValue);
                }

                while (true)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == StringTable.Get(86260) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                        {
                            this.sheetTabColor = new SheetTabColor(reader);
                        }
                    }

                    if (reader.Reader.LocalName == StringTable.Get(87550) && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
                    {
                        if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                        {                        
                            break;
                        }
                    }

                    reader.Reader.Read();
                }

                break;
            }
        }

        /// <summary>
        /// Creates a new exact copy of this ChartSheetProperties object.
        /// </summary>
        /// <returns>Returns a ChartSheetProperties object.</returns>
        public ChartSheetProperties Clone()
        {
            ChartSheetProperties copy = new ChartSheetProperties();

            if (sheetTabColor != null)
            {
                copy.sheetTabColor = sheetTabColor.Clone();
            }
 
            copy.codeName = codeName;
            copy.published = published;

            return copy;
        }
        
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>The xml value of the ChartSheetProperties object.</returns>
        public override string ToString()
        {
            string x = "";

            if (codeName != null)
            {
                x += StringTable.Get(86211) + Utils.EscapeXml(codeName) + StringTable.Get(24950);
            }

            if (published)
            {
                x += StringTable.Get(86239);
            }

            // The tab color is written as a child element, so it goes after the opening tag that
            // holds the attributes.
            string s = StringTable.Get(86184) + x + StringTable.Get(32431);

            if (sheetTabColor != null)
            {
                s += sheetTabColor.ToString();
            }
            
            s += StringTable.Get(86183);

            return s;
        }

        /// <summary>
        /// True only when ToString found no code name, no published flag and no tab color, in which
        /// case the chart sheet omits the element.
        /// </summary>
        internal static bool IsEmpty(string b)
        {
            if (b == StringTable.Get(86204))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets an RGB color value for the sheet tab color
        /// </summary>
        public SheetTabColor SheetTabColor
        {
            get
            {
                return sheetTabColor;
            }
            set
            {
                sheetTabColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a code name for this worksheet (it may be different from the actual name of the worksheet).
        /// </summary>
        public string CodeName
        {
            get
            {
                return codeName;
            }
            set
            {
                codeName = value;
            }   
        }

        /// <summary>
        /// Gets or sets the value indicating if this worksheet is published in a web page.
        /// </summary>
        public bool Published
        {
            get
            {
                return published;
            }
            set
            {
                published = value;
            }
        }                
    }
}
