/*
 * Models a table's tblPr element: seven flags, optional fills, a table style or style ID, and an
 * extension list kept as raw inner XML. Parsing takes the flags from attributes and the rest from
 * child elements. Clone copies every field, cloning the fill and style objects. ToString writes
 * everything back in a fixed order, and Table uses IsEmpty on that string to decide whether to
 * write tblPr at all.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
    public class TableProperties
    {
        /// <summary>
        /// Inner XML of extLst, kept and written back as text without being parsed.
        /// </summary>
        string extensionListXml;
        /// <summary>
        /// Several fills can be set at once, and ToString writes each one that is non-null.
        /// </summary>
        PictureFill pictureFill;
        GradientFill gradientFill;
        GroupFill groupFill;
        NoFill noFill;
        PatternFill patternFill;
        SolidFill solidFill;

        /// <summary>
        /// Takes precedence over styleID in ToString when both are set.
        /// </summary>
        TableStyles.TableStyle style;
        string styleID;

        /// <summary>
        /// Each flag maps to one tblPr attribute and defaults to false.
        /// </summary>
        bool bandedColumns;
        bool bandedRows;
        bool firstColumn;
        bool firstRow;
        bool lastColumn;
        bool lastRow;
        bool rightToLeft;

        public TableProperties()
        {
        }

        internal TableProperties(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first, while the reader is still on the tblPr start element, because
        /// they are no longer reachable once Read moves on. A missing or empty attribute leaves its
        /// flag false; otherwise Utils.CommonMethods.IsBoolTrue decides the value.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string endElement = "tblPr";

            string bandedColumnsString = reader.GetAttribute("bandCol");
            string bandedRowsString = reader.GetAttribute("bandRow");
            string firstColumnString = reader.GetAttribute("firstCol");
            string firstRowString = reader.GetAttribute("firstRow");
            string lastColumnString = reader.GetAttribute("lastCol");
            string lastRowString = reader.GetAttribute("lastRow");
            string rightToLeftString = reader.GetAttribute("rtl");

            if (bandedColumnsString != null && bandedColumnsString.Length > 0)
            {
                bandedColumns = Utils.CommonMethods.IsBoolTrue(bandedColumnsString);
            }

            if (bandedRowsString != null && bandedRowsString.Length > 0)
            {
                bandedRows = Utils.CommonMethods.IsBoolTrue(bandedRowsString);
            }

            if (firstColumnString != null && firstColumnString.Length > 0)
            {
                firstColumn = Utils.CommonMethods.IsBoolTrue(firstColumnString);
            }

            if (firstRowString != null && firstRowString.Length > 0)
            {
                firstRow = Utils.CommonMethods.IsBoolTrue(firstRowString);
            }

            if (lastColumnString != null && lastColumnString.Length > 0)
            {
                lastColumn = Utils.CommonMethods.IsBoolTrue(lastColumnString);
            }

            if (lastRowString != null && lastRowString.Length > 0)
            {
                lastRow = Utils.CommonMethods.IsBoolTrue(lastRowString);
            }

            if (rightToLeftString != null && rightToLeftString.Length > 0)
            {
                rightToLeft = Utils.CommonMethods.IsBoolTrue(rightToLeftString);
            }

            // A repeated child replaces the earlier value. grpFill and noFill carry no data here,
            // so only a new instance is stored for them.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "blipFill" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "gradFill" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "grpFill" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    groupFill = new GroupFill();
                }
                else if (reader.IsStartElement() && reader.LocalName == "noFill" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    noFill = new NoFill();
                }
                else if (reader.IsStartElement() && reader.LocalName == "pattFill" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "solidFill" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "tableStyle" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    style = new TableStyles.TableStyle(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "tableStyleId" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    // ReadElementContentAsString leaves the reader past the tableStyleId end tag.
                    styleID = reader.ReadElementContentAsString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "extLst" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    // Skip and ReadInnerXml both leave the reader on the node after extLst, so
                    // continue bypasses the end test and the Read below; reading again would pass
                    // over that node, which can be the tblPr end tag. An empty extLst leaves
                    // extensionListXml null.
                    if (reader.IsEmptyElement)
                    {
                        reader.Skip();
                    }
                    else
                    {
                        extensionListXml = reader.ReadInnerXml();
                    }
                    continue;
                }

                // Also ends on an empty tblPr element, which can carry attributes but has no
                // children.
                if (reader.LocalName == endElement && reader.NamespaceURI == Namespaces.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Strings are immutable, so styleID and extensionListXml are shared, not copied. Fill and
        /// style objects go through their own Clone, and null ones stay null.
        /// </summary>
        public TableProperties Clone()
        {
            TableProperties clone = new TableProperties();

            if (pictureFill != null)
            {
                clone.pictureFill = pictureFill.Clone();
            }

            if (gradientFill != null)
            {
                clone.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                clone.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                clone.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                clone.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                clone.solidFill = solidFill.Clone();
            }

            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.styleID = styleID;

            clone.bandedColumns = bandedColumns;
            clone.bandedRows = bandedRows;
            clone.firstColumn = firstColumn;
            clone.firstRow = firstRow;
            clone.lastColumn = lastColumn;
            clone.lastRow = lastRow;
            clone.rightToLeft = rightToLeft;
            clone.extensionListXml = extensionListXml;
       
            return clone;
        }

        /// <summary>
        /// Writes one attribute per true flag, always with the value 1, in the order rtl, firstRow,
        /// firstCol, lastRow, lastCol, bandRow, bandCol. For example, with only FirstRow and
        /// BandedRows true and nothing else set, the result is &lt;a:tblPr firstRow="1"
        /// bandRow="1"&gt; &lt;/a:tblPr&gt;.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            if (rightToLeft != false)
            {
                text += " rtl=\"1\"";
            }

            if (firstRow != false)
            {
                text += " firstRow=\"1\"";
            }

            if (firstColumn != false)
            {
                text += " firstCol=\"1\"";
            }

            if (lastRow != false)
            {
                text += " lastRow=\"1\"";
            }

            if (lastColumn != false)
            {
                text += " lastCol=\"1\"";
            }

            if (bandedRows != false)
            {
                text += " bandRow=\"1\"";
            }

            if (bandedColumns != false)
            {
                text += " bandCol=\"1\"";
            }

            // The opening tag always ends in a space, so even an object with nothing set puts one
            // space between the tags.
            string propertiesText = "<a:tblPr" + text + "> ";

            // Fills go out in the order NoFill, SolidFill, GradientFill, PictureFill, PatternFill,
            // GroupFill, whatever order they were parsed in.
            if (noFill != null)
            {
                propertiesText += noFill.ToString();
            }

            if (solidFill != null)
            {
                propertiesText += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                propertiesText += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                propertiesText += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                propertiesText += patternFill.ToString();
            }

            if (groupFill != null)
            {
                propertiesText += groupFill.ToString();
            }

            // styleID is written, after passing through CommonMethods.EncodeString, only when
            // Style is null.
            if (style != null)
            {
                propertiesText += style.ToString();
            }
            else
            {
                if (styleID != null)
                {
                    propertiesText = propertiesText + "<a:tableStyleId>" + CommonMethods.EncodeString(styleID) + "</a:tableStyleId>";

                }
            }

            // The stored inner XML goes into a new extLst tag unchanged.
            if (extensionListXml != null)
            {
                propertiesText = propertiesText + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            propertiesText += "</a:tblPr>";

            return propertiesText;
        }

        /// <summary>
        /// Returns true only for one exact string: the opening tag with the a-prefix namespace
        /// declaration, a single space, then the closing tag. Any added attribute, child or spacing
        /// difference gives false.
        /// </summary>
        internal static bool IsEmpty(string text)
        {
            if (text == "<a:tblPr xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"> </a:tblPr>")
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Null leaves extLst out of the output.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Setting Style keeps StyleID out of ToString without clearing it.
        /// </summary>
        public TableStyles.TableStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public string StyleID
        {
            get { return styleID; }
            set { styleID = value; }
        }

        public bool BandedColumns
        {
            get { return bandedColumns; }
            set { bandedColumns = value; }
        }

        public bool BandedRows
        {
            get { return bandedRows; }
            set { bandedRows = value; }
        }

        public bool FirstColumn
        {
            get { return firstColumn; }
            set { firstColumn = value; }
        }

        public bool FirstRow
        {
            get { return firstRow; }
            set { firstRow = value; }
        }

        public bool LastColumn
        {
            get { return lastColumn; }
            set { lastColumn = value; }
        }

        public bool LastRow
        {
            get { return lastRow; }
            set { lastRow = value; }
        }

        public bool RightToLeft
        {
            get { return rightToLeft; }
            set { rightToLeft = value; }
        }
    }
}
