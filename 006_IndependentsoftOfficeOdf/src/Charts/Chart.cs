/*
 * Models an OpenDocument chart: it reads the chart's parts from a package file table, exposes the
 * chart body's settings as properties, and writes the chart either as a zipped package or as an
 * HTML page holding an SVG rendering. Reading goes through Open(folder, table), which parses
 * content, manifest, meta, styles and settings into inherited fields. Every save path (Save,
 * GetStream, GetBytes) goes through CreateOutputStream, which rebuilds the manifest and writes
 * each part in a fixed order. Most properties forward to content.Body, so content must stay
 * non-null.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using System.Globalization;
using System.Threading;
using Independentsoft.IO.Packaging;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Charts
{
    public class Chart : Document
    {
        /// <summary>
        /// Starts as an empty chart so a new Chart's properties work at once; it is replaced only
        /// when a content.xml part is found.
        /// </summary>
        internal ChartContent content = new ChartContent();

        public Chart()
        {
        }

        /// <summary>
        /// Builds a chart stored inside another package, such as an embedded object, whose parts
        /// sit under folder in the shared file table.
        /// </summary>
        internal Chart(string folder, FileTable inputFileTable)
        {
            Open(folder, inputFileTable);
        }

        public override void Open(Stream stream)
        {
            OpenImplementation(stream);
            // The root-level parse reads the inputFileTable field, so it must run after
            // OpenImplementation has handled the stream.
            Open("", inputFileTable);
        }

        public override void Open(string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                Open(stream);
            }
        }

        public override void SaveAsHtml(string file)
        {
            this.SaveAsHtml(file, false);
        }

        public override void SaveAsHtml(string file, bool overwrite)
        {
            // CreateNew throws if the file already exists; Create truncates and replaces it.
            FileMode mode = FileMode.CreateNew;

            if (overwrite)
            {
                mode = FileMode.Create;
            }

            using (FileStream stream = new FileStream(file, mode, FileAccess.Write))
            {
                this.SaveAsHtml(stream);
            }
        }

        public override void SaveAsHtml(Stream stream)
        {
            string html = GetHtml();
            // The byte array has no byte order mark, and the page's meta charset declares UTF-8 to
            // match.
            byte[] data = new UTF8Encoding().GetBytes(html);
            stream.Write(data, 0, data.Length);
        }

        public override string GetHtml()
        {
            // Ensure decimal points in SVG attributes.
            var prevCulture = Thread.CurrentThread.CurrentCulture;
            // The thread-wide culture is restored in the finally block, even if rendering throws.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // A missing or non-positive size falls back to 480 by 320 pixels.
                double widthPx = SizeToPixels(Width, 480);
                double heightPx = SizeToPixels(Height, 320);

                string svg = ChartSvg.Render(this, widthPx, heightPx);

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<!DOCTYPE html>");
                sb.AppendLine("<html>");
                sb.AppendLine("<head>");
                sb.AppendLine("<meta charset=\"UTF-8\">");
                sb.AppendLine("<title>Chart</title>");
                sb.AppendLine("</head>");
                sb.AppendLine("<body>");

                // A null rendering still yields a valid page with an empty body.
                if (svg != null)
                {
                    sb.AppendLine(svg);
                }

                sb.AppendLine("</body>");
                sb.AppendLine("</html>");

                return sb.ToString();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = prevCulture;
            }
        }

        private static double SizeToPixels(Size size, double defaultPx)
        {
            // Converts an ODF length to points, then to CSS pixels at 96 per inch and 72 points
            // per inch, so 216 pt becomes 216 * 96 / 72 = 288 px.
            double pt = OdfHtmlUtil.SizeToPoints(size);
            if (pt <= 0)
            {
                return defaultPx;
            }

            return pt * 96.0 / 72.0;
        }

        /// <summary>
        /// Folder is relative to the package root and is normalised, so "./Object 1" becomes
        /// "Object 1/"; "" (a chart package of its own) reads the parts at the root. A part missing
        /// from the table leaves the current field as it is.
        /// </summary>
        internal void Open(string folder, FileTable inputFileTable)
        {
            if(folder.StartsWith("./"))
            {
                folder = folder.Substring(2);
            }

            if (folder.Length > 0 && !folder.EndsWith("/"))
            {
                folder += "/";
            }

            // Keys are the folder prefix plus the part name, for example "Object 1/content.xml".
            // Content and styles receive this chart as owner, while the other parts are parsed on
            // their own.
            byte[] buffer = inputFileTable[folder + "content.xml"];
            if (buffer != null)
            {
                this.content = new ChartContent(buffer, this);
            }

            buffer = inputFileTable[folder + "META-INF/manifest.xml"];
            if(buffer != null)
            {
                this.manifest = new Manifest(buffer);
            }
               
            buffer = inputFileTable[folder + "meta.xml"];
            if (buffer != null)
            {
                this.metaData = new MetaData(buffer);
            }

            buffer = inputFileTable[folder + "styles.xml"];
            if (buffer != null)
            {
                this.commonStyles = new CommonStyles(buffer, this);
            }

            buffer = inputFileTable[folder + "settings.xml"];
            if (buffer != null)
            {
                this.settings = new Settings(buffer);
            } 
        }

        /// <summary>
        /// Renames a style and every reference to it. The body's flat element list is scanned, and
        /// the style's type picks which element kinds are checked. Table rows, columns and cells
        /// are reached only through Table elements in that list. Matching compares each element's
        /// style name with style.Name exactly. A style of any other type updates no references, but
        /// its definitions are still renamed.
        /// </summary>
        public void RenameStyle(Style style, string newName)
        {
            IList<IContentElement> contentElements = GetContentElements();

            if(style is TextStyle)
            {
                foreach(IContentElement element in contentElements)
                {
                    if (element is AttributedText)
                    {
                        AttributedText text = (AttributedText)element;

                        if (text.Style == style.Name)
                        {
                            text.Style = newName;
                        }
                    }
                    else if (element is Hyperlink)
                    {
                        Hyperlink link = (Hyperlink)element;

                        if (link.Style == style.Name)
                        {
                            link.Style = newName;
                        }
                    }
                }
            }
            else if (style is ParagraphStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Paragraph)
                    {
                        Paragraph paragraph = (Paragraph)element;

                        if (paragraph.Style == style.Name)
                        {
                            paragraph.Style = newName;
                        }
                    }
                    else if (element is Heading)
                    {
                        Heading heading = (Heading)element;

                        if (heading.Style == style.Name)
                        {
                            heading.Style = newName;
                        }
                    }
                }
            }
            else if (style is TableStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Table)
                    {
                        Table table = (Table)element;

                        if (table.Style == style.Name)
                        {
                            table.Style = newName;
                        }
                    }
                }
            }
            else if (style is RowStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Table)
                    {
                        Table table = (Table)element;

                        // Row styles live on each row of a table, not on the table itself.
                        foreach (Row row in table.Rows)
                        {
                            if (row.Style == style.Name)
                            {
                                row.Style = newName;
                            }
                        }
                    }
                }
            }
            else if (style is ColumnStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Table)
                    {
                        Table table = (Table)element;

                        foreach (Column column in table.Columns)
                        {
                            if (column.Style == style.Name)
                            {
                                column.Style = newName;
                            }
                        }
                    }
                }
            }
            else if (style is CellStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Table)
                    {
                        Table table = (Table)element;

                        foreach (Row row in table.Rows)
                        {
                            // Cells are reached through their rows; columns play no part in cell
                            // styles.
                            foreach (Cell cell in row.Cells)
                            {
                                if (cell.Style == style.Name)
                                {
                                    cell.Style = newName;
                                }
                            }
                        }
                    }
                }
            }
            else if (style is SectionStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Section)
                    {
                        Section section = (Section)element;

                        if (section.Style == style.Name)
                        {
                            section.Style = newName;
                        }
                    }
                }
            }
            else if (style is ListStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is List)
                    {
                        List list = (List)element;

                        if (list.Style == style.Name)
                        {
                            list.Style = newName;
                        }
                    }
                }
            }
            else if (style is GraphicStyle)
            {
                foreach (IContentElement element in contentElements)
                {
                    if (element is Drawing.Shape)
                    {
                        Drawing.Shape shape = (Drawing.Shape)element;

                        if (shape.Style == style.Name)
                        {
                            shape.Style = newName;
                        }
                    }
                }
            }

            // After the references change, the definition is renamed in both the automatic and the
            // common styles, so references and definitions agree.
            this.AutomaticStyles.RenameStyle(style, newName);

            this.commonStyles.RenameStyle(style, newName);
        }

        public override IList<IContentElement> GetContentElements()
        {
            return this.content.Body.GetContentElements();
        }

        public Chart Clone()
        {
            // Content, both file tables, meta data, settings and common styles are cloned, and the
            // manifest is cloned only when present. mimeType and outputStream are assigned, so the
            // clone refers to the same output stream object.
            Chart chart = new Chart();

            chart.content = content.Clone();
            chart.inputFileTable = this.inputFileTable.Clone();
            chart.customFileTable = this.customFileTable.Clone();
            chart.isTemplate = this.isTemplate;

            if (this.manifest != null)
            {
                chart.manifest = manifest.Clone();
            }

            // Unlike manifest, metaData, settings and commonStyles are cloned without a null
            // check, so they must be set before Clone is called.
            chart.metaData = this.metaData.Clone();
            chart.mimeType = mimeType;
            chart.outputStream = outputStream;
            chart.settings = settings.Clone();
            chart.commonStyles = commonStyles.Clone();
            
            return chart;
        }

        public override void Save(string file)
        {
            this.Save(file, false);
        }

        public override void Save(string file, bool overwrite)
        {
            FileMode mode = FileMode.CreateNew;

            if (overwrite)
            {
                mode = FileMode.Create;
            }

            using (Stream stream = new FileStream(file, mode, FileAccess.Write))
            {
                // The file stream is closed when the using block ends. CreateOutputStream has
                // already finished the archive by then.
                CreateOutputStream(stream);
            }
        }

        public override void Save(Stream stream)
        {
            CreateOutputStream(stream);
        }

        public override Stream GetStream()
        {
            // The memory stream is returned at position 0; the caller owns it and must dispose it.
            Stream stream = new MemoryStream();
            CreateOutputStream(stream);
            stream.Position = 0;
            return stream;
        }

        public override byte[] GetBytes()
        {
            byte[] data = null;

            using (MemoryStream stream = new MemoryStream())
            {
                CreateOutputStream(stream);
                // After writing, the stream position marks how many bytes were written, so exactly
                // that many are copied out of the buffer.
                data = new byte[stream.Position];
                Array.Copy(stream.ToArray(), 0, data, 0, data.Length);
            }

            return data;
        }

        /// <summary>
        /// Writes the whole package to the given stream. A fresh manifest is built on every save:
        /// each part gets a manifest entry as it is written. The manifest itself is written after
        /// content, meta, styles and settings. Shared images, OLE objects and custom files follow
        /// it and get no manifest entries here. The mimetype entry comes first, as ODF packages
        /// require.
        /// </summary>
        private ZipOutputStream CreateOutputStream(Stream inputStream)
        {
            outputStream = new ZipOutputStream(inputStream);
            // Sets compression level 5 for the entries that follow.
            outputStream.SetLevel(5);

            manifest = new Manifest();
            // Cleared so paths recorded by an earlier save on this instance do not carry over.
            writtenFilePaths.Clear();

            // The template flag decides between the chart and chart-template media types. That
            // type is used for both the mimetype entry and the manifest's root entry.
            if (isTemplate)
            {
                mimeType = "application/vnd.oasis.opendocument.chart-template";
            }
            else
            {
                mimeType = "application/vnd.oasis.opendocument.chart";
            }

            FileEntry mimeTypeEntry = new FileEntry("/", mimeType);
            manifest.fileEntryTable.Add("/", mimeTypeEntry);

            AddFile("mimetype", mimeType.ToString());

            // Created before any part is turned into text. Its images and OLE objects are written
            // after the XML parts, and it is disposed once the archive is finished.
            SharedObjects sharedObjects = SharedObjects.Create();

            if (content != null)
            {
                FileEntry fileEntry = new FileEntry("content.xml", "text/xml");
                manifest.fileEntryTable.Add("content.xml", fileEntry);
                AddFile("content.xml", content.ToString());
            }

            if (metaData != null)
            {
                FileEntry fileEntry = new FileEntry("meta.xml", "text/xml");
                manifest.fileEntryTable.Add("meta.xml", fileEntry);
                AddFile("meta.xml", metaData.ToString());
            }

            if (commonStyles != null)
            {
                FileEntry fileEntry = new FileEntry("styles.xml", "text/xml");
                manifest.fileEntryTable.Add("styles.xml", fileEntry);
                AddFile("styles.xml", commonStyles.ToString());
            }

            // Settings are always turned into text, but settings.xml and its manifest entry are
            // written only when Settings.IsEmpty rejects the result.
            string settingsXml = settings.ToString();

            if (!Settings.IsEmpty(settingsXml))
            {
                FileEntry fileEntry = new FileEntry("settings.xml", "text/xml");
                manifest.fileEntryTable.Add("settings.xml", fileEntry);
                AddFile("settings.xml", settingsXml);
            }
           
            if (manifest != null)
            {
                AddFile("META-INF/manifest.xml", manifest.ToString());
            }

            foreach (string path in sharedObjects.Images.Keys)
            {
                AddFile(path, sharedObjects.Images[path]);
            }

            foreach (string path in sharedObjects.OleObjects.Keys)
            {
                AddFile(path, sharedObjects.OleObjects[path]);
            }

            // Custom files are written last, under the paths they were stored with.
            foreach (string path in customFileTable.Keys)
            {
                AddFile(path, customFileTable[path]);
            }

            // Finishes the zip archive after all entries are written. The stream passed in is not
            // closed here.
            outputStream.Finish();

            SharedObjects.Dispose();

            return outputStream;
        }

        public ChartBody Body
        {
            get { return this.content.Body; }
        }

        public IList<Font> Fonts
        {
            get { return this.content.Fonts; }
        }

        public OfficeScripts OfficeScripts
        {
            get { return this.content.OfficeScripts;  }
        }

        public AutomaticStyles AutomaticStyles
        {
            get { return this.content.AutomaticStyles; }
        }

        /// <summary>
        /// The HTML output converts this value to pixels, falling back to 480 px when the size is
        /// missing or non-positive.
        /// </summary>
        public Size Width
        {
            get { return this.content.Body.Width; }
            set { this.content.Body.Width = value; }
        }

        /// <summary>
        /// The HTML output converts this value to pixels, falling back to 320 px when the size is
        /// missing or non-positive.
        /// </summary>
        public Size Height
        {
            get { return this.content.Body.Height; }
            set { this.content.Body.Height = value; }
        }

        public ChartType Type
        {
            get { return this.content.Body.Type; }
            set { this.content.Body.Type = value; }
        }

        public string Style
        {
            get { return this.content.Body.Style; }
            set { this.content.Body.Style = value; }
        }

        public Legend Legend
        {
            get { return this.content.Body.Legend; }
            set { this.content.Body.Legend = value; }
        }

        public PlotArea PlotArea
        {
            get { return this.content.Body.PlotArea; }
            set { this.content.Body.PlotArea = value; }
        }

        public Title Title
        {
            get { return this.content.Body.Title; }
            set { this.content.Body.Title = value; }
        }

        public Subtitle Subtitle
        {
            get { return this.content.Body.Subtitle; }
            set { this.content.Body.Subtitle = value; }
        }

        public Table Table
        {
            get { return this.content.Body.Table; }
            set { this.content.Body.Table = value; }
        }
    }
}
