using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Fonts
{
    /// <summary>
    /// Represents a font table of a Microsoft Word document.  
    /// </summary>
    public class FontTable
    {
        private string ignorable;
        private IList<Font> fonts = new List<Font>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FontTable"/> class.
        /// </summary>
        public FontTable()
        {

        }

        /// <summary>
        /// Builds the table from the raw bytes of the font table part.
        /// </summary>
        internal FontTable(byte[] b, Relationship package)
        {
            Parse(b, package);
        }

        private void Parse(byte[] bytes, Relationship package)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, package);

                // Reads the markup-compatibility Ignorable list from the root so it can be written
                // back on save.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fonts" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    ignorable = reader.XmlReader.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                }

                // Only w:font elements are collected; each Font consumes its own subtree before
                // the loop reads on.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Font font = new Font(reader);
                        fonts.Add(font);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new <see cref="Independentsoft.Office.Word.Fonts.FontTable"/> that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="Independentsoft.Office.Word.Fonts.FontTable"/> that is a copy of this instance.</returns>
        public FontTable Clone()
        {
            // Each font is deep-cloned, so the copy can be edited without affecting this table.
            FontTable fontTable = new FontTable();
            fontTable.ignorable = ignorable;

            foreach (Font item in fonts)
            {
                fontTable.fonts.Add(item.Clone());
            }

            return fontTable;
        }

        /// <summary>
        /// Returns a String that represents the current <see cref="Independentsoft.Office.Word.Fonts.FontTable"/>.
        /// </summary>
        /// <returns>A String that represents the current <see cref="Independentsoft.Office.Word.Fonts.FontTable"/>.</returns>
        public override string ToString()
        {
            // The namespace declarations are fixed; the Ignorable value is filtered before it is
            // written, so only some of its prefixes are kept.
            string tag = StringTable.Get(27692) +
                         "<w:fonts " +
                         "xmlns:s=\"http://schemas.openxmlformats.org/officeDocument/2006/sharedTypes\" " +
                         "xmlns:v=\"urn:schemas-microsoft-com:vml\" " +
                         "xmlns:ve=\"http://schemas.openxmlformats.org/markup-compatibility/2006\" " +
                         "xmlns:o=\"urn:schemas-microsoft-com:office:office\" " +
                         "xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\" " +
                         "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" " +
                         "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" " +
                         "xmlns:w14=\"http://schemas.microsoft.com/office/word/2010/wordml\" " +
                         "xmlns:w10=\"urn:schemas-microsoft-com:office:word\"" +
                         (ignorable != null ? " ve:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + "\"" : "") + ">";

            // Fonts are written in list order, and each one may register embedded font parts while
            // it is serialized.
            for (int i = 0; i < fonts.Count; i++)
            {
                tag += fonts[i].ToString();
            }

            tag += "</w:fonts>";
            return tag;
        }

        /// <summary>
        /// Gets or sets the ignorable.
        /// </summary>
        /// <value>The ignorable.</value>
        public string Ignorable
        {
            get { return ignorable; }
            set { this.ignorable = value; }
        }

        /// <summary>
        /// Gets fonts.
        /// </summary>
        /// <value>The fonts.</value>
        public IList<Font> Fonts
        {
            // The live list is returned, so callers add and remove fonts directly through it.
            get { return fonts; }
        }
    }
}
