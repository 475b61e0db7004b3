/*
 * Represents an OpenDocument chart as a parsed content part plus the package parts kept by the
 * base Document: manifest, meta data, common styles, settings and pictures. An internal
 * constructor fills these from the parts under one folder of a FileTable. Most public properties
 * pass straight through to the chart body in the content part. Saving rebuilds the manifest, then
 * writes the mimetype, the XML parts, buffered files and pictures into a new zip stream.
 * RenameStyle updates the style references in the content and then the style definitions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Charts
{
    public class Chart : Document
    {
        /// <summary>
        /// Starts as an empty OfficeChart, so a chart made with the public constructor already has
        /// a body and the pass-through properties work; Create replaces it only when content.xml is
        /// found.
        /// </summary>
        internal OfficeChart documentContent = new OfficeChart();

        public Chart()
        {
        }

        /// <summary>
        /// Builds the chart from parts already held in a FileTable rather than from a stream or
        /// folder.
        /// </summary>
        internal Chart(string rootFolder, FileTable fileTable)
        {
            Create(rootFolder, fileTable);
        }

        /// <summary>
        /// Looks up five part paths under rootFolder. A part whose lookup returns null leaves its
        /// current value unchanged. For example, "./Object 1" on a system whose separator is '/'
        /// becomes "Object 1/", so the content key is "Object 1/content.xml".
        /// </summary>
        internal void Create(string rootFolder, FileTable fileTable)
        {
            // Removes a leading dot and platform separator, two characters in all, so the keys
            // match the FileTable's paths without that prefix.
            if (rootFolder.StartsWith("." + Path.DirectorySeparatorChar))
            {
                rootFolder = rootFolder.Substring(2);
            }

            // Makes sure a trailing slash is present, so the part names can be appended directly.
            if (!rootFolder.EndsWith("/"))
            {
                rootFolder += "/";
            }

            byte[] content = fileTable[rootFolder + "content.xml"];

            if (content != null)
            {
                documentContent = new OfficeChart(content, this);
            }

            byte[] manifest = fileTable[rootFolder + "META-INF/manifest.xml"];

            if (manifest != null)
            {
                manifestFile = new Manifest(manifest);
            }

            byte[] metaData = fileTable[rootFolder + "meta.xml"];

            if (metaData != null)
            {
                metaDataFile = new MetaData(metaData);
            }

            byte[] styles = fileTable[rootFolder + "styles.xml"];

            if (styles != null)
            {
                commonStyles = new CommonStyles(styles, this);
            }

            byte[] settings = fileTable[rootFolder + "settings.xml"];

            if (settings != null)
            {
                settingsFile = new Settings(settings);
            }
        }

        public override void Open(Stream stream)
        {
        }

        public override void Open(string folder)
        {
        }

        /// <summary>
        /// Matches elements by comparing their Style string with style.Name, and the kind of style
        /// decides which elements are checked. Text styles apply to attributed text and hyperlinks,
        /// paragraph styles to paragraphs and headings, and graphic styles to shapes. Row, column
        /// and cell styles are looked up inside each table. A style of any other type changes no
        /// element, but the two style collections are still asked to rename it.
        /// </summary>
        public void RenameStyle(Style style, string newName)
        {
            // Only the elements in the list returned by GetContentElements are tested; the loops
            // below reach rows, columns and cells only through tables in that list.
            foreach (IContentElement element in GetContentElements())
            {
                if (style is TextStyle)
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
                        Hyperlink hyperlink = (Hyperlink)element;

                        if (hyperlink.Style == style.Name)
                        {
                            hyperlink.Style = newName;
                        }
                    }
                }
                else if (style is ParagraphStyle)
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
                else if (style is TableStyle)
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
                else if (style is RowStyle)
                {
                    if (element is Table)
                    {
                        Table table = (Table)element;

                        // A table's own style is not touched here; only its rows are compared.
                        foreach (Row row in table.Rows)
                        {
                            if (row.Style == style.Name)
                            {
                                row.Style = newName;
                            }
                        }
                    }
                }
                else if (style is ColumnStyle)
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
                else if (style is CellStyle)
                {
                    if (element is Table)
                    {
                        Table table = (Table)element;

                        foreach (Row row in table.Rows)
                        {
                            // Cells are reached through their rows, so every cell of every row in
                            // the table is compared.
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
                else if (style is SectionStyle)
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
                else if (style is ListStyle)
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
                else if (style is GraphicStyle)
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

            // Element references have been rewritten from the old name above; now the definitions
            // in the content's automatic styles and in the common styles are renamed.
            AutomaticStyles.RenameStyle(style, newName);
            commonStyles.RenameStyle(style, newName);
        }
     
        /// <summary>
        /// Delegates to the chart body, so the list reflects the body as it is at the time of the
        /// call.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return documentContent.Body.GetContentElements();
        }

        /// <summary>
        /// The content, file table and picture files are cloned. The meta data, settings and common
        /// styles are also cloned, with no null check. The manifest is cloned only if present. The
        /// package flags, the folder string and the current zip writer are copied as they are, so
        /// both charts refer to the same writer object until one of them saves and gets a new one.
        /// </summary>
        public Chart Clone()
        {
            Chart chart = new Chart();
            chart.documentContent = documentContent.Clone();
            chart.fileTable = fileTable.Clone();
            chart.pictureFiles = pictureFiles.Clone();
            chart.packageName = packageName;

            if (manifestFile != null)
            {
                chart.manifestFile = manifestFile.Clone();
            }

            chart.metaDataFile = metaDataFile.Clone();
            chart.packageFolder = packageFolder;
            chart.zipStreamWriter = zipStreamWriter;
            chart.settingsFile = settingsFile.Clone();
            chart.commonStyles = commonStyles.Clone();
            return chart;
        }

        public override void Save(string file)
        {
            Save(file, false);
        }

        /// <summary>
        /// Without overwrite, FileMode.CreateNew makes the FileStream constructor throw if the file
        /// already exists; FileMode.Create truncates an existing file instead.
        /// </summary>
        public override void Save(string file, bool overwrite)
        {
            FileMode mode = FileMode.CreateNew;

            if (overwrite)
            {
                mode = FileMode.Create;
            }

            using (FileStream stream = new FileStream(file, mode, FileAccess.Write))
            {
                Save(stream);
            }
        }

        public override void Save(Stream stream)
        {
            SaveInternal(stream);
        }

        /// <summary>
        /// The caller gets back the ZipStreamWriter wrapped around the MemoryStream, not the
        /// MemoryStream itself.
        /// </summary>
        public override Stream GetStream()
        {
            MemoryStream memoryStream = new MemoryStream();
            return SaveInternal(memoryStream);
        }

        /// <summary>
        /// Saves into a memory stream and keeps only the bytes up to its final position. For
        /// example, if 2048 bytes were written, Position is 2048 and exactly that many bytes are
        /// copied from ToArray.
        /// </summary>
        public override byte[] GetBytes()
        {
            byte[] bytes = null;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                SaveInternal(memoryStream);
                bytes = new byte[memoryStream.Position];
                Array.Copy(memoryStream.ToArray(), 0, bytes, 0, bytes.Length);
            }

            return bytes;
        }

        /// <summary>
        /// Every save creates a new writer and a new manifest, so whatever manifest was loaded or
        /// cloned is replaced by one listing only the parts written here. The writer is kept in
        /// zipStreamWriter and returned after Finish.
        /// </summary>
        private ZipStreamWriter SaveInternal(Stream stream)
        {
            zipStreamWriter = new ZipStreamWriter(stream);
            // The compression level handed to the zip writer.
            int i = 5;

            zipStreamWriter.SetLevel(i);
            manifestFile = new Manifest();

            // When packageName is set, each save generates a fresh GUID folder name followed by a
            // slash; otherwise the folder is empty.
            if (packageName)
            {
                packageFolder = Guid.NewGuid() + "/";
            }
            else
            {
                packageFolder = "";
            }

            // The manifest's root entry "/" carries the chart media type, matching the mimetype
            // entry written next.
            FileEntry manifestFileEntry = new FileEntry("/", "application/vnd.oasis.opendocument.chart");
            manifestFile.entries.Add("/", manifestFileEntry);
            // The mimetype entry is written before any other entry, so it comes first in the
            // archive, as ODF packages expect.
            SetEntry("mimetype", "application/vnd.oasis.opendocument.chart");

            // The shared buffers are fetched before the parts are serialized and read only after,
            // so anything placed in them during the ToString calls below is written to the package
            // too.
            PackageBuffers buffers = PackageBuffers.GetBuffers();

            // Each XML part is written only when its object is present, and its manifest entry is
            // added at the same time, so the manifest lists exactly the parts written.
            if (documentContent != null)
            {
                FileEntry documentFileEntry = new FileEntry("content.xml", "text/xml");
                manifestFile.entries.Add("content.xml", documentFileEntry);
                SetEntry("content.xml", documentContent.ToString());
            }

            if (metaDataFile != null)
            {
                FileEntry metaDataFileEntry = new FileEntry("meta.xml", "text/xml");
                manifestFile.entries.Add("meta.xml", metaDataFileEntry);
                SetEntry("meta.xml", metaDataFile.ToString());
            }

            if (commonStyles != null)
            {
                FileEntry commonStylesFileEntry = new FileEntry("styles.xml", "text/xml");
                manifestFile.entries.Add("styles.xml", commonStylesFileEntry);
                SetEntry("styles.xml", commonStyles.ToString());
            }

            string settings = settingsFile.ToString();

            if (!Settings.IsValid(settings))
            {
                FileEntry settingsFileEntry = new FileEntry("settings.xml", "text/xml");
                manifestFile.entries.Add("settings.xml", settingsFileEntry);
                SetEntry("settings.xml", settings);
            }

            if (manifestFile != null)
            {
                // The manifest is serialized after all the entries above have been added. The
                // buffered files and pictures written below are not added to manifestFile.entries
                // in this method.
                SetEntry("META-INF/manifest.xml", manifestFile.ToString());
            }

            foreach (string key in buffers.bytesFileTable.Keys)
            {
                SetEntry(key, buffers.bytesFileTable[key]);
            }

            foreach (string key in buffers.stringFileTable.Keys)
            {
                SetEntry(key, buffers.stringFileTable[key]);
            }

            // Picture files are written under the keys they are stored with in pictureFiles.
            foreach (string key in pictureFiles.Keys)
            {
                SetEntry(key, pictureFiles[key]);
            }

            // Finish completes the zip archive on the underlying stream; the buffers are released
            // only after that, once all their entries have been written.
            zipStreamWriter.Finish();

            PackageBuffers.ReleaseBuffers();

            return zipStreamWriter;
        }

        /// <summary>
        /// The chart body inside the content part; the size, type, style, legend, plot area, titles
        /// and table properties below all read and write this body.
        /// </summary>
        public ChartBody Body
        {
            get
            {
                return documentContent.Body;
            }
        }

        public IList<Font> Fonts
        {
            get
            {
                return documentContent.Fonts;
            }
        }

        public OfficeScripts OfficeScripts
        {
            get
            {
                return documentContent.Scripts;
            }
        }

        /// <summary>
        /// The automatic styles of the content part, which are the same collection that RenameStyle
        /// updates.
        /// </summary>
        public AutomaticStyles AutomaticStyles
        {
            get
            {
                return documentContent.AutomaticStyles;
            }
        }

        /// <summary>
        /// Setting this writes straight to the body, so it takes effect in the content part on the
        /// next save.
        /// </summary>
        public Size Width
        {
            get
            {
                return documentContent.Body.Width;
            }
            set
            {
                documentContent.Body.Width = value;
            }
        }

        public Size Height
        {
            get
            {
                return documentContent.Body.Height;
            }
            set
            {
                documentContent.Body.Height = value;
            }
        }

        public ChartType Type
        {
            get
            {
                return documentContent.Body.Type;
            }
            set
            {
                documentContent.Body.Type = value;
            }
        }

        public string Style
        {
            get
            {
                return documentContent.Body.Style;
            }
            set
            {
                documentContent.Body.Style = value;
            }
        }

        public Legend Legend
        {
            get
            {
                return documentContent.Body.Legend;
            }
            set
            {
                documentContent.Body.Legend = value;
            }
        }

        public PlotArea PlotArea
        {
            get
            {
                return documentContent.Body.PlotArea;
            }
            set
            {
                documentContent.Body.PlotArea = value;
            }
        }

        public Title Title
        {
            get
            {
                return documentContent.Body.Title;
            }
            set
            {
                documentContent.Body.Title = value;
            }
        }

        public Subtitle Subtitle
        {
            get
            {
                return documentContent.Body.Subtitle;
            }
            set
            {
                documentContent.Body.Subtitle = value;
            }
        }

        /// <summary>
        /// Gets or replaces the table element held by the body.
        /// </summary>
        public Table Table
        {
            get
            {
                return documentContent.Body.Table;
            }
            set
            {
                documentContent.Body.Table = value;
            }
        }
    }
}
