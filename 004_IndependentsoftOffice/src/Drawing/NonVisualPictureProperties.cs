/*
 * Holds the cNvPr properties of a picture: id, name, description, hidden flag, optional click and
 * hover hyperlinks, and an optional extension list. Parse reads the attributes, then builds the
 * hyperlinks and extension list from DrawingML child start tags until cNvPr in the picture
 * namespace closes. ToString writes pic:cNvPr and self-closes when there is no child. Otherwise it
 * writes the children in a fixed order: click hyperlink, hover hyperlink, extension list. Clone
 * copies the values and clones each present child.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class NonVisualPictureProperties
    {
        private string id;
        private string name;
        private string description;
        private ExtensionList extensionList;
        /// <summary>
        /// False by default; set true only when the hidden attribute parses as true.
        /// </summary>
        private bool isHidden;
        /// <summary>
        /// Null until a hlinkClick child is parsed or the property is set, and null means the child
        /// is omitted on output.
        /// </summary>
        private ClickHyperlink clickHyperlink;
        private HoverHyperlink hoverHyperlink;

        internal NonVisualPictureProperties()
        {
        }

        internal NonVisualPictureProperties(InternalXmlReader reader)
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

            // An absent or empty hidden attribute leaves isHidden false.
            if (hiddenAttribute != null && hiddenAttribute.Length > 0)
            {
                this.isHidden = DrawingEnumUtil.ParseBoolean(hiddenAttribute);
            }

            // Each child parser receives the reader positioned on its own start tag. If a later
            // element of the same kind appears, it replaces the earlier object.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.clickHyperlink = new ClickHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "hlinkHover" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.hoverHyperlink = new HoverHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new ExtensionList(reader);
                }

                // Children are matched in the DrawingML namespace, but the end of this element is
                // matched in the picture namespace. Only a cNvPr end tag, or a self-closing cNvPr,
                // in that namespace stops the loop.
                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal NonVisualPictureProperties Clone()
        {
            NonVisualPictureProperties nonVisualPictureProperties = new NonVisualPictureProperties();
            nonVisualPictureProperties.description = this.description;
            nonVisualPictureProperties.id = this.id;
            nonVisualPictureProperties.isHidden = this.isHidden;
            nonVisualPictureProperties.name = this.name;

            // Each hyperlink and the extension list are cloned rather than shared. A null child
            // stays null in the copy.
            if (clickHyperlink != null)
            {
                nonVisualPictureProperties.clickHyperlink = this.clickHyperlink.Clone();
            }

            if (hoverHyperlink != null)
            {
                nonVisualPictureProperties.hoverHyperlink = this.hoverHyperlink.Clone();
            }

            if (this.extensionList != null)
            {
                nonVisualPictureProperties.extensionList = this.extensionList.Clone();
            }

            return nonVisualPictureProperties;
        }

        public override string ToString()
        {
            string attributes = "";

            // id and name are always present in the output. A null id is written as "1" and a null
            // name as an empty string.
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

            // Example: with only a hover hyperlink set, the output is <pic:cNvPr id="1" name="">
            // followed by the hover hyperlink's text and </pic:cNvPr>. With no children the tag
            // self-closes.
            if (clickHyperlink != null || hoverHyperlink != null || extensionList != null)
            {
                returnValue = "<pic:cNvPr" + attributes + ">";

                if (clickHyperlink != null)
                {
                    returnValue += clickHyperlink.ToString();
                }

                if (hoverHyperlink != null)
                {
                    returnValue += hoverHyperlink.ToString();
                }

                if (extensionList != null)
                {
                    // The extension list is written under the a: prefix inside a pic: element, so
                    // the call also passes a declaration binding a to the DrawingML namespace.
                    returnValue += extensionList.ToXml("a:extLst", " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"");
                }

                returnValue += "</pic:cNvPr>";
            }
            else
            {
                returnValue = "<pic:cNvPr" + attributes + "/>";
            }

            return returnValue;
        }

        /// <summary>
        /// Compares against the exact text &lt;pic:cNvPr/&gt;. Any attribute, whitespace or child
        /// makes it false, and so does null.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<pic:cNvPr/>")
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

        internal ClickHyperlink ClickHyperlink
        {
            get
            {
                return clickHyperlink;
            }
            set
            {
                clickHyperlink = value;
            }
        }

        internal HoverHyperlink HoverHyperlink
        {
            get
            {
                return hoverHyperlink;
            }
            set
            {
                hoverHyperlink = value;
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
