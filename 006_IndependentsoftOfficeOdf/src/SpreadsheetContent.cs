/*
 * Loads and saves the content XML part of a spreadsheet document. Parse reads the whole byte
 * buffer and picks up the root's mimetype and GRDDL transformation attributes. It then hands the
 * body, automatic styles, scripts and font declarations to their own classes, each taking the
 * shared reader at the matching start element. ToString writes the part back as one string with a
 * fixed set of namespace declarations and office:version 1.2, followed by scripts, fonts,
 * automatic styles and body in that order. Clone makes a deep copy of every part.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text;
using Independentsoft.Office.Odf.Styles;
using System.IO;

namespace Independentsoft.Office.Odf
{
    internal class SpreadsheetContent
    {
        /// <summary>
        /// Value of the root grddl:transformation attribute; null when absent, in which case
        /// ToString omits the attribute.
        /// </summary>
        private string grddlTransformation;

        /// <summary>
        /// Initialised to empty objects so an instance built without parsing can still be
        /// serialized; Parse replaces each one it finds in the input.
        /// </summary>
        private SpreadsheetBody body = new SpreadsheetBody();
        private AutomaticStyles automaticStyles = new AutomaticStyles();

        private IList<Font> fonts = new List<Font>();

        private OfficeScripts officeScripts = new OfficeScripts();

        internal SpreadsheetContent()
        {
        }

        /// <summary>
        /// mainDocument receives the mimetype read from the root, when there is one.
        /// </summary>
        internal SpreadsheetContent(byte[] buffer, Document mainDocument)
        {
            Parse(buffer, mainDocument);
        }

        internal void Parse(byte[] buffer, Document mainDocument)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                // The two attribute reads below run before the loop's first Read, on the node the
                // reader starts at.
                InternalXmlReader reader = new InternalXmlReader(stream);
                reader.MainDocument = mainDocument;

                string mimeType = reader.XmlReader.GetAttribute("mimetype", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                this.grddlTransformation = reader.XmlReader.GetAttribute("transformation", "http://www.w3.org/2003/g/data-view#");

                // A missing mimetype leaves the document's existing value untouched.
                if (mimeType != null)
                {
                    mainDocument.mimeType = mimeType;
                }

                // Read returns false at the end of input, which ends the loop; each handled
                // element's constructor continues reading from its start tag.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        body = new SpreadsheetBody(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "automatic-styles" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        automaticStyles = new AutomaticStyles(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scripts" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        this.officeScripts = new OfficeScripts(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font-face-decls" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                    {
                        // Collects font-face children until the container's end tag, or its own
                        // start tag when it is written as an empty element.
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
        /// Every part is cloned, including the whole body; the transformation string is shared
        /// because strings are immutable.
        /// </summary>
        internal SpreadsheetContent Clone()
        {
            SpreadsheetContent copy = new SpreadsheetContent();

            copy.automaticStyles = this.automaticStyles.Clone();
            copy.body = this.body.Clone();

            foreach (Font font in this.fonts)
            {
                copy.fonts.Add(font.Clone());
            }

            copy.officeScripts = this.officeScripts.Clone();
            copy.grddlTransformation = this.grddlTransformation;

            return copy;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(16384);

            builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            // The transformation value is escaped with Util.EncodeEscapeCharacters before it is
            // placed in the attribute.
            builder.Append("<office:document-content " + "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " + "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" " + "xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" " + "xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" " + "xmlns:xlink=\"http://www.w3.org/1999/xlink\" " + "xmlns:number=\"urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0\" " + "xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" " + "xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" " + "xmlns:form=\"urn:oasis:names:tc:opendocument:xmlns:form:1.0\" " + "xmlns:xforms=\"http://www.w3.org/2002/xforms\" " + "xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" " + "xmlns:dc=\"http://purl.org/dc/elements/1.1/\" " + "xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" " + "xmlns:script=\"urn:oasis:names:tc:opendocument:xmlns:script:1.0\" " + "xmlns:ooo=\"http://openoffice.org/2004/office\" " + "xmlns:ooow=\"http://openoffice.org/2004/writer\" " + "xmlns:oooc=\"http://openoffice.org/2004/calc\" " + "xmlns:dom=\"http://www.w3.org/2001/xml-events\" " + "xmlns:of=\"urn:oasis:names:tc:opendocument:xmlns:of:1.2\" " + "xmlns:dr3d=\"urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0\" " + "xmlns:chart=\"urn:oasis:names:tc:opendocument:xmlns:chart:1.0\" " + "xmlns:loext=\"urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0\" " + "xmlns:drawooo=\"http://openoffice.org/2010/draw\" " + "xmlns:officeooo=\"http://openoffice.org/2009/office\" " + "xmlns:css3t=\"http://www.w3.org/TR/css3-text/\" " + "xmlns:grddl=\"http://www.w3.org/2003/g/data-view#\" " + "xmlns:calcext=\"urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0\" " + "xmlns:tableooo=\"http://openoffice.org/2009/table\" " + "xmlns:field=\"urn:openoffice:names:experimental:ooo-ms-interop:xmlns:field:1.0\" " + (grddlTransformation != null ? "grddl:transformation=\"" + Util.EncodeEscapeCharacters(grddlTransformation) + "\" " : "") + "office:version=\"1.2\">");

            // Scripts are written when they were present in the source or when listeners or
            // scripts were added.
            if (officeScripts.IsPresent || officeScripts.EventListeners.Count > 0 || officeScripts.Scripts.Count > 0)
            {
                builder.Append(officeScripts.ToString());
            }

            // Fonts have no present flag, so an empty font-face-decls element in the source is not
            // written back.
            if (fonts.Count > 0)
            {
                builder.Append("<office:font-face-decls>");

                for (int i = 0; i < fonts.Count; i++)
                {
                    builder.Append(fonts[i].ToString());
                }

                builder.Append("</office:font-face-decls>");
            }

            if (automaticStyles != null)
            {
                builder.Append(automaticStyles.ToString());
            }

            if (body != null)
            {
                // The body comes last, and its ToString may assign names to unnamed sheets.
                builder.Append(body.ToString());
            }

            builder.Append("</office:document-content>");

            return builder.ToString();
        }

        /// <summary>
        /// These properties return the live objects, so changes made through them show up in the
        /// next ToString and Clone.
        /// </summary>
        internal SpreadsheetBody Body
        {
            get
            {
                return body;
            }
        }

        internal AutomaticStyles AutomaticStyles
        {
            get
            {
                return automaticStyles;
            }
        }

        internal IList<Font> Fonts
        {
            get
            {
                return fonts;
            }
        }

        internal OfficeScripts OfficeScripts
        {
            get
            {
                return officeScripts;
            }
        }
    }
}
