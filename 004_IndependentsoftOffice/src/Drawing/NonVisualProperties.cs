/*
 * Stores the cNvPr attributes id, name, descr and hidden, plus an optional extension list, for a
 * DrawingML object. The reader constructor fills these from the current element and consumes nodes
 * up to its end. ToString emits an a:cNvPr element with defaults for a missing id or name. Clone
 * returns an independent copy with its own extension list.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class NonVisualProperties
    {
        private string id;
        private string name;
        private string description;
        private ExtensionList extensionList;
        /// <summary>
        /// Defaults to false. Only an explicit hidden value that parses as true changes it.
        /// </summary>
        private bool isHidden;

        internal NonVisualProperties()
        {
        }

        internal NonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "cNvPr";

            this.id = reader.XmlReader.GetAttribute("id");
            this.name = reader.XmlReader.GetAttribute("name");
            this.description = reader.XmlReader.GetAttribute("descr");

            string hiddenAttribute = reader.XmlReader.GetAttribute("hidden");

            // An empty hidden attribute is treated like an absent one.
            if (hiddenAttribute != null && hiddenAttribute.Length > 0)
            {
                this.isHidden = DrawingEnumUtil.ParseBoolean(hiddenAttribute);
            }

            // Steps node by node through the element's content and builds an ExtensionList from
            // any DrawingML extLst start tag. It stops on the closing or self-closing a:cNvPr,
            // leaving the reader on that node for the caller.
            while (true)
            {
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal NonVisualProperties Clone()
        {
            NonVisualProperties nonVisualProperties = new NonVisualProperties();
            nonVisualProperties.description = this.description;
            nonVisualProperties.id = this.id;
            nonVisualProperties.isHidden = this.isHidden;
            nonVisualProperties.name = this.name;

            // The extension list is copied through its own Clone, so the copy has a separate
            // instance. A null list stays null.
            if (this.extensionList != null)
            {
                nonVisualProperties.extensionList = this.extensionList.Clone();
            }

            return nonVisualProperties;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: with id "4", name null and isHidden true, the attributes become id="4"
            // name="" hidden="1". descr appears only when description is not null.
            attributes += " id=\"" + Util.EncodeEscapeCharacters(id != null ? id : "1") + "\"";
            attributes += " name=\"" + Util.EncodeEscapeCharacters(name != null ? name : "") + "\"";

            if (description != null)
            {
                attributes += " descr=\"" + Util.EncodeEscapeCharacters(description) + "\"";
            }

            if (isHidden)
            {
                attributes += " hidden=\"1\"";
            }

            string returnValue;

            // The extension list is serialized as a:extLst inside an opening and closing a:cNvPr.
            // Without it, a single self-closing tag is returned.
            if (extensionList != null)
            {
                returnValue = "<a:cNvPr" + attributes + ">" + extensionList.ToXml("a:extLst") + "</a:cNvPr>";
            }
            else
            {
                returnValue = "<a:cNvPr" + attributes + "/>";
            }

            return returnValue;
        }

        /// <summary>
        /// Matches only the literal string &lt;a:cNvPr/&gt;. A tag carrying any attribute is not
        /// treated as empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:cNvPr/>")
            {
                return true;
            }

            return false;
        }

        internal ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        internal string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        internal string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        internal string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        internal bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                isHidden = value;
            }
        }
    }
}
