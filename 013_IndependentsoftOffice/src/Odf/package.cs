/*
 * Reads and writes the content part of an OpenDocument text package. Init walks the XML once. It
 * hands the body, automatic-styles and scripts elements to their own parsing constructors and
 * collects each font-face found inside font-face-decls. ToString writes the same four pieces back
 * under a fixed document-content root, and Clone builds an independent copy by cloning each piece.
 * The fields start as empty objects, so a Package made without bytes can be printed or cloned
 * straight away, and the properties hand out those same objects for callers to read or change.
 */
using System;
using System.IO;		
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	internal class Package
    {
        /// <summary>
        /// Each part starts as an empty object, so ToString, Clone and the properties work before
        /// or without Init; Init replaces a part only when its element turns up in the XML.
        /// </summary>
        private TextDocumentBody textDocumentBody = new TextDocumentBody();
		private AutomaticStyles automaticStyles = new AutomaticStyles();
		private IList<Font> fonts = new List<Font>();
		private OfficeScripts scripts = new OfficeScripts();
		
		internal Package()
		{
		}

		internal Package(byte[] bytes, Document document)
		{		
			Init(bytes, document);
		}

        /// <summary>
        /// Expects the bytes of a content XML part and the owning document. The document's Version
        /// is set from the office:version attribute only when the reader reports one, so a missing
        /// attribute leaves it untouched. Fonts found here are added to the current list rather
        /// than replacing it.
        /// </summary>
        internal void Init(byte[] bytes, Document document)
		{
			using(MemoryStream stream = new MemoryStream(bytes))
			{	
				InternalXmlReader reader = new InternalXmlReader(stream);
				// The document is attached to the reader before any child parser runs, so the
				// constructors called below receive a reader that already carries it.
				reader.MainDocument = document;

				string version = reader.Reader.GetAttribute("office:version", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

				if(version != null)
				{
					document.Version = version;
				}

                // Single forward pass: the body, automatic-styles and scripts start elements each
                // hand the reader to a constructor that reads that element, and the outer loop
                // resumes from wherever that constructor leaves the reader.
                while(reader.Reader.Read())
                {
					if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "body" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
					{
						textDocumentBody = new TextDocumentBody(reader);
					}
					else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "automatic-styles" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
					{
						automaticStyles = new AutomaticStyles(reader);
					}
					else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "scripts" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
					{
						scripts = new OfficeScripts(reader);
					}
					else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "font-face-decls" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
					{
                        // Walks from the font-face-decls start element, building a Font from every
                        // style:font-face start element it meets, until the closing
                        // font-face-decls tag; a self-closing font-face-decls stops on the first
                        // pass with no fonts added.
                        while (true)
                        {
                            if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "font-face" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                            {
                                Font font = new Font(reader);
                                fonts.Add(font);
                            }

                            if(reader.Reader.LocalName == "font-face-decls" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Reader.Read();
                        }
					}
                }
			}
		}

        /// <summary>
        /// Deep copy: styles, body, scripts and every font are cloned one by one, so edits to the
        /// copy do not reach this package and the reverse.
        /// </summary>
        internal Package Clone()
        {
            Package package = new Package();

			package.automaticStyles = automaticStyles.Clone();
            package.textDocumentBody = textDocumentBody.Clone();

            foreach (Font font in fonts)
            {
                package.fonts.Add(font.Clone());
            }

			package.scripts = scripts.Clone();

            return package;
        }

        public override string ToString()
        {
            // The 16384-character starting capacity only reserves space; the builder grows past it
            // for larger documents.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(16384);

			builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			// The root always declares the same namespace set and office:version 1.2, whatever
			// version Init read into the document.
			builder.Append("<office:document-content " + "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " + "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" " + "xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" " + "xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" " + "xmlns:xlink=\"http://www.w3.org/1999/xlink\" " + "xmlns:number=\"urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0\" " + "xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" " + "xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" " + "xmlns:form=\"urn:oasis:names:tc:opendocument:xmlns:form:1.0\" " + "xmlns:xforms=\"http://www.w3.org/2002/xforms\" " + "xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" " + "xmlns:dc=\"http://purl.org/dc/elements/1.1/\" " + "xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" " + "xmlns:script=\"urn:oasis:names:tc:opendocument:xmlns:script:1.0\" " + "xmlns:ooo=\"http://openoffice.org/2004/office\" " + "xmlns:ooow=\"http://openoffice.org/2004/writer\" " + "xmlns:oooc=\"http://openoffice.org/2004/calc\" " + "xmlns:dom=\"http://www.w3.org/2001/xml-events\" " + "xmlns:of=\"urn:oasis:names:tc:opendocument:xmlns:of:1.2\" " + "xmlns:dr3d=\"urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0\" " + "xmlns:chart=\"urn:oasis:names:tc:opendocument:xmlns:chart:1.0\" " + "xmlns:loext=\"urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0\" " + "xmlns:drawooo=\"http://openoffice.org/2010/draw\" " + "xmlns:officeooo=\"http://openoffice.org/2009/office\" " + "xmlns:css3t=\"http://www.w3.org/TR/css3-text/\" " + "xmlns:grddl=\"http://www.w3.org/2003/g/data-view#\" " + "xmlns:calcext=\"urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0\" " + "xmlns:tableooo=\"http://openoffice.org/2009/table\" " + "xmlns:field=\"urn:openoffice:names:experimental:ooo-ms-interop:xmlns:field:1.0\" " + "office:version=\"1.2\">");

			// The scripts block is printed only if it holds something, meaning the accessibility
			// element read from the part, a listener or a script; an empty scripts object adds no markup.
			if(scripts.IsPresent || scripts.EventListeners.Count > 0 || scripts.Scripts.Count > 0)
			{
				builder.Append(scripts.ToString());
			}
			
			// The font-face-decls wrapper is left out when there are no fonts, rather than printed empty.
			if(fonts.Count > 0)
			{
				builder.Append("<office:font-face-decls>");

                for (int i = 0; i < fonts.Count; i++)
                {
                    builder.Append(fonts[i].ToString());
                }

				builder.Append("</office:font-face-decls>");
			}
			
			// The parts follow in the order scripts, font declarations, automatic styles, body,
			// each written by that object's own ToString.
			if(automaticStyles != null)
			{
				builder.Append(automaticStyles.ToString());
			}

			if(textDocumentBody != null)
			{
				builder.Append(textDocumentBody.ToString());
			}
			
			builder.Append("</office:document-content>");

			return builder.ToString();
        }

        /// <summary>
        /// These properties return the live objects, not copies, so changes made through them, such
        /// as adding to Fonts, show up in later ToString and Clone output.
        /// </summary>
        internal TextDocumentBody TextDocumentBody
        {
            get
            {
                return textDocumentBody;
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

		internal OfficeScripts Scripts
		{
			get
			{
				return scripts;
			}
		}

    }
}
