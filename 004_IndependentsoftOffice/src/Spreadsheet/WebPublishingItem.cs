/*
 * Describes one webPublishItem entry: a source in the workbook, identified by type and reference,
 * that is published to a destination file. Parse reads every attribute off the current element and
 * then moves the reader to the element's end. ToString writes back only the attributes that are
 * set. Unset values are marked by -1 for the id, WebSourceType.None for the source type, null for
 * strings and false for the flag.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class WebPublishingItem
    {
        private bool autoRepublish;
        private string destinationFile;
        private string divID;
        private string sourceObject;
        private string sourceID;
        private string title;
        /// <summary>
        /// -1 means unset; ToString writes id only when it is 0 or more.
        /// </summary>
        private int id = -1;
        private Independentsoft.Office.Spreadsheet.WebSourceType sourceType = Independentsoft.Office.Spreadsheet.WebSourceType.None;

        public WebPublishingItem()
        {
        }

        internal WebPublishingItem(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "webPublishItem";

            // All attributes are read before the loop moves the reader, because GetAttribute reads
            // from the node the reader is on.
            string tmpAutoRepublish = reader.XmlReader.GetAttribute("autoRepublish");
            string tmpDestinationFile = reader.XmlReader.GetAttribute("destinationFile");
            string tmpDivID = reader.XmlReader.GetAttribute("divId");
            string tmpID = reader.XmlReader.GetAttribute("id");
            string tmpSourceObject = reader.XmlReader.GetAttribute("sourceObject");
            // The sourceRef attribute is stored in sourceID.
            string tmpSourceID = reader.XmlReader.GetAttribute("sourceRef");
            string tmpSourceType = reader.XmlReader.GetAttribute("sourceType");
            string tmpTitle = reader.XmlReader.GetAttribute("title");

            if (tmpAutoRepublish != null && tmpAutoRepublish.Length > 0)
            {
                autoRepublish = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpAutoRepublish);
            }

            // An empty attribute is kept as "", unlike sourceRef below, which must be non-empty.
            // An empty string is still written back as an attribute.
            if (tmpDestinationFile != null)
            {
                destinationFile = tmpDestinationFile;
            }

            if (tmpDivID != null)
            {
                divID = tmpDivID;
            }

            if (tmpID != null && tmpID.Length > 0)
            {
                // int.Parse throws FormatException or OverflowException for text that is not a
                // 32-bit integer, such as "x" or "99999999999".
                id = int.Parse(tmpID);
            }

            if (tmpSourceObject != null)
            {
                sourceObject = tmpSourceObject;
            }

            if (tmpSourceID != null && tmpSourceID.Length > 0)
            {
                sourceID = tmpSourceID;
            }

            // A missing or empty sourceType leaves WebSourceType.None, which ToString then omits.
            if (tmpSourceType != null && tmpSourceType.Length > 0)
            {
                sourceType = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseWebSourceType(tmpSourceType);
            }

            if (tmpTitle != null)
            {
                title = tmpTitle;
            }

            // Child nodes are skipped; the loop ends on the closing webPublishItem tag, or at once
            // for an empty element.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public bool AutoRepublish
        {
            get { return autoRepublish; }
            set { this.autoRepublish = value; }
        }

        public string DestinationFile
        {
            get { return destinationFile; }
            set { this.destinationFile = value; }
        }

        public string DivID
        {
            get { return divID; }
            set { this.divID = value; }
        }

        public int ID
        {
            get { return id; }
            set { this.id = value; }
        }

        public string SourceObject
        {
            get { return sourceObject; }
            set { this.sourceObject = value; }
        }

        public string SourceID
        {
            get { return sourceID; }
            set { this.sourceID = value; }
        }

        public Independentsoft.Office.Spreadsheet.WebSourceType SourceType
        {
            get { return sourceType; }
            set { this.sourceType = value; }
        }

        public string Title
        {
            get { return title; }
            set { this.title = value; }
        }

        public Independentsoft.Office.Spreadsheet.WebPublishingItem Clone()
        {
            // Strings are immutable, so sharing them still leaves the copy independent of the
            // original.
            return new WebPublishingItem()
            {
                autoRepublish = this.autoRepublish,
                destinationFile = this.destinationFile,
                divID = this.divID,
                id = this.id,
                sourceObject = this.sourceObject,
                sourceID = this.sourceID,
                sourceType = this.sourceType,
                title = this.title
            };
        }

        public override string ToString()
        {
            string tmpStr = "";

            // Attributes are written in a fixed order, with strings escaped by
            // Util.EncodeEscapeCharacters. Example: id 3, title "Q1" and AutoRepublish true give
            // <webPublishItem id="3" title="Q1" autoRepublish="1"/>.
            if (id > -1)
            {
                tmpStr += " id=\"" + id.ToString() + "\"";
            }

            if (divID != null)
            {
                tmpStr += " divId=\"" + Util.EncodeEscapeCharacters(divID) + "\"";
            }

            if (sourceType != Independentsoft.Office.Spreadsheet.WebSourceType.None)
            {
                tmpStr += " sourceType=\"" + Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseWebSourceType(sourceType) + "\"";
            }

            if (sourceID != null)
            {
                tmpStr += " sourceRef=\"" + Util.EncodeEscapeCharacters(sourceID) + "\"";
            }

            if (sourceObject != null)
            {
                tmpStr += " sourceObject=\"" + Util.EncodeEscapeCharacters(sourceObject) + "\"";
            }

            if (destinationFile != null)
            {
                tmpStr += " destinationFile=\"" + Util.EncodeEscapeCharacters(destinationFile) + "\"";
            }

            if (title != null)
            {
                tmpStr += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            // Only true is written; false is left out because it is the field's default.
            if (autoRepublish)
            {
                tmpStr += " autoRepublish=\"1\"";
            }

            return "<webPublishItem" + tmpStr + "/>";
        }
    }
}
