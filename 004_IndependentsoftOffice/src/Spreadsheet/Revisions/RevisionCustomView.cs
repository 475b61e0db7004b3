/*
 * Holds the guid and action of one rcv element. Parse reads both attributes and skips forward to
 * the end of the element. ToString writes them back as a self-closing rcv tag, leaving out a null
 * guid and an action of RevisionAction.None. Clone copies both fields.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class RevisionCustomView
    {
        private RevisionAction action = RevisionAction.None;
        private string guid;

        public RevisionCustomView()
        {

        }

        internal RevisionCustomView(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "rcv";

            guid = reader.XmlReader.GetAttribute("guid");
            string actionAttval = reader.XmlReader.GetAttribute("action");


            // An empty action attribute is treated like a missing one and leaves action at None.
            if (actionAttval != null && actionAttval.Length > 0)
            {
                action = SpreadsheetEnumUtil.ParseRevisionAction(actionAttval);
            }

            // Stops at once on an empty element; otherwise steps through any content until the rcv
            // end tag in Util.S is current.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RevisionCustomView Clone()
        {
            RevisionCustomView copy = new RevisionCustomView();

            copy.action = this.action;
            copy.guid = this.guid;

            return copy;
        }

        /// <summary>
        /// A default instance produces "&lt;rcv/&gt;".
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (guid != null)
            {
                attributes += " guid=\"" + Util.EncodeEscapeCharacters(guid) + "\"";
            }

            if (action != RevisionAction.None)
            {
                attributes += " action=\"" + SpreadsheetEnumUtil.ParseRevisionAction(action) + "\"";
            }

            return "<rcv" + attributes + "/>";
        }

        public RevisionAction Action
        {
            get { return action; }
            set { action = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
    }
}
