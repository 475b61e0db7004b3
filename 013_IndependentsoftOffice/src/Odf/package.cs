using System;
using System.IO;		
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Holds the parts read from a document's content stream: the body, automatic styles, font
	/// declarations and scripts. Every field starts as an empty instance, so a stream lacking any
	/// of these elements still leaves non-null parts.
	/// </summary>
	internal class Package
    {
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
        /// Scans the whole stream once and hands each recognised top-level element to its own
        /// parser, which reads up to that element's end before the scan resumes. Elements with
        /// other names are skipped.
        /// </summary>
        internal void Init(byte[] bytes, Document document)
		{
			using(MemoryStream stream = new MemoryStream(bytes))
			{	
				XmlTextReader reader = new XmlTextReader(stream);
				reader.Document = document;

				// This is read before the first Read call, while the reader is still on its
				// initial node, so the version is taken only if that node carries the attribute. A
				// missing attribute leaves the document's version unchanged.
				string version = reader.Reader.GetAttribute("office:version", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

				if(version != null)
				{
					document.Version = version;
				}

                while(reader.Reader.Read())
                {
					if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "document-content" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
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
                        // The font-face declarations have no parser of their own, so this loop
                        // collects every font-face inside them and stops at the closing tag. The
                        // check for an empty element also ends the loop for a self-closing
                        // declaration block that has no fonts.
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
        /// Deep copy: the styles, the body, each font and the scripts are all cloned, so editing
        /// the copy never changes this package.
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
            System.Text.StringBuilder builder = new System.Text.StringBuilder(16384);

			builder.Append("<Package>");

			// The scripts block is printed only if it holds something, meaning the accessibility
			// flag, a listener or a script; an empty scripts object adds no markup.
			if(scripts.EnableAccessibilityCheck || scripts.EventListeners.Count > 0 || scripts.Scripts.Count > 0)
			{
				builder.Append(scripts.ToString());
			}
			
			// The Fonts wrapper is left out when there are no fonts, rather than printed empty.
			if(fonts.Count > 0)
			{
				builder.Append("<Fonts>");

                for (int i = 0; i < fonts.Count; i++)
                {
                    builder.Append(fonts[i].ToString());
                }

				builder.Append("</Fonts>");
			}
			
			if(automaticStyles != null)
			{
				builder.Append(automaticStyles.ToString());
			}

			if(textDocumentBody != null)
			{
				builder.Append(textDocumentBody.ToString());
			}
			
			builder.Append("</Package>");

			return builder.ToString();
        }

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
