/*
 * Describes one webPublishObject entry, parsed from that element's attributes and written back as
 * a single empty element. It follows the same scheme as WebPublishingItem but has no source
 * reference or source type. -1, null and false mark unset values, and only set values are
 * serialized.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class WebPublishingObject
    {
        private bool autoRepublish;
        private string destinationFile;
        private string divID;
        private string sourceObject;
        private string title;
        /// <summary>
        /// -1 marks an unset id; any value of 0 or more is written.
        /// </summary>
        private int id = -1;

        public WebPublishingObject()
        {
        }

        internal WebPublishingObject(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "webPublishObject";

            // All attributes are read while the reader still sits on the element, before the loop
            // moves it.
            string tmpAutoRepublish = reader.XmlReader.GetAttribute("autoRepublish");
            string tmpDestinationFile = reader.XmlReader.GetAttribute("destinationFile");
            string tmpDivID = reader.XmlReader.GetAttribute("divId");
            string tmpID = reader.XmlReader.GetAttribute("id");
            string tmpSourceObject = reader.XmlReader.GetAttribute("sourceObject");
            string tmpTitle = reader.XmlReader.GetAttribute("title");

            if (tmpAutoRepublish != null && tmpAutoRepublish.Length > 0)
            {
                autoRepublish = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpAutoRepublish);
            }

            // Null means the attribute was absent; an empty value is stored as "" and written back
            // as an empty attribute.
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
                // Throws FormatException or OverflowException if id is not a valid 32-bit integer.
                id = int.Parse(tmpID);
            }

            if (tmpSourceObject != null)
            {
                sourceObject = tmpSourceObject;
            }

            if (tmpTitle != null)
            {
                title = tmpTitle;
            }

            // Child content is ignored; the loop stops on the closing tag, or immediately for an
            // empty element.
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

        public string Title
        {
            get { return title; }
            set { this.title = value; }
        }

        public Independentsoft.Office.Spreadsheet.WebPublishingObject Clone()
        {
            return new WebPublishingObject()
            {
                autoRepublish = this.autoRepublish,
                destinationFile = this.destinationFile,
                divID = this.divID,
                id = this.id,
                sourceObject = this.sourceObject,
                title = this.title
            };
        }

        public override string ToString()
        {
            string tmpStr = "";

            // The attribute order differs from WebPublishingItem, with autoRepublish first.
            // Example: id 2 and destinationFile "a.htm" give <webPublishObject
            // destinationFile="a.htm" id="2"/>.
            if (autoRepublish)
            {
                tmpStr += " autoRepublish=\"1\"";
            }

            if (destinationFile != null)
            {
                tmpStr += " destinationFile=\"" + Util.EncodeEscapeCharacters(destinationFile) + "\"";
            }

            if (divID != null)
            {
                tmpStr += " divId=\"" + Util.EncodeEscapeCharacters(divID) + "\"";
            }

            if (id > -1)
            {
                tmpStr += " id=\"" + id.ToString() + "\"";
            }

            if (sourceObject != null)
            {
                tmpStr += " sourceObject=\"" + Util.EncodeEscapeCharacters(sourceObject) + "\"";
            }

            if (title != null)
            {
                tmpStr += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            return "<webPublishObject" + tmpStr + "/>";
        }
    }
}
