/*
 * Reads and writes a cellSmartTag XML element: the attributes deleted, type and xmlBased, plus a
 * list of cellSmartTagPr children, each handled by CellSmartTagProperty. Parsing expects the
 * reader on the element's start tag. It leaves the reader on the matching end tag, or on the
 * element itself when that element is empty, so the caller's own loop can continue from there.
 * ToString produces the same element again, and Clone copies every child property.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    public class CellSmartTag
    {
        private bool isDeleted;
        private bool isXmlBased;
        /// <summary>
        /// -1 means there was no type attribute, and ToString then leaves type out.
        /// </summary>
        private int smartTagTypeIndex = -1;
        private IList<CellSmartTagProperty> properties = new List<CellSmartTagProperty>();
       
        public CellSmartTag()
        {

        }

        internal CellSmartTag(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "cellSmartTag";

            string deletedAttribute = reader.XmlReader.GetAttribute("deleted");
            string typeAttribute = reader.XmlReader.GetAttribute("type");
            string xmlBasedAttribute = reader.XmlReader.GetAttribute("xmlBased");

            // Missing or empty attributes keep the defaults, false and -1; a type that is not an
            // integer makes Int32.Parse throw.
            if (deletedAttribute != null && deletedAttribute.Length > 0)
            {
                isDeleted = SpreadsheetEnumUtil.ParseBoolean(deletedAttribute);
            }

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                smartTagTypeIndex = Int32.Parse(typeAttribute);
            }

            if (xmlBasedAttribute != null && xmlBasedAttribute.Length > 0)
            {
                isXmlBased = SpreadsheetEnumUtil.ParseBoolean(xmlBasedAttribute);
            }

            while(true)
            {
                // The child parser moves the reader to the end of that cellSmartTagPr, whose name
                // fails the end test below, so Read then steps past it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellSmartTagPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    CellSmartTagProperty cellSmartTagProperty = new CellSmartTagProperty(reader);
                    properties.Add(cellSmartTagProperty);
                }

                // An empty cellSmartTag matches on the first pass, before any Read, so nothing
                // after it is consumed.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public CellSmartTag Clone()
        {
            CellSmartTag cloned = new CellSmartTag();
            cloned.isDeleted = isDeleted;
            cloned.smartTagTypeIndex = smartTagTypeIndex;
            cloned.isXmlBased = isXmlBased;

           foreach(CellSmartTagProperty property in this.properties)
            {
                cloned.properties.Add(property.Clone());
            }

            return cloned;
        }

        public override string ToString()
        {
            string insert = "";

            if (smartTagTypeIndex > -1)
            {
                insert = insert + " type=\"" + smartTagTypeIndex.ToString() + "\"";
            }

            if (isDeleted)
            {
                insert += " deleted=\"1\"";
            }

            if (isXmlBased)
            {
                insert += " xmlBased=\"1\"";
            }

            // Always writes an opening and a closing tag, even with no properties; only
            // non-default attributes are written, in the order type, deleted, xmlBased.
            string xml = "<cellSmartTag" + insert + ">";

            for (int i = 0; i < properties.Count; i++)
            {
                xml += properties[i].ToString();
            }

            xml += "</cellSmartTag>";

            return xml;
        }

        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        public int SmartTagTypeIndex
        {
            get { return smartTagTypeIndex; }
            set { smartTagTypeIndex = value; }
        }

        public bool IsXmlBased
        {
            get { return isXmlBased; }
            set { isXmlBased = value; }
        }
    }
}
