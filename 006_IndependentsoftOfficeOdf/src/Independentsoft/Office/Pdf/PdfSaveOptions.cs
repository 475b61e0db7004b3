/*
 * Collects the settings and document metadata for a PDF export. Five switches all start true, and
 * the title, author, subject, keywords and creator strings start null. It also keeps a list of
 * directories to search for fonts and a list of fonts registered by family and style. Both lists
 * are exposed as the live objects, so callers can add to them directly and bypass the check in
 * AddFontDirectory.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Pdf
{
    public class PdfSaveOptions
    {
        private bool compressContent = true;
        private bool createHyperlinks = true;
        private bool createOutlines = true;
        private bool embedFonts = true;
        private bool useSystemFonts = true;
        private string title;
        private string author;
        private string subject;
        private string keywords;
        private string creator;
        private IList<string> fontDirectories = new List<string>();
        private IList<PdfFontSource> fonts = new List<PdfFontSource>();

        public PdfSaveOptions()
        {
        }

        public bool CompressContent
        {
            get { return compressContent; }
            set { compressContent = value; }
        }

        public bool CreateHyperlinks
        {
            get { return createHyperlinks; }
            set { createHyperlinks = value; }
        }

        public bool CreateOutlines
        {
            get { return createOutlines; }
            set { createOutlines = value; }
        }

        public bool EmbedFonts
        {
            get { return embedFonts; }
            set { embedFonts = value; }
        }

        public bool UseSystemFonts
        {
            get { return useSystemFonts; }
            set { useSystemFonts = value; }
        }

        public IList<string> FontDirectories
        {
            get { return fontDirectories; }
        }

        /// <summary>
        /// Null or empty directory names are ignored; duplicates are kept.
        /// </summary>
        public void AddFontDirectory(string directory)
        {
            if (!string.IsNullOrEmpty(directory))
            {
                fontDirectories.Add(directory);
            }
        }

        public IList<PdfFontSource> RegisteredFonts
        {
            get { return fonts; }
        }

        /// <summary>
        /// Registers a font file on disk for one family and bold/italic combination; the font data
        /// slot is left null, the reverse of the byte-array overload below.
        /// </summary>
        public void RegisterFont(string fontFamily, bool bold, bool italic, string filePath)
        {
            fonts.Add(new PdfFontSource(fontFamily, bold, italic, filePath, null));
        }

        /// <summary>
        /// Registers in-memory font bytes with no path; neither overload checks for null arguments
        /// or for an existing entry with the same family and style.
        /// </summary>
        public void RegisterFont(string fontFamily, bool bold, bool italic, byte[] fontData)
        {
            fonts.Add(new PdfFontSource(fontFamily, bold, italic, null, fontData));
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Keywords
        {
            get { return keywords; }
            set { keywords = value; }
        }

        public string Creator
        {
            get { return creator; }
            set { creator = value; }
        }
    }
}
