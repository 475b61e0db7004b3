using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.IO.Packaging;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents an Open Document format spreadsheet.
    /// </summary>
    public class Spreadsheet : Document
    {
        /// <summary>
        /// Defaults to an empty body, so a newly created spreadsheet has content to serialize
        /// before anything is opened.
        /// </summary>
        internal SpreadsheetContent spreadsheetElement = new SpreadsheetContent();

        /// <summary>
        /// True for a flat XML spreadsheet; the mime type written on save follows it.
        /// </summary>
        internal bool isFlatXml;

        /// <summary>
        /// Creates a new Spreadsheet instance.
        /// </summary>
		public Spreadsheet()
		{
            // Every public constructor passes through here, so the licence is checked before
            // any parsing or writing.
            License.CheckLicense();
		}

        /// <summary>
        /// Creates a new Spreadsheet instance and loads it from a file.
        /// </summary>
        /// <param name="file">The file path string to be loaded.</param>
		public Spreadsheet(string file):this()
		{
			Open(file);
		}

        /// <summary>
        /// Creates a new Spreadsheet instance and loads it from a stream.
        /// </summary>
        /// <param name="stream">The stream to be loaded.</param>
        public Spreadsheet(System.IO.Stream stream)
            : this()
        {
            Open(stream);
        }

        /// <summary>
        /// Used for a spreadsheet embedded in another package. It reads from the container's file
        /// table instead of a stream. Unlike the public constructors, it does not call this(), so
        /// License.CheckLicense is not run on this path.
        /// </summary>
        internal Spreadsheet(string path, FileTable table)
        {
            ReadDoc(path, table);
        }

        /// <summary>
        /// Loads spreadsheet from a file.
        /// </summary>
        /// <param name="file">The file path string to be loaded.</param>
        public override void Open(string file)
        {
            // The file is opened read-only and is closed when Open returns, because all parts are
            // read into the file table during the call.
            using (System.IO.FileStream stream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Open(stream);
            }
        }

        /// <summary>
        /// Loads spreadsheet from a stream.
        /// </summary>
        /// <param name="stream">The stream to be loaded.</param>
        public override void Open(System.IO.Stream stream)
        {            
            // Any ZipException raised while reading the entries is reported as
            // FileFormatException, so callers see a single error type for input that is not a
            // readable package.
            try
            {
                OpenImplementation(stream);
            }
            catch (ZipException)
            {
                throw new FileFormatException("Unsupported file.");
            }

            // Only this exact mime type string switches the document to flat XML mode. That mode
            // then decides which mime type WriteDoc writes on save. Any other value, including a
            // missing one, leaves isFlatXml unchanged.
            bool compatibilityMode = mimeType == "application/x-vnd.oasis.opendocument.spreadsheet";

            if (compatibilityMode)
            {
                this.isFlatXml = true;
            }

            byte[] manifestBytes = inputFileTable["META-INF/manifest.xml"];

            if (manifestBytes != null)
            {
                manifest = new Manifest(manifestBytes);
            }

            // Content.xml is the only required part: without it the open fails. Manifest, meta,
            // styles and settings are optional, and the matching field keeps its previous value
            // when the part is absent.
            byte[] contentBytes = inputFileTable["content.xml"];

            if (contentBytes != null)
            {
                spreadsheetElement = new SpreadsheetContent(contentBytes, this);
            }
            else
            {
                throw new FileFormatException("Unsupported file.");
            }

            byte[] metaBytes = inputFileTable["meta.xml"];

            if (metaBytes != null)
            {
                metaData = new MetaData(metaBytes);
            }

            byte[] stylesBytes = inputFileTable["styles.xml"];

            if (stylesBytes != null)
            {
                commonStyles = new Styles.CommonStyles(stylesBytes, this);
            }

            byte[] settingsBytes = inputFileTable["settings.xml"];

            if (settingsBytes != null)
            {
                settings = new Settings(settingsBytes);
            }
        }

        /// <summary>
        /// Loads the parts of an embedded document from the folder given by path inside the
        /// container table. Here every part is optional, content.xml included; a missing part
        /// leaves the default field value.
        /// </summary>
        internal void ReadDoc(string path, FileTable table)
        {
            string pathCopy = path;

            // A leading "./" or "/" is dropped. For example, "./Obj1" and "/Obj1" both become
            // "Obj1".
            if (pathCopy.StartsWith("./"))
            {
                pathCopy = pathCopy.Substring(2);
            }
            else if (pathCopy.StartsWith(@"/"))
            {
                pathCopy = pathCopy.Substring(1);
            }

            // Makes sure the path ends with a separator, so the part names can be appended
            // directly. For example, "Object 1" becomes "Object 1/content.xml".
            if (!pathCopy.EndsWith("/"))
            {
                pathCopy = pathCopy + "/";
            }

            byte[] contentBytes = table[pathCopy + "content.xml"];

            if (contentBytes != null)
            {
                spreadsheetElement = new SpreadsheetContent(contentBytes, this);
            }

            byte[] manifestBytes = table[pathCopy + "META-INF/manifest.xml"];

            if (manifestBytes != null)
            {
                manifest = new Manifest(manifestBytes);
            }

            byte[] metaBytes = table[pathCopy + "meta.xml"];

            if (metaBytes != null)
            {
                metaData = new MetaData(metaBytes);
            }

            byte[] stylesBytes = table[pathCopy + "styles.xml"];

            if (stylesBytes != null)
            {
                commonStyles = new Styles.CommonStyles(stylesBytes, this);
            }

            byte[] settingsBytes = table[pathCopy + "settings.xml"];

            if (settingsBytes != null)
            {
                settings = new Settings(settingsBytes);
            }
        }

        /// <summary>
        /// Renames a style and updates any dependencies in the document.
        /// </summary>
        /// <param name="style">The style to rename.</param>
        /// <param name="newName">The new name of the style.</param>
        public void RenameStyle(Styles.Style style, string newName)
        {
            IList<IContentElement> elements = GetContentElements();

            // Only one branch runs for a given style, so each style kind updates just the element
            // kinds that reference it.
            Styles.TextStyle textStyle = style as Styles.TextStyle;

            if (textStyle != null)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is AttributedText)
                    {
                        AttributedText attributedText = (AttributedText)contentElement;

                        if (attributedText.Style == style.Name)
                        {
                            attributedText.Style = newName;
                        }
                    }
                    else if (contentElement is Hyperlink)
                    {
                        Hyperlink hyperlink = (Hyperlink)contentElement;

                        if (hyperlink.Style == style.Name)
                        {
                            hyperlink.Style = newName;
                        }
                    }                        
                }
            }
            else if (style is Styles.ParagraphStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Paragraph)
                    {
                        Paragraph paragraph = (Paragraph)contentElement;

                        if (paragraph.Style == style.Name)
                        {
                            paragraph.Style = newName;
                        }
                    }
                    else if (contentElement is Heading)
                    {
                        Heading heading = (Heading)contentElement;

                        if (heading.Style == style.Name)
                        {
                            heading.Style = newName;
                        }
                    }                        
                }
            }
            else if (style is Styles.TableStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Table)
                    {
                        Table table = (Table)contentElement;

                        if (table.Style == style.Name)
                        {
                            table.Style = newName;
                        }
                    }
                }
            }
            else if (style is Styles.RowStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Table)
                    {
                        foreach (Row row in ((Table)contentElement).Rows)
                        {
                            if (row.Style == style.Name)
                            {
                                row.Style = newName;
                            }
                        }
                    }
                }
            }
            else if (style is Styles.ColumnStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Table)
                    {
                        foreach (Column column in ((Table)contentElement).Columns)
                        {
                            if (column.Style == style.Name)
                            {
                                column.Style = newName;
                            }
                        }
                    }
                }
            }
            else if (style is Styles.CellStyle)
            {
                // Cell styles are matched on every cell of every row in each table. Rows and
                // columns that name the style are left alone.
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Table)
                    {
                        foreach (Row row in ((Table)contentElement).Rows)
                        {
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
            else if (style is Styles.SectionStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Section)
                    {
                        Section section = (Section)contentElement;

                        if (section.Style == style.Name)
                        {
                            section.Style = newName;
                        }
                    }
                }
            }
            else if (style is Styles.ListStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is List)
                    {
                        List list = (List)contentElement;

                        if (list.Style == style.Name)
                        {
                            list.Style = newName;
                        }
                    }
                }
            }
            else if (style is Styles.GraphicStyle)
            {
                foreach (IContentElement contentElement in elements)
                {
                    if (contentElement is Independentsoft.Office.Odf.Drawing.Shape)
                    {
                        Independentsoft.Office.Odf.Drawing.Shape shape = (Independentsoft.Office.Odf.Drawing.Shape)contentElement;

                        if (shape.Style == style.Name)
                        {
                            shape.Style = newName;
                        }
                    }
                }
            }

            AutomaticStyles.RenameStyle(style, newName);
            // This assumes commonStyles is set, either from styles.xml or from the defaults,
            // otherwise it throws.
            commonStyles.RenameStyle(style, newName);
        }

        /// <summary>
        /// Gets a list of all content elements in the spreadsheet.
        /// </summary>
        /// <returns>A list of IContentElement instances.</returns>
		public override IList<IContentElement> GetContentElements()
		{
            return spreadsheetElement.Body.GetContentElements();
		}        

        public override void SaveAsHtml(string file)
        {
            SaveAsHtml(file, false);
        }

        public override void SaveAsHtml(string file, bool overwrite)
        {
            using (FileStream stream = new FileStream(file, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write))
            {
                SaveAsHtml(stream);
            }
        }

        public override void SaveAsHtml(System.IO.Stream stream)
        {
            byte[] data = new System.Text.UTF8Encoding().GetBytes(GetHtml());
            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Writes every table as an HTML table, one row per row and the text of each cell.
        /// </summary>
        public override string GetHtml()
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"UTF-8\"><title>Spreadsheet</title></head><body>");

            foreach (Table table in Tables)
            {
                html.Append("<table border=\"1\">");

                if (table.Name != null)
                {
                    html.Append("<caption>" + OdfHtmlUtil.HtmlEncode(table.Name) + "</caption>");
                }

                foreach (Row row in table.GetAllRows())
                {
                    html.Append("<tr>");

                    foreach (Cell cell in row.Cells)
                    {
                        System.Text.StringBuilder text = new System.Text.StringBuilder();

                        foreach (IContentElement element in cell.GetContentElements())
                        {
                            if (element is Text)
                            {
                                text.Append(((Text)element).Value);
                            }
                        }

                        html.Append("<td>" + OdfHtmlUtil.HtmlEncode(text.Length > 0 ? text.ToString() : cell.Value ?? "") + "</td>");
                    }

                    html.Append("</tr>");
                }

                html.Append("</table>");
            }

            html.Append("</body></html>");
            return html.ToString();
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A Spreadsheet instance.</returns>
		public Spreadsheet Clone()
		{
			Spreadsheet copySpreadsheet	= new Spreadsheet();

			copySpreadsheet.spreadsheetElement	= spreadsheetElement.Clone();			
			copySpreadsheet.inputFileTable			= inputFileTable.Clone();
			copySpreadsheet.customFileTable     = customFileTable.Clone();
            copySpreadsheet.isFlatXml            = isFlatXml;

            // The manifest can be null when the source package had none, so it is cloned only when
            // present.
            if (manifest != null)
            {
                copySpreadsheet.manifest = manifest.Clone();
            }

			copySpreadsheet.metaData = metaData.Clone();          
            copySpreadsheet.mimeType = mimeType;            
            copySpreadsheet.outputStream = outputStream;
            copySpreadsheet.settings = settings.Clone();            
            copySpreadsheet.commonStyles = commonStyles.Clone();

			return copySpreadsheet;
		}

        /// <summary>
        /// Saves spreadsheet to a file.
        /// </summary>
        /// <param name="file">The file path string to be saved.</param>
        public override void Save(string file)
        {
            Save(file, false);
        }

        /// <summary>
        /// Saves spreadsheet to a file.
        /// </summary>
        /// <param name="file">The file path string to be saved.</param>
        /// <param name="overwrite">True if the destination file can be overwritten; otherwise, false.</param>
        public override void Save(string file, bool overwrite)
        {
            // By default CreateNew is used, so saving to an existing path throws instead of
            // replacing the file.
            FileMode mode = FileMode.CreateNew;

            if (overwrite)
            {
                mode = FileMode.Create;
            }

            using (FileStream docxStream = new FileStream(file, mode, FileAccess.Write))
            {
                WriteDoc(docxStream);
            }
        }

        /// <summary>
        /// Saves spreadsheet to a stream.
        /// </summary>
        /// <param name="stream">The stream to be saved.</param>
        public override void Save(System.IO.Stream stream)
        {
            WriteDoc(stream);
        }

        /// <summary>
        /// Gets spreadsheet as a stream.
        /// </summary>
        /// <returns>An instance of System.IO.Stream which represents the spreadsheet.</returns>
        public override System.IO.Stream GetStream()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            WriteDoc(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Gets spreadsheet as a byte array.
        /// </summary>
        /// <returns>A byte array.</returns>
        public override byte[] GetBytes()
        {
            byte[] bytes = null;

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {                
                WriteDoc(stream);

                // Position gives the number of bytes written to the package, since nothing has
                // seeked back. The copy is then trimmed to that length.
                bytes = new byte[stream.Position];

                Array.Copy(stream.ToArray(), 0, bytes, 0, bytes.Length);
            }

            return bytes;
        }

        /// <summary>
        /// Builds the package in a fixed order: mimetype first, then the main XML parts, then the
        /// manifest, then the extra files. The manifest is written only after every entry has been
        /// registered, so all parts written earlier are listed in it. Returns the zip stream,
        /// already finished.
        /// </summary>
        private ZipOutputStream WriteDoc(System.IO.Stream stream)
        {
            outputStream = new ZipOutputStream(stream);
            outputStream.SetLevel(5);

            // Keeps the manifest that was loaded so CopyFile can carry over entries for files that
            // were not regenerated. The field is replaced by a fresh manifest that is rebuilt from
            // what gets written.
            Manifest previousManifest = manifest;

            manifest = new Manifest();

            if (this.isFlatXml)
            {
                mimeType = "application/x-vnd.oasis.opendocument.spreadsheet";
            }
            else
            {
                mimeType = "application/vnd.oasis.opendocument.spreadsheet";
            }                    

            FileEntry manifestEntry = new FileEntry("/", mimeType);
            manifest.fileEntryTable.Add("/", manifestEntry);
            // The mimetype entry is written before any other entry.
            AddFile("mimetype", mimeType.ToString());

            // The context is shared with the serializers called below; registering the new
            // manifest here lets them add entries to it while their parts are written. It is
            // removed again once the archive is finished.
            SharedObjects context = SharedObjects.Create();
            context.Manifest = manifest;

            if (spreadsheetElement != null)
            {
                FileEntry contentEntry = new FileEntry("content.xml", "text/xml");
                manifest.fileEntryTable.Add("content.xml", contentEntry);
                AddFile("content.xml", spreadsheetElement.ToString());
            }

            if (metaData != null)
            {
                FileEntry metaEntry = new FileEntry("meta.xml", "text/xml");
                manifest.fileEntryTable.Add("meta.xml", metaEntry);
                AddFile("meta.xml", metaData.ToString());
            }

            if (commonStyles != null)
            {
                FileEntry stylesEntry = new FileEntry("styles.xml", "text/xml");
                manifest.fileEntryTable.Add("styles.xml", stylesEntry);
                AddFile("styles.xml", commonStyles.ToString());
            }

            // Settings.xml is written and listed in the manifest only when its content differs
            // from the default. A document with default settings therefore saves without a
            // settings part. This assumes settings is not null, which the constructors alone do
            // not guarantee.
            string settingsContent = settings.ToString();

            if (!Settings.IsEmpty(settingsContent))
            {
                FileEntry settingsEntry = new FileEntry("settings.xml", "text/xml");
                manifest.fileEntryTable.Add("settings.xml", settingsEntry);
                AddFile("settings.xml", settingsContent);
            }

            // These three loops only register manifest entries for the extra files. Their bytes
            // are written after the manifest, in the same key order.
            foreach (string file in context.Images.Keys)
            {                       
                AddManifestEntry(manifest, previousManifest, file);
            }

            foreach (string file in context.OleObjects.Keys)
            {                        
                AddManifestEntry(manifest, previousManifest, file);
            }

            foreach (string file in context.EmbeddedDocuments.Keys)
            {                        
                AddManifestEntry(manifest, previousManifest, file);
            }

            // Manifest was reassigned above and is never null at this point, so the manifest part
            // is always written.
            if (manifest != null)
            {
                AddFile("META-INF/manifest.xml", manifest.ToString());
            }

            foreach (string file in context.Images.Keys)
            {
                AddFile(file, context.Images[file]);
            }

            foreach (string file in context.OleObjects.Keys)
            {
                AddFile(file, context.OleObjects[file]);
            }

            foreach (string file in context.EmbeddedDocuments.Keys)
            {
                AddFile(file, context.EmbeddedDocuments[file]);
            }

            // Files kept from the source package are written last, as raw bytes. They are not
            // added to the new manifest here.
            foreach (string file in customFileTable.Keys)
            {
                AddFile(file, customFileTable[file]);
            }

            outputStream.Finish();

            // Removes the per-save context, so a later save starts with a fresh one.
            SharedObjects.Dispose();

            return outputStream;
        }

		// Spreadsheet content
        /// <summary>
        /// Gets spreadsheet tables.
        /// </summary>
        public IList<Table> Tables
        {
            get
            {
                return spreadsheetElement.Body.tables;
            }
        }

        /// <summary>
        /// Gets database named areas, database ranges, database selections, named expressions, and named ranges.
        /// </summary>
        public IList<NamedElement> NamedElements
        {
            get
            {
                return spreadsheetElement.Body.namedElements;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value which specifies if the spreadsheet data is safe from unauthorized modification and calculation.
        /// </summary>
        public bool IsProtected
        {
            get
            {
                return spreadsheetElement.Body.isProtected;
            }
            set
            {
                spreadsheetElement.Body.isProtected = value;
            }
        }

        /// <summary>
        /// Gets or sets an encoded document key which is associated with the spreadsheet.
        /// </summary>
        public string ProtectionKey
        {
            get
            {
                return spreadsheetElement.Body.protectionKey;
            }
            set
            {
                spreadsheetElement.Body.protectionKey = value;
            }
        }

        /// <summary>
        /// Gets or sets if the spreadsheet is case sensitive.
        /// </summary>
        public bool IsCaseSensitive
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.isCaseSensitive ?? true;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.isCaseSensitive = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value specifies that the application will use the accuracy of a displayed number in all computations.
        /// </summary>
        public bool UsePrecisionAsShown
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.usePrecisionAsShown;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.usePrecisionAsShown = value;
            }
        }

        /// <summary>
        /// Gets or sets if the search criteria is matched against the complete content of a cell.
        /// </summary>
        public bool ApplySearchCriteriaToWholeCell
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.applySearchCriteriaToWholeCell ?? true;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.applySearchCriteriaToWholeCell = value;
            }
        }

        /// <summary>
        /// Gets or sets if cells are automatically used as data labels.
        /// </summary>
        public bool AutomaticallyFindLabels
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.automaticallyFindLabels ?? true;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.automaticallyFindLabels = value;
            }
        }

        /// <summary>
        /// Gets or sets if regular expressions are uses in for search and replace operations.
        /// </summary>
        public bool UseRegularExpressions
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.useRegularExpressions ?? true;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.useRegularExpressions = value;
            }
        }        
        
        /// <summary>
        /// Gets or sets a two-digit value which describes the beginning of a range of 100 years which is used to interpret two digit year values as full year numbers.
        /// </summary>
        public int StartYear
        {
            // The value is stored as given, without any range check against the two-digit rule.
            get
            {
                return spreadsheetElement.Body.calculationSettings.startYear;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.startYear = value;
            }
        }

        /// <summary>
        /// Gets or sets the starting type date.
        /// </summary>
        public CellValueType StartDateType
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.startDateType;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.startDateType = value;
            }
        }


        /// <summary>
        /// Gets or sets the starting date.
        /// </summary>
        public String StartDate
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.startDate;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.startDate = value;
            }
        }

        /// <summary>
        /// Gets or sets if iterations are used during calculations to resolve circular dependencies (A depends on B which depends on A).
        /// </summary>
        public bool IterationStatus
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.iterationStatus;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.iterationStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of iterations.
        /// </summary>
        public int IterationStep
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.iterationStep;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.iterationStep = value;
            }
        }

        /// <summary>
        /// Gets or sets the point when enough iterations have been calculated.
        /// </summary>
        public double IterationMaximumDifference
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings.iterationMaximumDifference;
            }
            set
            {
                spreadsheetElement.Body.calculationSettings.iterationMaximumDifference = value;
            }
        }

        /// <summary>
        /// Gets a list of Font instance which represents the spreadsheet fonts.
        /// </summary>
        public IList<Styles.Font> Fonts
        {
            get
            {
                return spreadsheetElement.Fonts;
            }
        }

        /// <summary>
        /// Gets spreadsheet OfficeScripts instance which defines the spreadsheet scripts.
        /// </summary>
        public OfficeScripts OfficeScripts
        {
            get
            {
                return spreadsheetElement.OfficeScripts;
            }
        }

        /// <summary>
        /// Gets spreadsheet AutomaticStyles instance which defines the spreadsheet style declarations in the current XML document.
        /// </summary>
        public Styles.AutomaticStyles AutomaticStyles
        {
            get
            {
                return spreadsheetElement.AutomaticStyles;
            }
        }

        /// <summary>
        /// Gets CalculationSettings instance which defines the spreadsheet calculation settings.
        /// </summary>
        public CalculationSettings CalculationSettings
        {
            get
            {
                return spreadsheetElement.Body.calculationSettings;
            }
        }

        /// <summary>
        /// Gets a collection of LabelRange instances wich defines default cell ranges that are addressed by specified column and row header labels.
        /// </summary>
        public IList<LabelRange> LabelRanges
        {
            get
            {
                return spreadsheetElement.Body.labelRanges;
            }
        }

        /// <summary>
        /// Gets a list of ContentValidation instances wich defines the data validation information for the spreadsheet.
        /// </summary>
        public IList<ContentValidation> ContentValidations
        {
            get
            {
                return spreadsheetElement.Body.contentValidations;
            }
        }
    }
}
