/*
 * Holds one reviewed entry of a revision record, a single integer read from the rId attribute, and
 * writes it back as a reviewed element.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class Reviewed
    {
        /// <summary>
        /// -1 means no rId. ToString writes the attribute only for values of 0 or above; for
        /// example, 7 gives &lt;reviewed rId="7"&gt;&lt;/reviewed&gt;.
        /// </summary>
        private int id = -1;

        public Reviewed()
        {
        }

        internal Reviewed(XmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Reads rId, where a non-integer value makes int.Parse throw. It then skips everything up
        /// to the start element's matching closing tag, or stops at once if the element is
        /// self-closing.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string name = reader.LocalName;

            string idStr = reader.GetAttribute("rId");

            if (idStr != null && idStr.Length > 0)
            {
                id = int.Parse(idStr);
            }
            
            while (true)
            {
                if (reader.LocalName == name && reader.NamespaceURI == Namespace.Main && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        public Reviewed Clone()
        {
            Reviewed clone = new Reviewed();
            clone.id = id;
            return clone;
        }

        public override string ToString()
        {
            string str = "";

            if (id > -1)
            {
                str = str + " rId=\"" + id.ToString() + "\"";
            }

            return "<reviewed" + str + "></reviewed>";
        }
    }
}
