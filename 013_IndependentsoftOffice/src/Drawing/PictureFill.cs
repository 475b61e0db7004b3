/*
 * Reads a DrawingML blipFill element from an XmlPart's reader and writes it back as a:blipFill
 * markup. The href, name, id and present attributes become fields, srcRect and tile children are
 * kept verbatim in contentType, and the blip child is split into its attribute markup and its
 * inner XML. ToString reassembles these with the kept children first and the blip last. Clone
 * copies every field, and IsPictureFill recognizes the output of a fill with nothing set.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class PictureFill
    {
        private string binaryData;
        private string contentType;
        private string href;
        private string name;
        private bool present;
        private string id;
        private string blipAttributes;

        internal PictureFill()
        { 
            
        }

        internal PictureFill(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        /// <summary>
        /// Expects the reader on the blipFill start element, where the attributes are read; href,
        /// name and id are assigned even when absent, so they become null.
        /// </summary>
        private void Parse(XmlPart xmlDocument)
        {
            string localName = "blipFill";

            this.href = xmlDocument.XmlReader.GetAttribute("href");
            this.name = xmlDocument.XmlReader.GetAttribute("name");
            this.id = xmlDocument.XmlReader.GetAttribute("id");

            string mode = xmlDocument.XmlReader.GetAttribute("present");

            // An absent or empty present attribute leaves present false.
            if (mode != null && mode.Length > 0)
            {
                this.present = XmlUtil.ParseBoolean(mode);
            }

            // Loop ends on a blipFill in the drawingml namespace, the same one used by the
            // child checks.
            while (xmlDocument.XmlReader.LocalName != localName || xmlDocument.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/drawingml/2006/main" || xmlDocument.XmlReader.NodeType != XmlNodeType.EndElement && !xmlDocument.XmlReader.IsEmptyElement)
            {
                if ((xmlDocument.XmlReader.LocalName == "srcRect" || xmlDocument.XmlReader.LocalName == "tile") && xmlDocument.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlDocument.XmlReader.IsStartElement())
                {
                    // ReadOuterXml returns the whole element and moves past it; appending to a
                    // null field gives just that markup, and several srcRect or tile children are
                    // joined in document order.
                    this.contentType += xmlDocument.XmlReader.ReadOuterXml();
                    continue;
                }

                if (xmlDocument.XmlReader.LocalName == "blip" && xmlDocument.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlDocument.XmlReader.IsStartElement())
                {
                    // Blip attributes are kept as raw markup; a self-closing blip leaves
                    // binaryData empty so the blip element is still written back.
                    string attributesXml = "";

                    while (xmlDocument.XmlReader.MoveToNextAttribute())
                    {
                        // Name includes any namespace prefix, so prefixed attributes keep their
                        // prefix in the rewritten markup.
                        attributesXml = attributesXml + " " + xmlDocument.XmlReader.Name + "=\"" + XmlUtil.Encode(xmlDocument.XmlReader.Value) + "\"";
                    }

                    // After the loop the reader sits on the last attribute, so it must return to
                    // the blip before IsEmptyElement and the reads, which act on the current node.
                    xmlDocument.XmlReader.MoveToElement();
                    this.blipAttributes = attributesXml;

                    if (xmlDocument.XmlReader.IsEmptyElement)
                    {
                        this.binaryData = "";
                        xmlDocument.XmlReader.Skip();
                    }
                    else
                    {
                        this.binaryData = xmlDocument.XmlReader.ReadInnerXml();
                    }
                    continue;
                }

                // Any other node, including unknown children, is passed over one node at a time.
                xmlDocument.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field, including blipAttributes, which has no property and is otherwise set
        /// only by Parse.
        /// </summary>
        internal PictureFill Clone()
        {
            return new PictureFill
            {
                present = this.present,
                binaryData = this.binaryData,
                contentType = this.contentType,
                href = this.href,
                name = this.name,
                id = this.id,
                blipAttributes = this.blipAttributes
            };
        }

        public override string ToString()
        {
            // Attributes come out in the order href, name, id, present, encoded through
            // XmlUtil.Encode, and present is written only when true.
            string attributes = "";

            if (href != null)
            {
                attributes = attributes + " href=\"" + XmlUtil.Encode(href) + "\"";
            }

            if (name != null)
            {
                attributes = attributes + " name=\"" + XmlUtil.Encode(name) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " id=\"" + XmlUtil.Encode(id) + "\"";
            }

            if (present)
            {
                attributes = attributes + " present=\"true\"";
            }

            // Either kept part forces the long form; for example, binaryData "" with empty
            // blipAttributes gives "<a:blipFill><a:blip></a:blip></a:blipFill>".
            if (contentType != null || binaryData != null)
            {
                string xml = "<a:blipFill" + attributes + ">";

                if (contentType != null)
                {
                    // Kept srcRect and tile markup goes before the blip regardless of where it
                    // stood in the source.
                    xml = xml + contentType;
                }

                if (binaryData != null)
                {
                    // If binaryData was set through the property without parsing, blipAttributes
                    // is null and concatenates as nothing, giving a bare <a:blip>.
                    xml = xml + "<a:blip" + blipAttributes + ">" + binaryData + "</a:blip>";
                }

                xml = xml + "</a:blipFill>";

                return xml;
            }

            // With no attributes and neither part set this is "<a:blipFill/>", the only string
            // IsPictureFill accepts.
            return "<a:blipFill" + attributes + "/>";
        }

        internal static bool IsPictureFill(string xml)
        {
            if (xml == "<a:blipFill/>")
            {
                return true;
            }

            return false;
        }

       
        internal string BinaryData
        {
            get { return binaryData; }
            set { binaryData = value; }
        }

        internal string ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        internal string Href
        {
            get { return href; }
            set { href = value; }
        }

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal string Id
        {
            get { return id; }
            set { id = value; }
        }

        internal bool Present
        {
            get { return present; }
            set { present = value; }
        }

    }
}
