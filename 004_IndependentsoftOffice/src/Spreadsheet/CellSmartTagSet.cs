/*
 * Holds the r attribute text and the cellSmartTag children of a cellSmartTags element, with each
 * child parsed by CellSmartTag from the same shared reader. The reference is kept as written and
 * is not turned into a CellReference. ToString writes the element back, and Clone copies every
 * tag.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    public class CellSmartTagSet
    {
        private string reference;
        private IList<CellSmartTag> cellSmartTags = new List<CellSmartTag>();

        public CellSmartTagSet()
        {

        }

        internal CellSmartTagSet(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "cellSmartTags";

            reference = reader.XmlReader.GetAttribute("r");

            while (true)
            {
                // The reader must still be on the child's start tag here, since CellSmartTag reads
                // its attributes from the current node. It returns on that child's end tag, which
                // the end test below ignores.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellSmartTag" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    CellSmartTag cellSmartTag = new CellSmartTag(reader);
                    cellSmartTags.Add(cellSmartTag);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public CellSmartTagSet Clone()
        {
            CellSmartTagSet cloned = new CellSmartTagSet();
            cloned.reference = reference;

           foreach(CellSmartTag cellSmartTag in this.cellSmartTags)
            {
                cloned.cellSmartTags.Add(cellSmartTag.Clone());
            }

            return cloned;
        }

        public override string ToString()
        {
            string insert = "";

            // A null reference leaves r out; otherwise the text is escaped before it is quoted.
            if (reference != null)
            {
                insert = insert + " r=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            string xml = "<cellSmartTags" + insert + ">";

            for (int i = 0; i < cellSmartTags.Count; i++)
            {
                xml += cellSmartTags[i].ToString();
            }

            xml += "</cellSmartTags>";

            return xml;
        }

        /// <summary>
        /// Returns the live list, so callers add or remove tags through it; there is no setter.
        /// </summary>
        public IList<CellSmartTag> CellSmartTags
        {
            get { return cellSmartTags; }

        }

        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }
    }
}
