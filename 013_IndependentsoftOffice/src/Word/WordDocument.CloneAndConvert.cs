/*
 * Implements document-level operations of the Word document: replacing matched text with
 * caller-supplied runs, deep copying, building the document XML root, extracting plain text,
 * loading the legacy binary format and producing PDF output. ReplaceWithRuns first gathers content
 * elements from the chosen headers, footers and body, then rewrites each paragraph-like element's
 * run list in place. Clone copies each part field by field, cloning most parts only when they are
 * non-null. The PDF path sets up a fresh conversion state and converter in WritePdf, walks the
 * body through FillContent and hands the output stream to the converter only as the last step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.HeaderFooter;
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Fonts;
using Independentsoft.Office.Word.Styles;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a Microsoft Word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Replaces every occurrence of query with the runs in list, searching only the Text
        /// content of runs inside paragraphs, simple fields and smart tags, and editing each
        /// element's Content list in place. A match may span several adjacent runs. The runs that
        /// overlap the match are emptied, and new runs are inserted after the run where the match
        /// ends.
        /// </summary>
        private void ReplaceWithRuns(string query, IList<Run> list, ReplaceIn @in)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // An empty query returns here because text.IndexOf of an empty string gives 0, so the
            // while loop further down would never reach -1.
            if (query.Length == 0)
            {
                return;
            }

            // Elements are gathered first and rewritten afterwards. Header and footer content
            // comes first, in header, first-page header, even-page header, footer, first-page
            // footer, even-page footer order, then the body content.
            IList<IContentElement> textElements = new List<IContentElement>();

            if (@in == ReplaceIn.All || @in == ReplaceIn.HeadersAndFooters)
            {
                // ReplaceIn.All takes both this branch and the body branch below, while
                // HeadersAndFooters and Body each take only one.
                IList<Independentsoft.Office.Word.Sections.Section> sections = GetSections();

                for (int i = 0; i < sections.Count; i++)
                {
                    if (sections[i].Header != null)
                    {
                        foreach (IContentElement contentElement in sections[i].Header.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (sections[i].FirstPageHeader != null)
                    {
                        foreach (IContentElement contentElement in sections[i].FirstPageHeader.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (sections[i].EvenPageHeader != null)
                    {
                        foreach (IContentElement contentElement in sections[i].EvenPageHeader.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (sections[i].Footer != null)
                    {
                        foreach (IContentElement contentElement in sections[i].Footer.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (sections[i].FirstPageFooter != null)
                    {
                        foreach (IContentElement contentElement in sections[i].FirstPageFooter.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (sections[i].EvenPageFooter != null)
                    {
                        foreach (IContentElement contentElement in sections[i].EvenPageFooter.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }
                }

                // The headers and footers of body.Section are gathered after those from
                // GetSections, and only when both body and its Section are set.
                if (body != null && body.Section != null)
                {
                    if (body.Section.Header != null)
                    {
                        foreach (IContentElement contentElement in body.Section.Header.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (body.Section.FirstPageHeader != null)
                    {
                        foreach (IContentElement contentElement in body.Section.FirstPageHeader.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (body.Section.EvenPageHeader != null)
                    {
                        foreach (IContentElement contentElement in body.Section.EvenPageHeader.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (body.Section.Footer != null)
                    {
                        foreach (IContentElement contentElement in body.Section.Footer.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (body.Section.FirstPageFooter != null)
                    {
                        foreach (IContentElement contentElement in body.Section.FirstPageFooter.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }

                    if (body.Section.EvenPageFooter != null)
                    {
                        foreach (IContentElement contentElement in body.Section.EvenPageFooter.GetContentElements())
                        {
                            textElements.Add(contentElement);
                        }
                    }
                }
            }

            if (@in == ReplaceIn.All || @in == ReplaceIn.Body)
            {
                // GetContentElements dereferences body without a check, so this branch needs a
                // loaded body.
                foreach (IContentElement contentElement in GetContentElements())
                {
                    textElements.Add(contentElement);
                }
            }

            foreach (IContentElement contentElement in textElements)
            {
                // Only these three element types expose a Content list of paragraph content.
                // Tables and other elements in the gathered list are skipped, though their inner
                // paragraphs may also appear in the list as separate elements.
                if (!(contentElement is Paragraph) && !(contentElement is SimpleField) && !(contentElement is SmartTag))
                {
                    continue;
                }

                IList<IParagraphContent> list2 = null;

                if (contentElement is Paragraph)
                {
                    list2 = ((Paragraph)contentElement).Content;
                }
                else if (contentElement is SimpleField)
                {
                    list2 = ((SimpleField)contentElement).Content;
                }
                else if (contentElement is SmartTag)
                {
                    list2 = ((SmartTag)contentElement).Content;
                }

                string text = "";

                // parts holds one triple per run scanned since the last replacement: the
                // cumulative text length at the end of that run, the run's own text, and the run
                // itself. The backward loop below indexes them in steps of three.
                IList<object> parts = new List<object>();

                for (int j = 0; j < list2.Count; j++)
                {
                    if (!(list2[j] is Run))
                    {
                        continue;
                    }

                    Run run = (Run)list2[j];

                    string runText = "";

                    // Only Text items count toward a run's text. Tabs, breaks and other run
                    // content are invisible to matching.
                    for (int k = 0; k < run.Content.Count; k++)
                    {
                        if (run.Content[k] is Text)
                        {
                            Text textRun = (Text)run.Content[k];
                            runText += textRun.Value;
                        }
                    }

                    text += runText;

                    parts.Add(text.Length);
                    parts.Add(runText);
                    parts.Add(run);

                    // The search runs on the text accumulated so far, so a match is detected at
                    // the run where it ends. For example, with runs "He", "llo wor", "ld" and
                    // query "wor", nothing matches after "He", but "Hello wor" gives index 6 once
                    // the second run is added.
                    int startIndex = text.IndexOf(query);

                    int insertCount = 0;

                    if (startIndex > -1)
                    {
                        // Walks the triples from the newest run back. A run that ends at or before
                        // the match start is dropped from parts and keeps its content. Any run
                        // reaching past the start is emptied. In the example, "He" ends at 2 ≤ 6
                        // and is kept, while "llo wor" ends at 9 and is cleared.
                        for (int i = parts.Count - 1; i >= 0; i = i - 3)
                        {
                            int previousLength = (int)parts[i - 2];
                            Run part = (Run)parts[i];

                            if (startIndex >= previousLength)
                            {
                                parts.RemoveAt(i);
                                parts.RemoveAt(i - 1);
                                parts.RemoveAt(i - 2);
                            }
                            else
                            {
                                // Clear removes every content item of the run, not only its Text,
                                // so any non-text content in an overlapping run is lost.
                                part.Content.Clear();
                            }
                        }

                        text = "";

                        // Rebuilds the search text from the emptied runs only, giving "llo wor" in
                        // the example. The match is then searched again at index 4 within that
                        // text.
                        for (int k = 0; k < parts.Count; k = k + 3)
                        {
                            text += parts[k + 1] + "";
                        }

                        startIndex = text.IndexOf(query);
                        
                        // Each pass emits the text before the match, then the replacement runs,
                        // and continues on the trailer, so several matches inside the rebuilt text
                        // are all replaced.
                        while (startIndex > -1)
                        {
                            string header = text.Substring(0, startIndex);
                            string trailer = text.Substring(startIndex + query.Length);

                            if (header.Length > 0)
                            {
                                // The text before the match goes into a clone of the run where the
                                // match ended, which was emptied above. In the example this is
                                // "llo ", inserted right after that run.
                                Run headerRun = run.Clone();
                                headerRun.AddText(header);
                                list2.Insert(j + (++insertCount), headerRun);
                            }

                            for (int i = 0; i < list.Count; i++)
                            {
                                // The caller's Run objects are inserted themselves, not copies, so
                                // each match inserts the same instances again.
                                list2.Insert(j + (++insertCount), list[i]);
                            }

                            text = trailer;

                            startIndex = text.IndexOf(query);

                            // Text after the last match in the rebuilt text, if any, goes into one
                            // more clone of the current run. The example has none, because the
                            // match ends the run.
                            if (startIndex == -1 && trailer.Length > 0)
                            {
                                Run trailerRun = run.Clone();
                                trailerRun.AddText(trailer);
                                list2.Insert(j + (++insertCount), trailerRun);
                            }
                        }

                        // Resetting parts and text starts the next search fresh after the
                        // replacement. A match that would span the inserted runs and later runs is
                        // therefore not detected.
                        parts = new List<object>();

                        text = "";

                        // Skips over the inserted runs, so the loop's next step reaches the run
                        // that followed the original one, "ld" in the example.
                        j += insertCount;
                    }
                }
            }
        }

        /// <summary>
        /// Lists all available content elements like paragraphs and tables.
        /// </summary>
        /// <returns>Content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            return body.GetContentElements();
        }

        /// <summary>
        /// Creates new word document object by cloning this one
        /// </summary>
        /// <returns>Word object that is a clone of this instance</returns>
        public WordDocument Clone()
        {
            // Builds a new instance and copies each part. Parts guarded by a null check are cloned
            // only when present, and string and bool fields are assigned directly.
            WordDocument document = new WordDocument();

            document.fileName = fileName;

            if (contentTypeTable != null)
            {
                document.contentTypeTable = contentTypeTable.Clone();
            }

            if (documentRelationships != null)
            {
                document.documentRelationships = documentRelationships.Clone();
            }

            if (customRelationships != null)
            {
                document.customRelationships = customRelationships.Clone();
            }

            if (extendedProperties != null)
            {
                document.extendedProperties = extendedProperties.Clone();
            }

            if (coreProperties != null)
            {
                document.coreProperties = coreProperties.Clone();
            }

            if (theme != null)
            {
                document.theme = theme.Clone();
            }

            // inputFileTable, customFileTable and body are cloned without a null check. A null
            // value in any of them makes Clone throw NullReferenceException.
            document.inputFileTable = inputFileTable.Clone();
            document.customFileTable = customFileTable.Clone();

            document.extraValue2 = extraValue2;
            document.mainDocumentFolderName = mainDocumentFolderName;

            document.isHtmlPackage = isHtmlPackage;
            document.isWebextensionsPackage = isWebextensionsPackage;

            if (background != null)
            {
                document.background = background.Clone();
            }

            document.body = body.Clone();

            if (comments != null)
            {
                document.comments = comments.Clone();
            }

            if (endnotes != null)
            {
                document.endnotes = endnotes.Clone();
            }

            if (footnotes != null)
            {
                document.footnotes = footnotes.Clone();
            }
            
            if (fonts != null)
            {
                document.fonts = fonts.Clone();
            }

            if (footers != null)
            {
                // Header and footer maps are rebuilt with the same keys. Entries whose value is
                // null are left out of the copy rather than copied as null.
                document.footers = new Dictionary<string, Footer>();

                foreach (string key in footers.Keys)
                {
                    Footer footer = footers[key];

                    if (footer != null)
                    {
                        document.footers.Add(key, footer.Clone());
                    }
                }
            }

            if (headers != null)
            {
                document.headers = new Dictionary<string, Header>();

                foreach (string key in headers.Keys)
                {
                    Header header = headers[key];

                    if (header != null)
                    {
                        document.headers.Add(key, header.Clone());
                    }
                }
            }

            if (numberingDefinitions != null)
            {
                document.numberingDefinitions = numberingDefinitions.Clone();
            }

            if (settings != null)
            {
                document.settings = settings.Clone();
            }

            if (styleDefinitions != null)
            {
                document.styleDefinitions = styleDefinitions.Clone();
            }

            if (webSettings != null)
            {
                document.webSettings = webSettings.Clone();
            }

            return document;
        }

        public override string ToString()
        {
            // The root declares the same namespaces as the comments part. The mc:Ignorable
            // attribute is written only when a value is set, after RemoveXmlns and escaping.
            string value = "<w:document xmlns:wpc=\"" + Namespace.Wpc + "\" xmlns:cx=\"" + Namespace.Cx + "\" xmlns:cx1=\"" + Namespace.Cx1 + "\" xmlns:mc=\"" + Namespace.MC + "\" xmlns:o=\"" + Namespace.O + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:m=\"" + Namespace.M + "\" xmlns:v=\"" + Namespace.V + "\" xmlns:wp14=\"" + Namespace.WP14 + "\" xmlns:wp=\"" + Namespace.WP + "\" xmlns:w10=\"" + Namespace.W10 + "\" xmlns:w=\"" + Namespace.W + "\" xmlns:w14=\"" + Namespace.W14 + "\" xmlns:w15=\"" + Namespace.W15 + "\" xmlns:wpg=\"" + Namespace.Wpg + "\" xmlns:wpi=\"" + Namespace.Wpi + "\" xmlns:wne=\"" + Namespace.Wne + "\" xmlns:wps=\"" + Namespace.Wps + "\"" + ((this.fileName == null) ? "" : " mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(this.fileName, true)) + "\"") + ">";
           
            // Background markup is appended before the body, and each part is written only when it
            // is non-null, so a document without a body yields just the root element.
            if (this.background != null)
            {
                value += this.background.ToString();
            }

            if (this.body != null)
            {
                value += this.body.ToString();
            }

            value += "</w:document>";

            return value;
        }

        /// <summary>
        /// Creates text stream representation of word document.
        /// </summary>
        /// <returns></returns>
        public string ToText()
        {
            // Walks the elements returned by GetContentElements in order. A Paragraph, Break or
            // CarriageReturn adds a newline when reached, a Tab adds a tab, and a Text adds its
            // value. For example, Paragraph, Text "Hi", Tab, Text "x" gives "\nHi\tx". Other
            // element types add nothing.
            string text = "";

            foreach (IContentElement contentElement in GetContentElements())
            {
                if (contentElement is Paragraph)
                {
                    text += "\n";
                }
                else if (contentElement is Break)
                {
                    text += "\n";
                }
                else if (contentElement is CarriageReturn)
                {
                    text += "\n";
                }
                else if (contentElement is Tab)
                {
                    text += "\t";
                }
                else if (contentElement is Text)
                {
                    Text textRun = (Text)contentElement;
                    text += textRun.Value;
                }
            }            
            return text;
        }

        /// <summary>
        /// Use to determine whether the document is a template. 
        /// </summary>
        public bool IsTemplate
        {
            get
            {
                // Reads and writes the isHtmlPackage field, which Clone copies.
                return isHtmlPackage;
            }

            set
            {
                isHtmlPackage = value;
            }
        }

        /// <summary>
        /// Use to get or set the known namespace prefix that can be ignored.
        /// </summary>
        public string Ignorable
        {
            get
            {
                // Backed by fileName, the same field that ToString writes as the mc:Ignorable
                // attribute.
                return fileName;
            }

            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// Use to determine whether a macro-enabled document.
        /// </summary>
        public bool IsMacroEnabled
        {
            get
            {
                // Reads and writes the isWebextensionsPackage field.
                return isWebextensionsPackage;
            }

            set
            {
                isWebextensionsPackage = value;
            }
        }

        /// <summary>
        /// A Body that holds all the contents of the document.
        /// </summary>
        public Body Body
        {
            get
            {
                return body;
            }
        }

        /// <summary>
        /// Use to get or set background color or background image of a document.
        /// </summary>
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

        /// <summary>
        /// Use to get or set a glossary document.
        /// </summary>
        public GlossaryDocument GlossaryDocument
        {
            get
            {
                return glossaryDocument;
            }

            set
            {
                glossaryDocument = value;
            }
        }

        /// <summary>
        /// Use to get or set style definitions.
        /// </summary>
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

        /// <summary>
        /// Use to get or set numbering definitions.
        /// </summary>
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
        /// Use to get a list of formatting information for a particular font.
        /// </summary>
        public IList<Independentsoft.Office.Word.Fonts.Font> Fonts
        {
            get
            {
                // Dereferences the fonts part directly, so it throws NullReferenceException when
                // no fonts part is loaded. Comments, Footnotes and Endnotes below behave the same
                // way for their parts.
                return fonts.Fonts;
            }
        }

        /// <summary>
        /// Use to get document-wide settings.
        /// </summary>
        public Settings Settings
        {
            get
            {
                return settings;
            }
        }

        /// <summary>
        /// Use to get settings for web applications.
        /// </summary>
        public WebSettings WebSettings
        {
            get
            {
                return webSettings;
            }
        }
        
        /// <summary>
        /// Use to get a list of all the document's comments.
        /// </summary>
        public IList<Comment> Comments
        {
            get
            {
                return comments.Comments;
            }
        }

        /// <summary>
        /// Use to get footnotes.
        /// </summary>
        public IList<Independentsoft.Office.Word.FootnoteEndnote.Footnote> Footnotes
        {
            get
            {
                return footnotes.Footnotes;
            }
        }

        /// <summary>
        /// Use to get endnotes.
        /// </summary>
        public IList<Independentsoft.Office.Word.FootnoteEndnote.Endnote> Endnotes
        {
            get
            {
                return endnotes.Endnotes;
            }
        }

        /// <summary>
        /// Loads doc file.
        /// </summary>
        /// <param name="file">Path and file name</param>
        public void LoadFromDoc(string file)
        {
            // Reads the whole file into memory and imports it through LoadDoc.
            LoadDoc(File.ReadAllBytes(file));
        }

        /// <summary>
        /// Loads doc file from a stream.
        /// </summary>
        /// <param name="stream">Input stream</param>
        public void LoadFromDoc(Stream stream)
        {
            // Passes the bytes returned by ReadToEnd to the same import path as the file overload.
            LoadDoc(ReadToEnd(stream));
        }

        private void LoadDoc(byte[] buffer)
        {
            // A new Body replaces any existing content before DocImporter runs. The importer
            // receives this document, so imported content lands on this instance.
            body = new Body();
            DocImporter parser = new DocImporter(buffer, this);
            parser.Import();
        }

        /// <summary>
        /// Converts the document to PDF format and saves the result in a file at specified location. It will overwrite an existing PDF
        /// file if there is one with same name.
        /// </summary>
        /// <param name="file">File to save.</param>
        public void SaveAsPdf(string file)
        {
            // Passes false, so if a file already exists at the path, the two-argument overload
            // throws IOException instead of replacing it.
            SaveAsPdf(file, false);
        }

        /// <summary>
        /// Converts the document to PDF format and saves the result in a file at specified location
        /// </summary>
        /// <param name="file">File to save.</param>
        /// <param name="overwrite">Use true to overwrite existing PDF file or false to throw error when there is a PDF file with the
        /// same name. Value of this parameter is false by default.</param>
        public void SaveAsPdf(string file, bool overwrite)
        {
            // The existence check and the create are separate steps. FileMode.Create truncates a
            // file that appears in between, and with overwrite true it replaces an existing one.
            if(overwrite == false && File.Exists(file))
            {
                throw new IOException("File already exists: " + file);
            }

            using (FileStream fileStream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                SaveAsPdf(fileStream);
            }
        }

        /// <summary>
        /// Converts the document to PDF format and saves the result in a stream.
        /// </summary>
        /// <param name="stream">Stream to save.</param>
        public void SaveAsPdf(Stream stream)
        {
            WritePdf(stream);
        }

        private void WritePdf(Stream stream)
        {
            // A new conversionState is created on every call, so state from an earlier conversion
            // is not carried into this one.
            conversionState = new bt();

            bk converter = new bk();

            converter.byg = this;
            converter.byh = new bn();
            converter.byh.caf = conversionState;
            // byw starts at 0 and is used by FillContent as an index into byv. It advances once
            // per first-level paragraph that carries a Section.
            converter.byv = bmi();
            converter.byw = 0;

            // bmm runs here before byi is built from byk and byl, and FillContent calls it again
            // for continuous sections.
            bmm(converter);

            converter.byi = new bm(converter.byk, converter.byl);
            converter.byh.cad.Add(converter.byi);
            converter.byj = 0;
            converter.byx.Add(0);
            converter.byu = converter.bys;

            // A document without a body, or with a body whose Content is null, still goes through
            // the steps that follow.
            if (body != null)
            {
                if (body.Content != null)
                {
                    FillContent(converter, body.Content, true, 0);
                }
            }

            // These four calls run after all body content has been passed through FillContent and
            // before the metadata fields are set.
            bne(converter);
            bnd(converter);
            bmv(converter);
            bmx(converter);

            // The metadata fields take the document's Title, Creator, Subject and Keywords values,
            // plus a fixed producer string.
            converter.byh.cag = Title;
            converter.byh.cah = Creator;
            converter.byh.cai = Subject;
            converter.byh.caj = Keywords;
            converter.byh.cak = "Independentsoft PDF Writer 1.0";
            converter.byh.cae = converter.bzc;

            // The stream is used only here, after every converter field has been set.
            converter.byh.cap(stream);
        }

        /// <summary>
        /// Walks block elements in order. Paragraphs go to boe and tables go to bot with the
        /// current depth. StructuredDocumentTag and CustomXml containers are flattened by recursing
        /// with the same isFirstLevel and depth, and any other block type is ignored.
        /// </summary>
        private void FillContent(bk converter, IList<IBlockElement> content, bool isFirstLevel, int depth)
        {
            foreach (IBlockElement blockElement in content)
            {
                if (blockElement is Paragraph)
                {
                    Paragraph paragraph = (Paragraph)blockElement;
                    boe(converter, paragraph);

                    // Section handling applies only when isFirstLevel is true, so paragraphs
                    // reached through a call that passes false never advance byw.
                    if (isFirstLevel == false)
                    {
                        continue;
                    }

                    // The bound byw < byv.Count - 1 keeps the index inside byv. For example, with
                    // three entries byw moves 0 → 1 → 2, and any later section-bearing paragraphs
                    // are ignored.
                    if (paragraph.Section != null && converter.byw < converter.byv.Count - 1)
                    {
                        converter.byw++;

                        Independentsoft.Office.Word.Sections.Section section = converter.byv[converter.byw].btj;

                        // A Continuous section type calls bmm and skips bmn. Every other type, and
                        // a null btj, falls through to bmn.
                        if (section != null && section.Type == SectionType.Continuous)
                        {
                            bmm(converter);

                            continue;
                        }
                            
                        bmn(converter);
                    }
                }
                else if (blockElement is Independentsoft.Office.Word.Tables.Table)
                {
                    bot(converter, (Independentsoft.Office.Word.Tables.Table)blockElement, depth);
                }
                else if (blockElement is StructuredDocumentTag)
                {
                    // Content inside the container is processed as if it sat directly in the
                    // parent list, so first-level paragraphs wrapped in a tag still advance
                    // sections.
                    FillContent(converter, ((StructuredDocumentTag)blockElement).Content, isFirstLevel, depth);
                }
                else if (blockElement is CustomXml)
                {
                    FillContent(converter, ((CustomXml)blockElement).Content, isFirstLevel, depth);
                }
            }
        }
    }
}
