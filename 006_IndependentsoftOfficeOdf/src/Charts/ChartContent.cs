/*
 * Parses and rebuilds content.xml of a chart package: the office:body, the automatic styles, the
 * scripts and the font declarations, plus the grddl transformation attribute. Parse steps through
 * the document once, passing each recognized section to its own parser and collecting font-face
 * elements inline. ToString writes a fixed root element with namespace declarations and
 * office:version 1.2, followed by scripts, fonts, automatic styles and the body in that order.
 * Chart wraps one instance and forwards its properties to it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Independentsoft.Office.Odf.Styles;

//https://docs.oasis-open.org/office/OpenDocument/v1.3/OpenDocument-v1.3-part3-schema.html

namespace Independentsoft.Office.Odf.Charts
{
    internal class ChartContent
    {
        private string grddlTransformation;

        /// <summary>
        /// Fields start as empty objects, so a new chart serializes a body and a style section
        /// without any parsing.
        /// </summary>
        private ChartBody body = new ChartBody();
        private AutomaticStyles automaticStyles = new AutomaticStyles();
        private IList<Font> fonts = new List<Font>();
        private OfficeScripts officeScripts = new OfficeScripts();
            
        internal ChartContent()
        {
        }

        /// <summary>
        /// mainDocument is attached to the reader so the part parsers can reach it, and it also
        /// receives any mime type found in the content.
        /// </summary>
        internal ChartContent(byte[] buffer, Document mainDocument)
        {
            Parse(buffer, mainDocument);
        }
        
        internal void Parse(byte[] buffer, Document mainDocument)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);
                reader.MainDocument = mainDocument;

                // Both attributes are read from the node the reader stands on after construction,
                // before the loop advances; a missing mimetype leaves the document's value as it
                // was.
                string mimeType = reader.XmlReader.GetAttribute("mimetype", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                grddlTransformation = reader.XmlReader.GetAttribute("transformation", "http://www.w3.org/2003/g/data-view#");

                if (mimeType != null)
                {
                    mainDocument.mimeType = mimeType;
                }

                // Sections not matched below are read past and dropped.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        body = new ChartBody(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "automatic-styles" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        automaticStyles = new AutomaticStyles(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scripts" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        officeScripts = new OfficeScripts(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font-face-decls" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        // Collects each style:font-face until the declarations end tag; a
                        // self-closing <office:font-face-decls/> stops on the first pass with no
                        // fonts added.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font-face" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                            {
                                Font font = new Font(reader);
                                fonts.Add(font);
                            }

                            if (reader.XmlReader.LocalName == "font-face-decls" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deep copy; the font entries are cloned one by one into the new, empty list.
        /// </summary>
        internal ChartContent Clone()
        {
            ChartContent content = new ChartContent();

            content.automaticStyles = this.automaticStyles.Clone();
            content.body = this.body.Clone();
            
            foreach (Font autoStyle in this.fonts)
            {
                content.fonts.Add(autoStyle.Clone());
            }

            content.officeScripts = this.officeScripts.Clone();
            content.grddlTransformation = this.grddlTransformation;

            return content;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(16 * 1024);

            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            // grddl:transformation appears only when one was read; the version is always written
            // as 1.2, whatever the source said.
            sb.Append("<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:chart=\"urn:oasis:names:tc:opendocument:xmlns:chart:1.0\" xmlns:loext=\"urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0\" xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:number=\"urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" xmlns:form=\"urn:oasis:names:tc:opendocument:xmlns:form:1.0\" xmlns:xforms=\"http://www.w3.org/2002/xforms\" xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" xmlns:script=\"urn:oasis:names:tc:opendocument:xmlns:script:1.0\" xmlns:ooo=\"http://openoffice.org/2004/office\" xmlns:ooow=\"http://openoffice.org/2004/writer\" xmlns:oooc=\"http://openoffice.org/2004/calc\" xmlns:dom=\"http://www.w3.org/2001/xml-events\" xmlns:of=\"urn:oasis:names:tc:opendocument:xmlns:of:1.2\" xmlns:css3t=\"http://www.w3.org/TR/css3-text/\" xmlns:grddl=\"http://www.w3.org/2003/g/data-view#\" xmlns:chartooo=\"http://openoffice.org/2010/chart\" xmlns:drawooo=\"http://openoffice.org/2010/draw\" " + (grddlTransformation != null ? "grddl:transformation=\"" + Util.EncodeEscapeCharacters(grddlTransformation) + "\" " : "") + "office:version=\"1.2\">");

            // Scripts are written when marked present or when they hold listeners or scripts.
            if (officeScripts.IsPresent|| officeScripts.EventListeners.Count > 0 || officeScripts.Scripts.Count > 0)
            {
                sb.Append(officeScripts.ToString());
            }

            // An empty font list writes no office:font-face-decls element at all.
            if (fonts.Count > 0)
            {
                sb.Append("<office:font-face-decls>");
                for (int i = 0; i < fonts.Count; i++)
                {
                    sb.Append(fonts[i].ToString());
                }
                sb.Append("</office:font-face-decls>");
            }
            
            if (automaticStyles != null)
            {
                sb.Append(automaticStyles.ToString());
            }

            if (body != null)
            {
                sb.Append(body.ToString());
            }

            sb.Append("</office:document-content>");
            
            return sb.ToString();
        }


        internal ChartBody Body
        {
            get { return body; }
        }

        internal AutomaticStyles AutomaticStyles
        {
            get { return automaticStyles; }
        }

        internal IList<Font> Fonts
        {
            get { return fonts; }
        }

        internal OfficeScripts OfficeScripts
        {
            get { return officeScripts; }
        }
    }
}
