/*
 * Exposes the text document's body parts through properties that read from qjn and qjn.body, and
 * renders the document to PDF. SaveAsPdf fills a TextDocumentPdfWriter with page metrics from the
 * default master page. It walks the body content through ProcessContent, then writes endnotes,
 * pending footnotes, headers and footers, copies metadata and emits the PDF. The writer holds the
 * shared layout state: the current page, the vertical position currentTop (it shrinks as content
 * moves down the page), the page number, the master page used by each page, and queued footnotes.
 * NewPage flushes queued footnotes onto the page being left, so each footnote lands on the page
 * where it was queued. Two small helpers map image MIME types or file names to extensions and
 * escape XML text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// A document with opendocument.odt format.
    /// </summary>
	public partial class TextDocument : Document
    {
		/// <summary>
		/// Maps a MIME type or file name to one of six image extensions, with ".png" for null,
		/// empty or unrecognised input. For example, "image/jpeg" has no dot after its last slash,
		/// so the subtype gives ".jpeg", which becomes ".jpg". "photo.JPEG" gives ".jpeg" directly,
		/// also becoming ".jpg", while "image/svg+xml" gives ".svg+xml" and falls back to ".png".
		/// </summary>
		private string GetExtensionFromMimeType(string mime)
		{
			if (String.IsNullOrEmpty(mime))
			{
				return ".png";
			}

			// The extension is whatever Path.GetExtension finds after the last dot in the input,
			// or else the subtype of a type/subtype value.
			// Input with neither, or with an unlisted suffix, falls through to ".png".
			string extension = Path.GetExtension(mime).ToLowerInvariant();

			if (extension.Length == 0 && mime.IndexOf('/') >= 0)
			{
				extension = "." + mime.Substring(mime.LastIndexOf('/') + 1).Trim().ToLowerInvariant();
			}

            switch (extension)
            {
                // Both JPEG spellings collapse to ".jpg", so callers see a single extension for
                // that format.
                case ".jpg":
                case ".jpeg":
                    return ".jpg";
                case ".png":
                    return ".png";
                case ".gif":
                    return ".gif";
                case ".bmp":
                    return ".bmp";
                case ".tiff":
                    return ".tiff";
                case ".emf":
                    return ".emf";
            }

            return ".png";
        }

        /// <summary>
        /// Escapes the five XML special characters and returns "" for null or empty input. For
        /// example, "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c".
        /// </summary>
        private string EncodePain(string inputText)
        {
            if(String.IsNullOrEmpty(inputText))
            {
                return "";
            }

            // "&" is replaced first so that the ampersands added by the later replacements are not
            // escaped a second time.
            return  inputText.Replace("&", "&amp;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Represents the body (the primary text container) of a text document.
        /// </summary>
        public TextDocumentBody Body
        {
            get
            {
                // Returns qjn.body itself; the declaration, tracked-changes, forms and flag
                // properties below all read through this same object.
                return qjn.body;
            }
        }

        /// <summary>
        /// Represents a collection of fonts and font selection attributes used in a text document.
        /// </summary>
        public IList<Font> Fonts
        {
            get
            {
                return qjn.fonts;
            }
        }

        /// <summary>
        /// Represents the collection office scripts associated with a document.
        /// Scripts can either be document-wide (i.e. event-driven macros) or scoped 
        /// to a specific page (mini-applications).
        /// </summary>
        public OfficeScripts OfficeScripts
        {
            get
            {
                return qjn.scripts;
            }
        }

        /// <summary>
        /// Represents a collection of automatic styles that are used within document content.
        /// </summary>
        public AutomaticStyles AutomaticStyles
        {
            get
            {
                return qjn.automaticStyles;
            }
        }

        /// <summary>
        /// Represents the document's simple variable declaration.
        /// </summary>
        public IList<SimpleVariableDeclaration> SimpleVariableDeclarations
        {
            get
            {
                // Unlike SaveAsPdf, which checks Body for null, this and the following declaration
                // properties dereference qjn.body directly.
                return qjn.body.simpleVariableDeclarationsList;
            }
        }

        /// <summary>
        /// Represents the document's sequence variable declaration.
        /// </summary>
        public IList<SequenceVariableDeclaration> SequenceVariableDeclarations
        {
            get
            {
                return qjn.body.sequenceVariableDeclarationsList;
            }
        }

        /// <summary>
        /// Represents the document's user field declaration
        /// </summary>
        public IList<UserVariableDeclaration> UserVariableDeclarations
        {
            get
            {
                return qjn.body.userVariableDeclarationsList;
            }
        }

        /// <summary>
        /// Represents the messages for tracked changes within a document.
        /// </summary>
        public TrackedChanges TrackedChanges
        {
            get
            {
                return qjn.body.trackedChanges;
            }
            set
            {
                // Replaces the tracked-changes object held by the body rather than editing the
                // existing one.
                qjn.body.trackedChanges = value;
            }
        }

        /// <summary>
        /// Represents the object that stores the form controls on text document. 
        /// </summary>
        public Forms.OfficeForms Forms
        {
            get
            {
                return qjn.body.forms;
            }
            set
            {
                qjn.body.forms = value;
            }
        }

        /// <summary>
        /// Gets or sets the global flag of the document body.
        /// </summary>
        public bool Global
        {
            get
            {
                return qjn.body.Global;
            }
            set
            {
                qjn.body.Global = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the document body uses soft page breaks.
        /// </summary>
        public bool UseSoftPageBreaks
        {
            get
            {
                return qjn.body.UseSoftPageBreaks;
            }
            set
            {
                qjn.body.UseSoftPageBreaks = value;
            }
        }

        /// <summary>
        /// Saves a text document in the PDF format.
        /// </summary>
        /// <param name="file">The PDF file, e.g. "c://BaseFolder/File.pdf".</param>
        public void SaveAsPdf(string file)
        {
            // Passes overwrite as false, so an existing file makes the call throw IOException.
            SaveAsPdf(file, false);
        }

        /// <summary>
        /// Saves a text document in the PDF format.
        /// </summary>
        /// <param name="file">The PDF file, e.g. "c://BaseFolder/File.pdf".</param>
        /// <param name="overwrite">Overwrite if specified file exists</param>       
        public void SaveAsPdf(string file, bool overwrite)
        {            
            // The existence check only runs when overwrite is false; with overwrite true,
            // FileMode.Create truncates any existing file.
            if (!overwrite)
            {
                if (File.Exists(file))
                {
                    throw new IOException("File already exists " + file);                    
                }
            }

            // The using block disposes the stream even if PDF writing throws, but a partly written
            // file can remain on disk.
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                SaveAsPdf(stream);
            }
        }

        /// <summary>
        /// Saves a text document in the PDF format.
        /// </summary>
        /// <param name="stream">The stream to save the PDF.</param>
        public void SaveAsPdf(Stream stream)
        {
            // Setup order matters: page metrics must be calculated before the first PdfPage is
            // created, because the page takes its size from writer.pageWidth and
            // writer.pageHeight.
            TextDocumentPdfWriter writer = new TextDocumentPdfWriter();
            writer.document = new PdfDocument();
            // mp can be null when the document has no master pages, in which case
            // CalculateMeasurements falls back to its default size and margins.
            MasterPage mp = GetDefaultMasterPage();
            writer.currentPageMasterPage = mp;
            CalculateContentRegions(writer, mp);
            writer.page = new PdfPage(writer.pageWidth, writer.pageHeight);
            writer.document.pages.Add(writer.page);
            // Page numbers are zero-based here: the first page is 0 and NewPage increments the
            // number. writer.pages receives one master page per PDF page, so its indexes line up
            // with the page numbers.
            writer.pageNumber = 0;
            writer.pages.Add(mp);
            // Layout starts at contentTop, below the top margin and any header band.
            writer.currentTop = writer.contentTop;
            if (Body != null)
            {
                if (Body.Content != null)
                {
                    ProcessContent(writer, Body.Content);
                }
            }
            // Endnotes come after the body text. Any page break they cause flushes footnotes
            // through NewPage, and WriteFootnotes then writes footnotes still queued for the last
            // page. Headers and footers are drawn last, once writer.pages lists every page.
            WriteEndnotes(writer);
            WriteFootnotes(writer);
            WriteHeaders(writer);
            WriteFooters(writer);
            if (officeMeta != null)
            {
                writer.document.title = officeMeta.title;                
                // The author is initialCreator when it is non-empty, otherwise creator.
                writer.document.author = string.IsNullOrEmpty(officeMeta.initialCreator) ? officeMeta.creator : officeMeta.initialCreator;
                writer.document.keywords = officeMeta.keywords;
                writer.document.subject = officeMeta.subject;
            }
            writer.document.producer = "Independentsoft Office";
            writer.document.outlines = writer.outlines;
            writer.document.WritePdf(stream);
        }


        /// <summary>
        /// Sends each content item to the first writer method whose type matches, using as-casts in
        /// a fixed order. A Section recurses into its content and is skipped when that content is
        /// null. A SoftPageBreak starts a new page that keeps the current master page. Items of any
        /// other type produce no output.
        /// </summary>
        void ProcessContent(TextDocumentPdfWriter writer, IList<ITextContent> content)
        {
            foreach (ITextContent child in content)
            {
                Paragraph paragraph = child as Paragraph;

                if (paragraph != null)
                {
                    WriteParagraph(writer, paragraph);
                    continue;
                }

                Heading heading = child as Heading;

                if (heading != null)
                {
                    WriteHeading(writer, heading);
                    continue;
                }

                Table table = child as Table;

                if (table != null)
                {
                    WriteTable(writer, table);
                    continue;
                }

                List list = child as List;

                if (list != null)
                {
                    WriteList(writer, list, 0, null);
                    continue;
                }

                Section section = child as Section;

                if (section != null)
                {
                    if (section.Content == null)
                    {
                        continue;
                    }

                    ProcessContent(writer, section.Content);
                    continue;
                }

                TableOfContents tableOfContents = child as TableOfContents;

                if (tableOfContents != null)
                {
                    WriteTableOfContents(writer, tableOfContents);
                    continue;
                }

                SoftPageBreak softPageBreak = child as SoftPageBreak;

                if (softPageBreak != null)
                {
                    NewPage(writer, null);
                }
            }
        }

        /// <summary>
        /// Returns the master page named exactly "Standard" if one exists, otherwise the first
        /// master page. It returns null when common, its master styles or the list is missing or
        /// empty. For example, [A, Standard, B] yields Standard, and [A, B] yields A.
        /// </summary>
        private MasterPage GetDefaultMasterPage()
        {
            if(common == null)
            {
                return null;
            }

            if(common.MasterStyles == null)
            {
                return null;
            }

            if(common.MasterStyles.MasterPages == null)
            {
                return null;
            }

            MasterPage masterPage = null;

            foreach (MasterPage item in common.MasterStyles.MasterPages)
            {
                if(masterPage == null)
                {
                    masterPage = item;
                }

                if (item.Name == "Standard")
                {
                    masterPage = item;
                    break;
                }
            }

            return masterPage;
        }

        /// <summary>
        /// Returns the first master page whose name matches exactly (case-sensitive), or null for
        /// an empty name, missing styles or no match.
        /// </summary>
        private MasterPage FindMasterPage(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return null;
            }

            if (common == null)
            {
                return null;
            }

            if (common.MasterStyles == null)
            {
                return null;
            }

            if (common.MasterStyles.MasterPages == null)
            {
                return null;
            }

            foreach (MasterPage masterPage in common.MasterStyles.MasterPages)
            {
                if (masterPage.Name == name)
                {
                    return masterPage;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts from a 595 by 842 page with 72-point margins, then applies the master page's
        /// layout properties, converting each value through GetPoints. A general Margin sets all
        /// four sides, and each specific side margin then overrides it. For example, Margin M
        /// together with LeftMargin L gives left L and M for the other three sides.
        /// </summary>
        private void CalculateMeasurements(MasterPage masterPage, out double pageWidth, out double pageHeight, out double leftMargin, out double rightMargin, out double topMargin, out double bottomMargin)
        {
            pageWidth = 595;
            pageHeight = 842;
            // The left margin is kept in a local variable and copied to the out parameter at the
            // end, after the other margins have been resolved.
            double margin = 72;

            rightMargin = 72;
            topMargin = 72;
            bottomMargin = 72;

            if (masterPage != null)
            {
                if (!String.IsNullOrEmpty(masterPage.PageLayout))
                {
                    PageLayout pageLayout = FindPageLayout(masterPage.PageLayout);

                    if (pageLayout != null)
                    {
                        if (pageLayout.PageLayoutProperties != null)
                        {
                            PageLayoutProperties pageLayoutProperties = pageLayout.PageLayoutProperties;

                            if (pageLayoutProperties.PageWidth != null)
                            {
                                pageWidth = GetPoints(pageLayoutProperties.PageWidth);
                            }

                            if (pageLayoutProperties.PageHeight != null)
                            {
                                pageHeight = GetPoints(pageLayoutProperties.PageHeight);
                            }

                            if (pageLayoutProperties.Margin != null)
                            {
                                double marginValue = GetPoints(pageLayoutProperties.Margin);

                                margin = marginValue;

                                rightMargin = marginValue;
                                topMargin = marginValue;
                                bottomMargin = marginValue;
                            }

                            if (pageLayoutProperties.LeftMargin != null)
                            {
                                margin = GetPoints(pageLayoutProperties.LeftMargin);
                            }

                            if (pageLayoutProperties.RightMargin != null)
                            {
                                rightMargin = GetPoints(pageLayoutProperties.RightMargin);
                            }

                            if (pageLayoutProperties.TopMargin != null)
                            {
                                topMargin = GetPoints(pageLayoutProperties.TopMargin);
                            }

                            if (pageLayoutProperties.BottomMargin != null)
                            {
                                bottomMargin = GetPoints(pageLayoutProperties.BottomMargin);
                            }
                        }
                    }
                }
            }

            // Only the page size is guarded: a non-positive width or height returns to its
            // default, while margins are used as computed.
            if (pageWidth <= 0)
            {
                pageWidth = 595;
            }

            leftMargin = margin;

            if (pageHeight <= 0)
            {
                pageHeight = 842;
            }
        }

        /// <summary>
        /// Stores the page size and margins on the writer and derives the vertical bounds of the
        /// body area. Header and footer heights come from the first-page variants (page 1),
        /// measured across the width between the margins. For example, a height of 842, topMargin
        /// of 72 and a header 20 high give contentTop = 842 - 72 - 28 = 742. With no footer,
        /// contentBottom equals bottomMargin.
        /// </summary>
        void CalculateContentRegions(TextDocumentPdfWriter writer, MasterPage masterPage)
        {
            double width;
            double height;
            double leftMargin;
            double rightMargin;
            double topMargin;
            double bottomMargin;

            MasterPage p = masterPage;
            CalculateMeasurements(p, out width, out height, out leftMargin, out rightMargin, out topMargin, out bottomMargin);

            writer.pageWidth = width;
            writer.pageHeight = height;
            writer.leftMargin = leftMargin;
            writer.rightMargin = rightMargin;
            writer.topMargin = topMargin;
            writer.bottomMargin = bottomMargin;

            double contentWidth = width - leftMargin - rightMargin;
            writer.headerHeight = GetHeaderFooterHeight(GetHeaderParagraphs(masterPage, 1), contentWidth);
            writer.footerHeight = GetHeaderFooterHeight(GetFooterParagraphs(masterPage, 1), contentWidth);
            writer.contentTop = height - topMargin - (writer.headerHeight > 0 ? writer.headerHeight + 8 : 0);
            writer.contentBottom = bottomMargin + (writer.footerHeight > 0 ? writer.footerHeight + 8 : 0);
        }

        /// <summary>
        /// Footnotes are flushed first, while writer.page still refers to the page being left;
        /// doing this after creating the new page would print them on the wrong page.
        /// </summary>
        void NewPage(TextDocumentPdfWriter writer, MasterPage nextPageMasterPage)
        {
            WriteFootnotes(writer);

            // The metrics are recalculated only when a different master page is given, and before
            // the PdfPage is built, so the new page takes that master page's size. A null argument
            // keeps the current layout.
            if (nextPageMasterPage != null)
            {
                if (writer.currentPageMasterPage != nextPageMasterPage)
                {
                    writer.currentPageMasterPage = nextPageMasterPage;
                    CalculateContentRegions(writer, nextPageMasterPage);
                }
            }

            writer.page = new PdfPage(writer.pageWidth, writer.pageHeight);
            writer.document.pages.Add(writer.page);
            writer.pageNumber++;
            writer.pages.Add(writer.currentPageMasterPage);
            writer.currentTop = writer.contentTop;
        }

        /// <summary>
        /// The note's height is measured when it is queued, and footnotesHeight keeps a running
        /// total that WriteFootnotes resets to zero.
        /// </summary>
        void AddFootnote(TextDocumentPdfWriter writer, PdfNote note)
        {
            note.height = GetNoteHeight(writer, note);
            writer.footnotes.Add(note);
            writer.footnotesHeight += note.height;
        }

        /// <summary>
        /// Measures note text with a 9-point font in the body width minus a 14-point indent for the
        /// citation, allowing 11 points per line. An empty note still counts as one line, so three
        /// lines give 33 and zero lines give 11.
        /// </summary>
        double GetNoteHeight(TextDocumentPdfWriter writer, PdfNote note)
        {
            double calculatedWidth = (writer.pageWidth - writer.rightMargin - writer.leftMargin - 14);

            List<string> lines = CalculateLines(note.paragraphs, 9, 1, false, false, calculatedWidth);

            int lineCount = lines.Count <= 0 ? 1 : lines.Count;

            return lineCount * 11;
        }

        /// <summary>
        /// Draws the queued footnotes upward from contentBottom: the block starts totalHeight above
        /// it, with a 144-point grey rule 6 points higher. For example, notes of height 11 and 22
        /// with contentBottom 72 put the rule at 111 and the lines at 94, 83 and 72.
        /// </summary>
        void WriteFootnotes(TextDocumentPdfWriter writer)
        {
            if (writer.footnotes.Count == 0)
            {
                return;
            }

            double totalHeight = 0;
            foreach (PdfNote item in writer.footnotes)
            {
                totalHeight += item.height;
            }

            double top = writer.contentBottom + totalHeight + 6;

            writer.page.WriteLine(writer.leftMargin, top, writer.leftMargin + 144, top, "0.7 g", 0.5);
            double y = writer.contentBottom + totalHeight;
            double calculatedWidth = (writer.pageWidth - writer.leftMargin - writer.rightMargin - 14);

            foreach (PdfNote item in writer.footnotes)
            {
                // The lines are recomputed with the same font and width that GetNoteHeight used.
                // The width still matches because NewPage flushes before any master-page change,
                // so the drawn lines match the measured heights.
                List<string> lines = CalculateLines(item.paragraphs, 9, 1, false, false, calculatedWidth);

                // An empty note gets one blank line, matching the one-line minimum in
                // GetNoteHeight, so its citation is still printed.
                if (lines.Count == 0)
                {
                    lines.Add("");
                }

                bool first = true;

                foreach (string line in lines)
                {
                    y -= 11f;
                    if (first == true)
                    {
                        // On a note's first line only, the citation is drawn at 6.5 points, raised
                        // 3 points and placed at the left margin; the note text is indented 14
                        // points.
                        writer.page.WriteText(DecodeText(item.citation), GetPdfFont(1, false, false), 6.5f, writer.leftMargin, y + 3, "BT", 0);
                        first = false;
                    }

                    writer.page.WriteText(DecodeText(line), GetPdfFont(1, false, false), 9f, writer.leftMargin + 14, y, "BT", 0);
                }
            }

            // Clearing the queue and its height total keeps these notes from being drawn again on
            // the next page.
            writer.footnotes.Clear();
            writer.footnotesHeight = 0;
        }

        /// <summary>
        /// Appends all endnotes after the body text: it leaves a 24-point gap, draws a grey rule
        /// and a bold "Endnotes" heading, then writes each note line by line. Before each line it
        /// checks writer.bottomLimit and starts a new page if needed.
        /// </summary>
        void WriteEndnotes(TextDocumentPdfWriter writer)
        {            
            if (writer.endnotes.Count == 0)
            {
                return;
            }

            double bottomLimit = writer.bottomLimit;

            writer.currentTop = writer.currentTop - 24f;

            // The check reserves room for the heading line, so the heading is not left alone at
            // the bottom of a page.
            if ((writer.currentTop - 14f) < bottomLimit)
            {
                NewPage(writer, null);
            }

            writer.currentTop = writer.currentTop - 14f;
            writer.page.WriteLine(writer.leftMargin, writer.currentTop + 18, writer.leftMargin + 144, writer.currentTop + 18, "0.7 g", 0.5);

            writer.page.WriteText(DecodeText("Endnotes"), GetPdfFont(1, true, false), 11f, writer.leftMargin, writer.currentTop, "BT", 0);

            writer.currentTop = writer.currentTop - 4f;

            double calculatedWidth = (writer.pageWidth - writer.leftMargin - writer.rightMargin - 14);

            foreach (PdfNote item in writer.endnotes)
            {
                List<string> lines = CalculateLines(item.paragraphs, 9, 1, false, false, calculatedWidth);

                if (lines.Count == 0)
                {
                    lines.Add("");
                }

                bool first = true;

                foreach (string line in lines)
                {
                    // Page breaks can fall between the lines of a single note, and each break also
                    // flushes queued footnotes through NewPage.
                    if ((writer.currentTop - 11f) < writer.bottomLimit)
                    {
                        NewPage(writer, null);
                    }

                    writer.currentTop = writer.currentTop - 11f;

                    if ((first == true))
                    {
                        writer.page.WriteText(DecodeText(item.citation), GetPdfFont(1, false, false), 6.5f, writer.leftMargin, writer.currentTop + 3, "BT", 0);
                        first = false;
                    }

                    writer.page.WriteText(DecodeText(line), GetPdfFont(1, false, false), 9f, writer.leftMargin + 14, writer.currentTop, "BT", 0);
                }
            }
        }        

        /// <summary>
        /// For page 1, returns the first-page header only when HasHeaderFooter finds content in it;
        /// otherwise it returns the regular header. It returns null when the master page or the
        /// chosen header is missing. Any page number other than 1 always uses the regular header.
        /// </summary>
        List<Paragraph> GetHeaderParagraphs(MasterPage masterPage, int pageNumber)
        {
            if (masterPage == null)
            {
                return null;
            }

            Header header = masterPage.Header;

            if(pageNumber == 1)
            {
                if(masterPage.FirstPageHeader != null)
                {
                    if(HasHeaderFooter(masterPage.FirstPageHeader.Content, masterPage.FirstPageHeader.LeftRegion, masterPage.FirstPageHeader.CenterRegion, masterPage.FirstPageHeader.RightRegion))
                    {
                        header = masterPage.FirstPageHeader;
                    }
                }
            }

            if(header == null)
            {
                return null;
            }

            return GetHeaderFooterParagraphs(header.Content, header.LeftRegion, header.CenterRegion, header.RightRegion);
        }

        /// <summary>
        /// Chooses the footer by the same rule GetHeaderParagraphs uses for headers, with the
        /// first-page footer considered only for page 1.
        /// </summary>
        List<Paragraph> GetFooterParagraphs(MasterPage masterPage, int pageNumber)
        {
            if (masterPage == null)
            {
                return null;
            }

            Footer footer = masterPage.Footer;

            if (pageNumber == 1)
            {
                if (masterPage.FirstPageFooter != null)
                {
                    if (HasHeaderFooter(masterPage.FirstPageFooter.Content, masterPage.FirstPageFooter.LeftRegion, masterPage.FirstPageFooter.CenterRegion, masterPage.FirstPageFooter.RightRegion))
                    {
                        footer = masterPage.FirstPageFooter;
                    }
                }
            }

            if (footer == null)
            {
                return null;
            }

            return GetHeaderFooterParagraphs(footer.Content, footer.LeftRegion, footer.CenterRegion, footer.RightRegion);
        }
    }
}
