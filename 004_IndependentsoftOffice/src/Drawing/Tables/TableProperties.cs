using System.Xml;
using System.Resources;
using System.Linq;
using System.Runtime.CompilerServices;
using Independentsoft.Office.Drawing.TableStyles;


namespace Independentsoft.Office.Drawing.Tables
{
    /// <summary>
    /// Represents the style and formatting properties for an graphic tables. 
    /// </summary>
    public class TableProperties
    {
        private ExtensionList extensionList;
        private PictureFill pictureFill;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private NoFill noFill;
        private PatternFill patternFill;
        private SolidFill solidFill;
        private Independentsoft.Office.Drawing.TableStyles.TableStyle style;
        private string styleID;
        private bool bandedColumns;
        private bool bandedRows;
        private bool firstColumn;
        private bool firstRow;
        private bool lastColumn;
        private bool lastRow;
        private bool rightToLeft;

        /// <summary>
        /// A parameter-less constructor that creates an empty table properties.
        /// </summary>
        public TableProperties()
        { 
        }

        /// <summary>
        /// Builds the properties from a reader positioned on the opening tblPr element, so its
        /// attributes can be read before the loop moves on.
        /// </summary>
        internal TableProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the seven flag attributes first, while the reader still sits on tblPr; once Read
        /// is called the attributes of the start tag are no longer available.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "tblPr";
            string bandedColumnsValue = reader.XmlReader.GetAttribute("bandCol");
            string bandedRowsValue = reader.XmlReader.GetAttribute("bandRow");
            string firstColumnValue = reader.XmlReader.GetAttribute("firstCol");
            string firstRowValue = reader.XmlReader.GetAttribute("firstRow");
            string lastColumnValue = reader.XmlReader.GetAttribute("lastCol");
            string lastRowValue = reader.XmlReader.GetAttribute("lastRow");
            string rightToLeftValue = reader.XmlReader.GetAttribute("rtl");

            // A missing or empty attribute leaves the flag at its default of false, so an absent
            // bandCol reads the same as bandCol="0".
            if(bandedColumnsValue != null && bandedColumnsValue.Length > 0)
            {
                bandedColumns = DrawingEnumUtil.ParseBoolean(bandedColumnsValue);
            }

            if (bandedRowsValue != null && bandedRowsValue.Length > 0)
            {
                bandedRows = DrawingEnumUtil.ParseBoolean(bandedRowsValue);
            }

            if (firstColumnValue != null && firstColumnValue.Length > 0)
            {
                firstColumn = DrawingEnumUtil.ParseBoolean(firstColumnValue);
            }

            if (firstRowValue != null && firstRowValue.Length > 0)
            {
                firstRow = DrawingEnumUtil.ParseBoolean(firstRowValue);
            }

            if (lastColumnValue != null && lastColumnValue.Length > 0)
            {
                lastColumn = DrawingEnumUtil.ParseBoolean(lastColumnValue);
            }

            if (lastRowValue != null && lastRowValue.Length > 0)
            {
                lastRow = DrawingEnumUtil.ParseBoolean(lastRowValue);
            }

            if (rightToLeftValue != null && rightToLeftValue.Length > 0)
            {
                rightToLeft = DrawingEnumUtil.ParseBoolean(rightToLeftValue);
            }

