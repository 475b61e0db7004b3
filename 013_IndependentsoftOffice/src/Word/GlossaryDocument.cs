/*
 * Holds a Word glossary part: its document-part entries, an optional background and the
 * `mc:Ignorable` value, alongside style, numbering, font, settings, comment, note, header and
 * footer data. The internal constructor parses the part's XML bytes by streaming through them
 * once, handing each `docPartEntry` and the background to their own readers. `Clone` builds a deep
 * copy of every part it holds. `ToString` writes back only the root element, the background and
 * the entries, so the other parts travel with the object but are not emitted by this class. Most
 * collection properties return the live lists of the owning part objects, so callers edit the
 * document through them.
 */
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.Styles;
using Independentsoft.Office.Word.Fonts;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.HeaderFooter;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Office.Word
{
    public class GlossaryDocument
    {
        /// <summary>
        /// Null until a background element is read or assigned; `ToString` and `Clone` skip it
        /// while null.
        /// </summary>
        private Background background;
        /// <summary>
        /// Raw `mc:Ignorable` attribute value from the root; null means the attribute and the `mc`
        /// prefix declaration are left out on output.
        /// </summary>
        private string ignorable;
        /// <summary>
        /// Exposed unchanged through `Entries`, so adding to that list is how entries are added for
        /// output.
        /// </summary>
        private IList<GlossaryDocumentEntry> entry = new List<GlossaryDocumentEntry>();
        private StyleDefinitions styleDefinitions;
        private NumberingDefinitions numberingDefinitions;
        /// <summary>
        /// These part objects are created up front so the list properties below can dereference
        /// them without null checks; only `Clone` replaces them.
        /// </summary>
        internal DocumentComments comments = new DocumentComments();
        internal FontTable fonts = new FontTable();
        internal Settings settings = new Settings();
        internal WebSettings webSettings = new WebSettings();
        internal DocumentFootnotes documentFootnotes = new DocumentFootnotes();
        internal DocumentEndnotes documentEndnotes = new DocumentEndnotes();
        /// <summary>
        /// Header and footer parts keyed by string; `Clone` rebuilds both tables with cloned
        /// values.
        /// </summary>
        internal IDictionary<string, Footer> footerPartTable = new Dictionary<string, Footer>();
        internal IDictionary<string, Header> headerPartTable = new Dictionary<string, Header>();

        public GlossaryDocument()
        {
            
        }

        /// <summary>
        /// Parsing constructor; the relationship is passed into the internal reader together with
        /// the part bytes.
        /// </summary>
        internal GlossaryDocument(byte[] b, Relationship p)
        {
            Load(b, p);
        }

        private void Load(byte[] b, Relationship p)
        {
            using (MemoryStream m = new MemoryStream(b))
            {
                // The stream is disposed when the using block ends, so the reader must not be kept
                // past `Load`.
                InternalXmlReader reader = new InternalXmlReader(m, p);

                // `IsStartElement` moves past the XML declaration to the root, so `Ignorable` is
                // taken only when the root really is `w:glossaryDocument`; otherwise it stays null
                // and parsing still goes on.
                if (reader.XmlReader.IsStartElement() && string.Equals(reader.XmlReader.LocalName, "glossaryDocument", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal))
                {
                    ignorable = reader.XmlReader.GetAttribute("Ignorable", Namespace.MC);                        
                }

                // Walks the whole part; only docParts and background are read here, other
                // elements are skipped.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && string.Equals(reader.XmlReader.LocalName, "docParts", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal))
                    {
                        // Scans until the closing or empty docParts, handing each
                        // docPartEntry to its own reader, which leaves the cursor on that entry's
                        // end.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && string.Equals(reader.XmlReader.LocalName, "docPartEntry", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal))
                            {
                                GlossaryDocumentEntry item = new GlossaryDocumentEntry(reader);
                                // Goes through the `Entries` property, which returns the same list
                                // as the `entry` field.
                                Entries.Add(item);
                            }

                            // The empty-element test stops the scan when docParts has no children,
                            // since no end tag would follow.
                            if (string.Equals(reader.XmlReader.LocalName, "docParts", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && string.Equals(reader.XmlReader.LocalName, "background", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal))
                    {
                        // A second background element would replace the first, so only the last
                        // one read is kept.
                        background = new Background(reader);
                    }
                }
            }
        }


        /// <summary>
        /// Deep copy. Entries, header and footer values and each part object are cloned rather than
        /// shared. Style and numbering definitions are copied here although `ToString` never writes
        /// them.
        /// </summary>
        public GlossaryDocument Clone()
        {
            GlossaryDocument copy = new GlossaryDocument();

            // Strings are immutable, so the ignorable value can be shared as it is.
            if (ignorable != null)
            {
                copy.ignorable = ignorable;
            }

            if (background != null)
            {
                copy.background = background.Clone();
            }

            foreach (GlossaryDocumentEntry i in entry)
            {
                copy.entry.Add(i.Clone());
            }

            if (comments != null)
            {
                copy.comments = comments.Clone();
            }

            if (documentEndnotes != null)
            {
                copy.documentEndnotes = documentEndnotes.Clone();
            }

            if (documentFootnotes != null)
            {
                copy.documentFootnotes = documentFootnotes.Clone();
            }

            if (fonts != null)
            {
                copy.fonts = fonts.Clone();
            }

            if (footerPartTable != null)
            {
                // The table is rebuilt rather than reused so that edits to the copy's footers do
                // not reach this document. Keys are strings and can be shared.
                copy.footerPartTable = new Dictionary<string, Footer>();
                
                foreach(string s in footerPartTable.Keys)
                {
                    Footer footer = footerPartTable[s];

                    // Null footer values are dropped, so the copy may hold fewer keys than the
                    // source.
                    if (footer != null)
                    {
                        string key = s;
                        copy.footerPartTable.Add(key, footer.Clone());
                    }
                }
            }

            if (headerPartTable != null)
            {
                copy.headerPartTable = new Dictionary<string, Header>();

                foreach (string s in headerPartTable.Keys)
                {
                    Header header = headerPartTable[s];

                    // Null header values are dropped in the same way as for footers.
                    if (header != null)
                    {
                        string key = s;
                        copy.headerPartTable.Add(key, header.Clone());
                    }
                }
            }

            if (numberingDefinitions != null)
            {
                copy.numberingDefinitions = numberingDefinitions.Clone();
            }

            if (settings != null)
            {
                copy.settings = settings.Clone();
            }

            if (styleDefinitions != null)
            {
                copy.styleDefinitions = styleDefinitions.Clone();
            }

            if (webSettings != null)
            {
                copy.webSettings = webSettings.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Builds the part XML by string concatenation. The order is root attributes, then
        /// background, then `docParts`; styles, numbering, fonts, settings, comments, notes,
        /// headers and footers are not written here.
        /// </summary>
        public override string ToString()
        {
            string xml = "<w:glossaryDocument";

            // The w prefix is always declared here, since entries and background write w-prefixed
            // elements; so are the prefixes that entry content writes (math, relationships,
            // drawings, VML), as the document and notes parts declare them.
            xml += " xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"";
            xml += " xmlns:wpc=\"" + Namespace.Wpc + "\" xmlns:o=\"" + Namespace.O + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:m=\"" + Namespace.M + "\" xmlns:v=\"" + Namespace.V + "\" xmlns:wp14=\"" + Namespace.WP14 + "\" xmlns:wp=\"" + Namespace.WP + "\" xmlns:w10=\"" + Namespace.W10 + "\" xmlns:w14=\"" + Namespace.W14 + "\" xmlns:w15=\"" + Namespace.W15 + "\" xmlns:wpg=\"" + Namespace.Wpg + "\" xmlns:wpi=\"" + Namespace.Wpi + "\" xmlns:wne=\"" + Namespace.Wne + "\" xmlns:wps=\"" + Namespace.Wps + "\"";

            if (ignorable != null)
            {
                // The stored value goes through the `Util` helpers before it is placed inside the
                // quoted attribute, and `mc` is declared only alongside it.
                xml = xml + " xmlns:mc=\"" + Namespace.MC + "\" mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + "\"";
            }

            xml = xml + ">";

            if (background != null)
            {
                xml += background.ToString();
            }

            //<w:docParts>
            xml += "<w:docParts>";

            // Entries are written in list order, each producing its own `w:docPartEntry` element.
            // With zero entries an empty `docParts` pair is still written.
            for (int i = 0; i < entry.Count; i++)
            {
                xml += entry[i].ToString();
            }

            //</w:docParts>
            xml += "</w:docParts>";

            //</w:glossaryDocument>
            xml += "</w:glossaryDocument>";

            return xml;
        }

        public string Ignorable
        {
            get
            {
                return ignorable;
            }
            set
            {
                ignorable = value;
            }
        }

        /// <summary>
        /// Has no setter; callers change the returned list in place.
        /// </summary>
        public IList<GlossaryDocumentEntry> Entries
        {
            get
            {
                return entry;
            }
        }

        public Background Background
        {
            get
            {
                return background;
            }
            set
            {
                background = value;
            }
        }

        public StyleDefinitions StyleDefinitions
        {
            get
            {
                return styleDefinitions;
            }
            set
            {
                styleDefinitions = value;
            }
        }

        public NumberingDefinitions NumberingDefinitions
        {
            get
            {
                return numberingDefinitions;
            }
            set
            {
                numberingDefinitions = value;
            }
        }

        /// <summary>
        /// Returns the font table's own list, so changes to it act on that table.
        /// </summary>
        public IList<Font> Fonts
        {
            get
            {
                return fonts.Fonts;
            }
        }

        /// <summary>
        /// Read-only. The instance is created with the document, and only `Clone` gives the copy
        /// its own.
        /// </summary>
        public Settings Settings
        {
            get
            {
                return settings;
            }            
        }

        public WebSettings WebSettings
        {
            get
            {
                return webSettings;
            }
        }

        /// <summary>
        /// Comments, footnotes and endnotes return the lists held by their part objects, so they
        /// are live views, not copies.
        /// </summary>
        public IList<Comment> Comments
        {
            get
            {
                return comments.Comments;
            }
        }

        public IList<Footnote> Footnotes
        {
            get
            {
                return documentFootnotes.Footnotes;
            }
        }

        public IList<Endnote> Endnotes
        {
            get
            {
                return documentEndnotes.Endnotes;
            }
        }
    }
}