            // Walks the child nodes one by one until the matching tblPr end tag, or the same start
            // tag when it is self-closing, is reached. Unknown children are stepped over without
            // being read.
            while (true)
            {
                // Each child type keeps only the last occurrence; a second solidFill, for example,
                // replaces the first. Several fill kinds can be held at once, since one does not
                // clear the others.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    // Group and no-fill carry no content here, so only the presence of the element
                    // is kept and the reader is not handed over.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "tableStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    style = new Independentsoft.Office.Drawing.TableStyles.TableStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tableStyleId" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    // Holds the style identifier as text; it is written back only when no inline
                    // table style is present.
                    styleID = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The end test comes after the child checks so that an empty tblPr start tag ends
                // the loop on its first pass instead of reading past its parent.
                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current table properties.
        /// </summary>
        /// <returns>A deep copy of the current table properties.</returns>		
        public TableProperties Clone()
        {
            // Reference members are cloned one by one so the copy shares no mutable part with the
            // source; the string and the flags are copied by value.
            TableProperties tableProperties = new TableProperties();

            if (pictureFill != null)
            {
                tableProperties.pictureFill = pictureFill.Clone();
            }

            if (gradientFill != null)
            {
                tableProperties.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                tableProperties.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                tableProperties.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                tableProperties.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                tableProperties.solidFill = solidFill.Clone();
            }

            if (style != null)
            {
                tableProperties.style = style.Clone();
            }

            tableProperties.styleID = styleID;
            tableProperties.bandedColumns = bandedColumns;
            tableProperties.bandedRows = bandedRows;
            tableProperties.firstColumn = firstColumn;
            tableProperties.firstRow = firstRow;
            tableProperties.lastColumn = lastColumn;
            tableProperties.lastRow = lastRow;
            tableProperties.rightToLeft = rightToLeft;

            if (extensionList != null)
            {
                tableProperties.extensionList = extensionList.Clone();
            }

            return tableProperties;
        }

        /// <summary>
        /// Returns a XML string of the current table properties.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // Only true flags are written, each as "1"; a false flag is left out, which parses
            // back to false.
            string attributes = "";

            // The attribute order is fixed: rtl, firstRow, firstCol, lastRow, lastCol, bandRow,
            // bandCol. For example, with firstRow and bandRow set the tag becomes <a:tblPr
            // firstRow="1" bandRow="1">.
            if (rightToLeft == true)
            {
                attributes += " rtl=\"1\"";
            }

            if (firstRow)
            {
                attributes += " firstRow=\"1\"";
            }

            if (firstColumn)
            {
                attributes += " firstCol=\"1\"";
            }

            if (lastRow)
            {
                attributes += " lastRow=\"1\"";
            }

            if (lastColumn)
            {
                attributes += " lastCol=\"1\"";
            }

            if (bandedRows)
            {
                attributes += " bandRow=\"1\"";
            }

            if (bandedColumns)
            {
                attributes += " bandCol=\"1\"";
            }

            string tableProperties = "<a:tblPr" + attributes + ">";

            // Fills are written in a fixed order: none, solid, gradient, picture, pattern, group.
            // If more than one is set, all of them are written.
            if (noFill != null)
            {
                tableProperties += noFill.ToString();
            }

            if (solidFill != null)
            {
                tableProperties += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                tableProperties += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                tableProperties += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                tableProperties += patternFill.ToString();
            }

            if (groupFill != null)
            {
                tableProperties += groupFill.ToString();
            }

            // An inline style takes precedence over the identifier, so when both are set only the
            // style is written.
            if (style != null)
            {
                tableProperties += style.ToString();
            }
            else if (styleID != null)
            {
                // The identifier is escaped because it is user text placed directly between tags.
                tableProperties += "<a:tableStyleId>" + Util.EncodeEscapeCharacters(styleID) + "</a:tableStyleId>";
            }

            if (extensionList != null)
            {
                tableProperties += extensionList.ToXml("a:extLst");
            }

            tableProperties += "</a:tblPr>";

            return tableProperties;
        }

        /// <summary>
        /// Detects the exact output of ToString when no flag or child is set, which lets callers
        /// skip writing an empty element. Any other text, including a self-closing form, counts as
        /// not empty.
        /// </summary>
        static internal bool IsEmpty(string value)
        {
            if (value == "<a:tblPr></a:tblPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the extension list associated with the current table properties.
        /// </summary>		
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Gets or sets the picture fill associated with the current table properties.
        /// </summary>		
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets the gradient fill associated with the current table properties.
        /// </summary>		
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets the group fill associated with the current table properties.
        /// </summary>		
        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        /// <summary>
        /// Gets or sets the no fill associated with the current table properties.
        /// </summary>		
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets the pattern fill associated with the current table properties.
        /// </summary>		
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets the solid fill associated with the current table properties.
        /// </summary>		
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets the table style associated with the current table properties.
        /// </summary>		
        public Independentsoft.Office.Drawing.TableStyles.TableStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the GUID of the table style associated with the current table properties.
        /// </summary>		
        public string StyleID
        {
            get { return styleID; }
            set { styleID = value; }
        }

        /// <summary>
        /// Gets or sets a bool value indicating that column banding should be applied.
        /// </summary>		
        public bool BandedColumns
        {
            get { return bandedColumns; }
            set { bandedColumns = value; }
        }

        /// <summary>
        /// Gets or sets a bool value indicating that row banding should be applied.
        /// </summary>		
        public bool BandedRows
        {
            get { return bandedRows; }
            set { bandedRows = value; }
        }

        /// <summary>
        /// Gets or sets a bool value wether to style the the first column of the graphic table differently.
        /// </summary>		
        public bool FirstColumn
        {
            get { return firstColumn; }
            set { firstColumn = value; }
        }

        /// <summary>
        /// Gets or sets a bool value wether to style the the first row of the graphic table differently.
        /// </summary>		
        public bool FirstRow
        {
            get { return firstRow; }
            set { firstRow = value; }
        }

        /// <summary>
        /// Gets or sets a bool value wether to style the the last column of the graphic table differently.
        /// </summary>		
        public bool LastColumn
        {
            get { return lastColumn; }
            set { lastColumn = value; }
        }

        /// <summary>
        /// Gets or sets a bool value wether to style the the last row of the graphic table differently.
        /// </summary>		
        public bool LastRow
        {
            get { return lastRow; }
            set { lastRow = value; }
        }

        /// <summary>
        /// Gets or sets a bool value indicating that the table should be rendered from right to left meaning that the first column in the table will instead be the right-most column.
        /// </summary>		
        public bool RightToLeft
        {
            get { return rightToLeft; }
            set { rightToLeft = value; }
        }
    }
}
