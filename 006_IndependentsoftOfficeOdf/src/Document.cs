using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Independentsoft.IO.Packaging;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    ///  Provides an abstract class for text documents.
    /// </summary>
	public abstract class Document
	{
        /// <summary>
        /// One Crc instance is shared by every AddFile call, so it must be reset before each entry
        /// is checksummed.
        /// </summary>
        private Crc crc = new Crc();
        internal ZipOutputStream outputStream;
        /// <summary>
        /// Paths are compared ordinal and case-insensitive. A second AddFile whose path differs
        /// only in letter case is dropped as a duplicate.
        /// </summary>
        internal HashSet<string> writtenFilePaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        internal UTF8Encoding utf8 = new UTF8Encoding();

        internal FileTable inputFileTable = new FileTable();
        internal FileTable customFileTable = new FileTable();

        internal string mimeType;
        internal string grddlTransformationContent;
        internal string grddlTransformationStyles;
        internal string grddlTransformationMeta;

        internal MetaData metaData = new MetaData();
        internal CommonStyles commonStyles = new CommonStyles();
        internal Settings settings = new Settings();

        internal bool isTemplate;
        internal string Version;

        internal Manifest manifest;
        internal byte[] customRdf;
        internal byte[] manifestRdf;

        /// <summary>
        /// Loads a package from the specified file.
        /// </summary>
        /// <param name="file">A String that contains the name of the file to load.</param>
		public abstract void	Open(String file);
        /// <summary>
        /// Loads a package from the specified stream.
        /// </summary>
        /// <param name="stream">A System.IO.Stream that contains the package data.</param>
        public abstract void Open(Stream stream);

        /// <summary>
        /// Saves the package in the specified file.
        /// </summary>
        /// <param name="file">A String that contains the file path to save the package.</param>
        public abstract void Save(String file);
        /// <summary>
        /// Saves the package in the specified file.
        /// </summary>
        /// <param name="file">A String that contains the file path to save the package.</param>
        /// <param name="overwrite">True to allow overwriting existing files; false otherwise. The default value is false.</param>
        public abstract void Save(String file, bool overwrite);
        /// <summary>
        /// Saves the package into the specified Stream.
        /// </summary>
        /// <param name="stream">A System.IO.Stream that represents the Stream for the package data.</param>
        public abstract void Save(Stream stream);
        /// <summary>
        /// Returns the package as byte array.
        /// </summary>
        /// <returns>An array of byte that represents the package.</returns>
        public abstract byte[] GetBytes();
        /// <summary>
        /// Returns the package as a System.IO.Stream.
        /// </summary>
        /// <returns>A System.IO.Stream that represents the package.</returns>
        public abstract Stream GetStream();
        
        /// <summary>
        /// Saves the package as HTML file in the specified file.
        /// </summary>
        /// <param name="file">A String that contains the file path to save the package.</param>
        public abstract void SaveAsHtml(String file);

        /// <summary>
        /// Saves the package as an HTML file in the specified file.
        /// </summary>
        /// <param name="file">A String that contains the file path to save the package.</param>
        /// <param name="overwrite">True to allow overwriting existing files; false otherwise. The default value is false.</param>
        public abstract void SaveAsHtml(String file, bool overwrite);
        /// <summary>
        /// Saves the package as HTML into the specified Stream.
        /// </summary>
        /// <param name="stream">A System.IO.Stream that represents the Stream for the package data.</param>
        public abstract void SaveAsHtml(Stream stream);

        /// <summary>
        /// Returns the package as a string that contains HTML tags.
        /// </summary>
        /// <returns>A string that contains HTML tags.</returns>
        public abstract String GetHtml();

        /// <summary>
        /// Returns the content elements in the document. Content elements are elements that are defined in the office-text, office-presentation or office-spreadsheet element.
        /// </summary>
        /// <returns>A list that contains the content elements in the document.</returns>
        public abstract IList<IContentElement> GetContentElements();
   

        /// <summary>
        /// Reads every package entry fully into memory and keys it by entry name in inputFileTable.
        /// Two limits guard against oversized decompression: an absolute cap on the total expanded
        /// size, and a cap on the ratio of expanded size to the source stream's length.
        /// </summary>
        internal void OpenImplementation(Stream stream)
        {
            ZipInputStream inputStream = new ZipInputStream(stream);

            PackageFile entry;
            long totalBytesRead = 0;
            // A stream that cannot seek has no known length, so this stays 0 and the ratio check
            // is skipped entirely. Only the absolute cap applies then.
            long declaredCompressedBytes = stream.CanSeek ? stream.Length : 0;
            // The absolute cap is 16 GB, summed over all entries rather than per entry.
            const long MaxExpandedPackageBytes = 16L * 1024 * 1024 * 1024;
            // The ratio check only starts once more than 16 MB has been expanded. Small packages
            // that compress very well are never rejected on ratio alone.
            const long ExpansionRatioFloorBytes = 16L * 1024 * 1024;
            // Integer division is used, so the check trips only when the quotient exceeds 200. For
            // a 1,000,000-byte source, reading 200,999,999 bytes gives a quotient of 200 and
            // passes. Going past 201,000,000 bytes gives 201 and throws.
            const long MaxExpansionRatio = 200;

            while ((entry = inputStream.GetNextEntry()) != null)
            {
                // A fresh 16 KB read buffer is made for each entry. bytesRead is only seeded here
                // and is overwritten by the first Read.
                int bytesRead = 16384;
                byte[] readBuffer = new byte[bytesRead];

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    do
                    {
                        bytesRead = inputStream.Read(readBuffer, 0, readBuffer.Length);

                        if (bytesRead <= 0)
                        {
                            break;
                        }

                        memoryStream.Write(readBuffer, 0, bytesRead);
                        // totalBytesRead is never reset between entries. Both limits therefore
                        // apply to the whole package, not to a single entry.
                        totalBytesRead += bytesRead;

                        if (totalBytesRead > MaxExpandedPackageBytes)
                        {
                            // 16L * 1024^3 divided by 1024^3 gives 16, so the message reads "16
                            // GB".
                            throw new FileFormatException("The package expands to more than " + (MaxExpandedPackageBytes / (1024 * 1024 * 1024)) + " GB.");
                        }

                        // All three conditions must hold. The ratio test needs a known source
                        // length, more than 16 MB already expanded, and a quotient above 200.
                        if (declaredCompressedBytes > 0 && totalBytesRead > ExpansionRatioFloorBytes && totalBytesRead / declaredCompressedBytes > MaxExpansionRatio)
                        {
                            throw new FileFormatException("The package expands to more than " + MaxExpansionRatio + " times its compressed size.");
                        }
                    }
                    while (true);

                    // Copies out exactly the bytes written, since the MemoryStream's internal
                    // buffer may be larger than its Length.
                    byte[] buffer = new byte[memoryStream.Length];
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    memoryStream.Read(buffer, 0, buffer.Length);

                    inputFileTable.Add(entry.Name, buffer);
                }
            }

            // The mimetype entry is optional. When it yields no data, mimeType keeps its previous
            // value, which is null on a new instance.
            byte[] mimetypeData = inputFileTable["mimetype"];

            if (mimetypeData != null)
            {
                mimeType = utf8.GetString(mimetypeData, 0, mimetypeData.Length);
            }
        }

        /// <summary>
        /// Uses a UTF8Encoding built with its default constructor, which emits no byte-order mark.
        /// </summary>
        internal void AddFile(string filePath, string file)
        {
            byte[] buffer = utf8.GetBytes(file);
            AddFile(filePath, buffer);
        }

        /// <summary>
        /// Adds a manifest entry for path only if currentManifest lacks one. A null manifest, or a
        /// null or empty path, is ignored. The media type is taken from originalManifest when it
        /// has a non-null one for the same path, and otherwise guessed from the extension.
        /// </summary>
        internal void AddManifestEntry(Manifest currentManifest, Manifest originalManifest, string path)
        {
            if (currentManifest == null || path == null || path.Length == 0)
            {
                return;
            }

            if (currentManifest.fileEntryTable.ContainsKey(path))
            {
                return;
            }

            string mediaType;

            if (originalManifest != null && originalManifest.fileEntryTable.ContainsKey(path) && originalManifest.fileEntryTable[path].MediaType != null)
            {
                mediaType = originalManifest.fileEntryTable[path].MediaType;
            }
            else
            {
                // May yield an empty string for unknown extensions, and that empty value is stored
                // in the entry as is.
                mediaType = GetMediaTypeFromExtension(path);
            }

            currentManifest.fileEntryTable.Add(path, new FileEntry(path, mediaType));
        }

        /// <summary>
        /// Only the text after the last dot counts, compared after ToLower. "photo.backup.PNG"
        /// gives "image/png". A path with no dot, or one ending in a dot, gives "".
        /// </summary>
        internal string GetMediaTypeFromExtension(string path)
        {
            int index = path.LastIndexOf('.');

            if (index < 0)
            {
                return "";
            }

            switch (path.Substring(index + 1).ToLower())
            {
                case "png":
                    return "image/png";
                case "jpg":
                case "jpeg":
                    return "image/jpeg";
                case "gif":
                    return "image/gif";
                case "bmp":
                    return "image/bmp";
                case "tif":
                case "tiff":
                    return "image/tiff";
                case "wmf":
                    return "image/x-wmf";
                case "emf":
                    return "image/x-emf";
                case "svg":
                    return "image/svg+xml";
                case "svm":
                    return "image/x-svm";
                case "pdf":
                    return "application/pdf";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Writes one entry to outputStream, which must already be open. The first write of a path
        /// wins, and later calls for the same path return without writing anything.
        /// </summary>
        internal void AddFile(string filePath, byte[] buffer)
        {
            if (!writtenFilePaths.Add(filePath))
            {
                return;
            }

            PackageFile entry = new PackageFile(filePath);
            // Stamps the entry with local time at the moment of writing, not the time of the
            // source entry.
            entry.DateTime = DateTime.Now;
            // Size and Crc are set from the full uncompressed buffer before PutNextEntry, so the
            // header can carry them up front.
            entry.Size = buffer.Length;

            crc.Reset();
            crc.Update(buffer);
            entry.Crc = crc.Value;

            // The ODF packaging format requires the mimetype entry to be stored uncompressed, so
            // readers can identify the package by its leading bytes. Every other entry keeps the
            // stream's default method.
            if (filePath == "mimetype")
            {
                entry.CompressionMethod = BitFlag.STORED;
            }

            // The header must be put before the data is written. Reversing these would attach the
            // data to the previous entry.
            outputStream.PutNextEntry(entry);
            outputStream.Write(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Returns the attributed texts in the document. Attributed texts are defined in the text:p element.
        /// </summary>
        /// <returns>A list that contains the attributed texts in the document.</returns>
        public IList<AttributedText> GetAttributedTexts()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<AttributedText> attributedTexts =  new List<AttributedText>();

            foreach (IContentElement element in contentElements)
            {
                if (element is AttributedText)
                {
                    attributedTexts.Add((AttributedText)element);
                }
            }

            return attributedTexts;
        }
        /// <summary>
        /// Returns the text in the document. Text is defined in the text:p element, text:h element or in the cell.
        /// </summary>
        /// <returns>A list that contains the text in the document.</returns>
        public IList<Text> GetTexts()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<Text> texts = new List<Text>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Text)
                {
                    texts.Add((Text)element);
                }
            }

            return texts;
        }
        /// <summary>
        /// Returns the plain text in the document.
        /// </summary>
        /// <returns>The plain text in document.</returns>
        public string GetText()
        {
            // Builds plain text in the order of GetContentElements. Paragraphs, headings and line
            // breaks each add "\r\n", and a paragraph or heading adds it before its own text. A
            // document with one paragraph "Hi" therefore yields "\r\nHi".
            StringBuilder text = new StringBuilder();

            foreach (IContentElement element in GetContentElements())
            {
                // Structural and whitespace types are tested before the Text branch. An element
                // matching more than one of these types is handled only by the first match.
                if (element is Paragraph)
                {
                    text.Append("\r\n");

                }
                else if (element is Heading)
                {
                    text.Append("\r\n");
                }
                else if (element is Tab)
                {
                    text.Append("\t");
                }
                else if (element is LineBreak)
                {
                    text.Append("\r\n");
                }
                else if (element is Space)
                {
                    Space space = (Space)element;
                    // A Space with Count 0 or below still yields one space. A Count of 3 yields
                    // three.
                    int spaceCount = space.Count > 0 ? space.Count : 1;

                    for (int i = 0; i < spaceCount; i++)
                    {
                        text.Append(" ");
                    }
                }
                else if (element is Text)
                {
                    text.Append(((Text)element).Value);
                }
            }

            return text.ToString();
        }
        /// <summary>
        /// Returns the paragraphs in the document. Paragraphs are defined in the text:p element.
        /// </summary>
        /// <returns>A list that contains the paragraphs in the document.</returns>
        public IList<Paragraph> GetParagraphs()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<Paragraph> paragraphs = new List<Paragraph>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Paragraph)
                {
                    paragraphs.Add((Paragraph)element);
                }
            }

            return paragraphs;
        }
        /// <summary>
        /// Returns the headings in the document. Headings are defined in the text:h element.
        /// </summary>
        /// <returns>A list that contains the headings in the document.</returns>
        public IList<Heading> GetHeadings()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<Heading> headings = new List<Heading>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Heading)
                {
                    headings.Add((Heading)element);
                }
            }

            return headings;
        }
        /// <summary>
        /// Returns the fields in the document.
        /// Fields are defined in the elements for example text:date, text:page-number or text:title.
        /// </summary>
        /// <returns>A list that contains the fields in the document.</returns>
        public IList<Independentsoft.Office.Odf.Fields.Field> GetFields()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<Independentsoft.Office.Odf.Fields.Field> fields = new List<Independentsoft.Office.Odf.Fields.Field>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Independentsoft.Office.Odf.Fields.Field)
                {
                    fields.Add((Independentsoft.Office.Odf.Fields.Field)element);
                }
            }

            return fields;
        }
        /// <summary>
        /// Returns the lists in the document. Lists are defined in the text:list element.
        /// </summary>
        /// <returns>A list that contains the lists in the document.</returns>
        public IList<List> GetLists()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<List> lists = new List<List>();

            foreach (IContentElement element in contentElements)
            {
                if (element is List)
                {
                    lists.Add((List)element);
                }
            }

            return lists;
        }
        /// <summary>
        /// Returns the sections in the document. Sections are defined in the text:section element.
        /// </summary>
        /// <returns>A list that contains the sections in the document.</returns>
        public IList<Section> GetSections()
        {
           IList<IContentElement> contentElements = GetContentElements();
           IList<Section> sections = new List<Section>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Section)
                {
                    sections.Add((Section)element);
                }
            }

            return sections;
        }
        /// <summary>
        /// Returns the tables in the document. Tables are defined in the table:table element.
        /// </summary>
        /// <returns>A list that contains the tables in the document.</returns>
        public IList<Table> GetTables()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<Table> tables = new List<Table>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Table)
                {
                    tables.Add((Table)element);
                }
            }

            return tables;
        }
        /// <summary>
        /// Returns the images in the document. Images are defined in the draw:frame element.
        /// </summary>
        /// <returns>A list that contains the images in the document.</returns>
        public IList<Image> GetImages()
        {
            IList<IContentElement> contentElements = GetContentElements();
            IList<Image> images = new List<Image>();

            foreach (IContentElement element in contentElements)
            {
                if (element is Image)
                {
                    images.Add((Image)element);
                }
            }

            return images;
        }
        /// <summary>
        /// Returns the underlying file table.
        /// </summary>
        public FileTable InputFileTable
        {
            get
            {
                return inputFileTable;
            }
        }
        public FileTable CustomFileTable
        {
            get
            {
                return customFileTable;
            }
        }
        /// <summary>
        /// Returns the common style information.
        /// </summary>
        public CommonStyles CommonStyles
        {
            get
            {
                return commonStyles;
            }
        }
        /// <summary>
        /// Returns the name of document generator application.
        /// </summary>
        public string Generator
        {
            get
            {
                return metaData.generator;
            }
        }
        /// <summary>
        /// Gets or sets short title of the document.
        /// </summary>
        public string Title
        {
            get
            {
                return metaData.title;
            }
            set
            {
                metaData.title = value;
            }
        }
        /// <summary>
        /// Gets or sets short description of the document.
        /// </summary>
        public string Description
        {
            get
            {
                return metaData.description;
            }
            set
            {
                metaData.description = value;
            }
        }
        /// <summary>
        /// Gets or sets subject of the document.
        /// </summary>
        public string Subject
        {
            get
            {
                return metaData.subject;
            }
            set
            {
                metaData.subject = value;
            }
        }
        /// <summary>
        /// Gets or sets language of the document.
        /// </summary>
		public string Language
		{
			get
			{
				return metaData.language;
			}
			set
			{
				metaData.language = value;
			}
		}
        /// <summary>
        /// Gets or sets short comma separated keywords of the document.
        /// </summary>
		public string Keywords
		{
			get
			{
				return metaData.keywords;
			}
			set
			{
				metaData.keywords = value;
                // The keyword list is replaced by a single entry holding the whole string, commas
                // included. It is not split. Assigning null leaves the list empty.
                metaData.keywordList.Clear();

                if (value != null)
                {
                    metaData.keywordList.Add(value);
                }
			}
		}
        /// <summary>
        /// Gets or sets name of the person who creates the document.
        /// </summary>
		public string Creator
		{
			get
			{
				return metaData.creator;
			}
			set
			{
				metaData.creator = value;
			}
		}
        /// <summary>
        /// Gets or sets creation date of the document.
        /// </summary>
		public DateTime CreationDate
		{
			get
			{
				return metaData.creationDate;
			}
			set
			{
				metaData.creationDate = value;
                // Discards the stored original text of the date, so the value just assigned is
                // what gets used.
                metaData.creationDateVerbatim = null;
			}
		}
        /// <summary>
        /// Gets or sets date of last modification of the document.
        /// </summary>
		public DateTime LastModified
		{
			get
			{
				return metaData.lastModified;
			}
			set
			{
				metaData.lastModified = value;
                // Same as CreationDate: the original text is dropped so the new value takes
                // effect.
                metaData.lastModifiedVerbatim = null;
			}
		}
        /// <summary>
        /// Gets or sets number of times the document has been edited.
        /// </summary>
		public int EditingCycles
		{
			get
			{
				return metaData.editingCycles;
			}
			set
			{
				metaData.editingCycles = value;
			}
		}
        /// <summary>
        /// Gets or sets cumulative editing duration of the document.
        /// </summary>
		public string EditingDuration
		{
			get
			{
				return metaData.editingDuration;
			}
			set
			{
				metaData.editingDuration = value;
			}
		}
        /// <summary>
        /// Gets or sets name of the initial creator of the document. This name cannot be changed by the application when saving.
        /// </summary>
		public string InitialCreator
		{
			get
			{
				return metaData.initialCreator;
			}
			set
			{
				metaData.initialCreator = value;
			}
		}
        /// <summary>
        /// Gets or sets date on which the document was most recently printed.
        /// </summary>
		public DateTime PrintDate
		{
			get
			{
				return metaData.printDate;
			}
			set
			{
				metaData.printDate = value;
                // Same as CreationDate: the original text is dropped so the new value takes
                // effect.
                metaData.printDateVerbatim = null;
			}
		}
        /// <summary>
        /// Gets or sets name of the user that printed the document most recently.
        /// </summary>
		public string PrintedBy
		{
			get
			{
				return metaData.printedBy;
			}
			set
			{
				metaData.printedBy = value;
			}
		}
        /// <summary>
        /// Returns the user defined elements.
        /// </summary>
        public IList<UserDefinedMetadataElement> UserDefinedMetadataElements
        {
            get
            {
                return metaData.userDefinedMetadataElements;
            }
        }
		/// <summary>
		/// Gets or sets a reference to the template from which the document has been created.
		/// </summary>
		public Template Template
		{
			get
			{
				return metaData.template;
			}
			set
			{
				metaData.template = value;
			}
		}
        /// <summary>
        /// Gets or sets information about the contents of the document.
        /// </summary>
		public DocumentStatistic Statistic
		{
			get
			{
				return metaData.statistic;
			}
			set
			{
				metaData.statistic = value;
			}
		}
        /// <summary>
        /// Returns the configurations.
        /// </summary>
        public IList<Configuration> Configurations
        {
            get
            {
                return settings.Configurations;
            }
        }

        /// <summary>
        /// Gets or sets whether the document is believed to be a model (a "template").
        /// </summary>
        public bool IsTemplate
        {
            get
            {
                return isTemplate;
            }
            set
            {
                isTemplate = value;
            }
        }

        /// <summary>
        /// Returns or sets the RDF/XML data stored in the package at custom.rdf. Returns null when the package has no custom metadata.
        /// </summary>
        public byte[] CustomRdf
        {
            get
            {
                return customRdf;
            }
            set
            {
                customRdf = value;
            }
        }

        /// <summary>
        /// Returns or sets the RDF/XML data stored in the package at manifest.rdf.
        /// </summary>
        public byte[] ManifestRdf
        {
            get
            {
                return manifestRdf;
            }
            set
            {
                manifestRdf = value;
            }
        }

        /// <summary>
        /// Lists input paths that must be copied through unchanged on save. Paths skipped here are
        /// written by other code, or are directory entries. An absent input table gives an empty
        /// list.
        /// </summary>
        internal List<string> GetPreservedPackageParts(SharedObjects sharedObjects)
        {
            List<string> preservedPaths = new List<string>();

            if (inputFileTable == null)
            {
                return preservedPaths;
            }

            foreach (string key in inputFileTable.Keys)
            {
                // Fixed parts and anything under META-INF/ are excluded. Keys ending in "/" are
                // directory entries and carry no data of their own.
                if (key == "mimetype" || key == "content.xml" || key == "styles.xml" || key == "meta.xml" || key == "settings.xml" || key == "custom.rdf" || key == "manifest.rdf" ||
                    key.StartsWith("META-INF/") || key.EndsWith("/"))
                {
                    continue;
                }

                // Paths starting with "Object" are embedded-object parts. They are kept only when
                // they belong to an object recorded in PreservedEmbeddedObjects.
                if (key.StartsWith("Object") && !IsPreservedEmbeddedObjectPart(sharedObjects, key))
                {
                    continue;
                }

                // Images, OLE objects and embedded documents known to sharedObjects are skipped,
                // as are paths the caller placed in customFileTable. Keeping them here would list
                // those paths twice.
                if (sharedObjects.Images.ContainsKey(key) || sharedObjects.OleObjects.ContainsKey(key) || sharedObjects.EmbeddedDocuments.ContainsKey(key))
                {
                    continue;
                }

                if (customFileTable != null && customFileTable.ContainsKey(key))
                {
                    continue;
                }

                preservedPaths.Add(key);
            }

            return preservedPaths;
        }

        /// <summary>
        /// A key belongs to a preserved object when it equals the object's path, starts with it
        /// (ordinal), or equals it minus a trailing "/". With "Object 1/", the keys "Object
        /// 1/content.xml", "Object 1/" and "Object 1" all match.
        /// </summary>
        internal static bool IsPreservedEmbeddedObjectPart(SharedObjects sharedObjects, string key)
        {
            foreach (string contentPath in sharedObjects.PreservedEmbeddedObjects.Keys)
            {
                if (key == contentPath || key.StartsWith(contentPath, StringComparison.Ordinal) || key + "/" == contentPath)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Searches all text in the document that matches the specified text.
        /// Returned results are normalized: Text and Heading results cover their full value, Space, Tab and LineBreak results cover one character, and field results cover their display text.
        /// Results are detached snapshots and do not update automatically after document edits.
        /// </summary>
        /// <param name="text">String to search in the document.</param>
        /// <returns>A list that contains find results.</returns>
        public IList<FindResult> Find(string text)
        {
            return FindReplaceEngine.Find(this, text, null);
        }
        /// <summary>
        /// Searches all text in the document that matches the specified text.
        /// Returned results are normalized: Text and Heading results cover their full value, Space, Tab and LineBreak results cover one character, and field results cover their display text.
        /// Results are detached snapshots and do not update automatically after document edits.
        /// </summary>
        /// <param name="text">String to search in the document.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>A list that contains find results.</returns>
        public IList<FindResult> Find(string text, FindOptions options)
        {
            return FindReplaceEngine.Find(this, text, options);
        }

        public FindResult FindFirst(string text)
        {
            return FindFirst(text, null);
        }

        public FindResult FindFirst(string text, FindOptions options)
        {
            // Works on a clone, so setting MaxResults to 1 never changes the caller's options
            // object.
            FindOptions firstOptions = options != null ? options.Clone() : new FindOptions();
            firstOptions.MaxResults = 1;

            IList<FindResult> results = FindReplaceEngine.Find(this, text, firstOptions);

            if (results.Count > 0)
            {
                return results[0];
            }

            // Returns null rather than throwing when there is no match.
            return null;
        }

        public IList<T> FindElements<T>() where T : class
        {
            return FindReplaceEngine.FindElements<T>(this, SearchScope.All, null);
        }

        public IList<T> FindElements<T>(Predicate<T> match) where T : class
        {
            return FindReplaceEngine.FindElements<T>(this, SearchScope.All, match);
        }

        public IList<T> FindElements<T>(Predicate<T> match, SearchScope scope) where T : class
        {
            return FindReplaceEngine.FindElements<T>(this, scope, match);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="oldText">The text to be replaced.</param>
        /// <param name="newText">The new text that will replace the old text.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string oldText, string newText)
        {
            return Replace(oldText, newText, null);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="oldText">The text to be replaced.</param>
        /// <param name="newText">The new text that will replace the old text.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string oldText, string newText, FindOptions options)
        {
            // The single-value overload wraps both texts in one-element lists, so it follows the
            // same path as the list overload.
            IList<string> oldValues = new List<string>();
            oldValues.Add(oldText);

            IList<string> newValues = new List<string>();
            newValues.Add(newText);

            return FindReplaceEngine.Replace(this, oldValues, newValues, options);
        }
        /// <summary>
        /// Replaces all occurrences of the specified texts in the document.
        /// </summary>
        /// <param name="oldText">A list that contains the texts to be replaced.</param>
        /// <param name="newText">A list that contains the new texts that will replace the old texts.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(IList<string> oldText, IList<string> newText)
        {
            return FindReplaceEngine.Replace(this, oldText, newText, null);
        }
        /// <summary>
        /// Replaces all occurrences of the specified texts in the document.
        /// </summary>
        /// <param name="oldText">A list that contains the texts to be replaced.</param>
        /// <param name="newText">A list that contains the new texts that will replace the old texts.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(IList<string> oldText, IList<string> newText, FindOptions options)
        {
            return FindReplaceEngine.Replace(this, oldText, newText, options);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="text">The text to be replaced.</param>
        /// <param name="attributedText">The new attributed text that will replace the occurrences.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string text, AttributedText attributedText)
        {
            return Replace(text, attributedText, null);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="text">The text to be replaced.</param>
        /// <param name="attributedText">The new attributed text that will replace the occurrences.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string text, AttributedText attributedText, FindOptions options)
        {
            // Wraps the single attributed text in a one-element list for the engine.
            IList<AttributedText> attributedTextValues = new List<AttributedText>();
            attributedTextValues.Add(attributedText);

            return FindReplaceEngine.Replace(this, text, attributedTextValues, options);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="text">The text to be replaced.</param>
        /// <param name="attributedTexts">A list that contains the attributed texts that will replace the occurrences.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string text, IList<AttributedText> attributedTexts, FindOptions options)
        {
            return FindReplaceEngine.Replace(this, text, attributedTexts, options);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="text">The text to be replaced.</param>
        /// <param name="content">The content that will replace the occurrences.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string text, IParagraphContent content)
        {
            return Replace(text, content, null);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="text">The text to be replaced.</param>
        /// <param name="content">The content that will replace the occurrences.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string text, IParagraphContent content, FindOptions options)
        {
            // Wraps the single content item in a one-element list for the engine.
            IList<IParagraphContent> contentValues = new List<IParagraphContent>();
            contentValues.Add(content);

            return FindReplaceEngine.Replace(this, text, contentValues, options);
        }
        /// <summary>
        /// Replaces all occurrences of the specified text in the document.
        /// </summary>
        /// <param name="text">The text to be replaced.</param>
        /// <param name="content">The content that will replace the occurrences.</param>
        /// <param name="options">Find and replace options.</param>
        /// <returns>The number of replacement.</returns>
        public int Replace(string text, IList<IParagraphContent> content, FindOptions options)
        {
            return FindReplaceEngine.Replace(this, text, content, options);
        }
        /// <summary>
        /// Replaces a specified element with a new element in the document.
        /// </summary>
        /// <param name="oldElement">The element that will be replaced.</param>
        /// <param name="newElement">The new element that will replace the old element.</param>
        /// <returns>True if the element is replaced; otherwise false.</returns>
        public bool Replace(IContentElement oldElement, IContentElement newElement)
        {
            return FindReplaceEngine.ReplaceElement(this, oldElement, newElement, null);
        }

        public bool Replace(IContentElement oldElement, IContentElement newElement, FindOptions options)
        {
            return FindReplaceEngine.ReplaceElement(this, oldElement, newElement, options);
        }

        /// <summary>
        /// Replaces an image in the document.
        /// </summary>
        /// <param name="image">The image that will be replaced.</param>
        /// <param name="filePath">File path of the new image that will replace the old image.</param>
        /// <returns>True if the image is replaced; otherwise false.</returns>
        public bool Replace(Image image, string filePath)
        {
            // Rejects null before touching the file system. Any I/O error from the read that
            // follows propagates to the caller.
            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            // The whole image is read into memory. Only the file name, without its directory, is
            // passed on as the new image name.
            byte[] buffer = System.IO.File.ReadAllBytes(filePath);
            string fileName = System.IO.Path.GetFileName(filePath);

            return FindReplaceEngine.ReplaceImage(image, fileName, buffer);
        }
        /// <summary>
        /// Replaces an image in the document.
        /// </summary>
        /// <param name="image">The image that will be replaced.</param>
        /// <param name="fileName">The new file name of the new image that will replace the old image.</param>
        /// <param name="buffer">An array of bytes that contains the image data.</param>
        /// <returns>True if the image is replaced; otherwise false.</returns>
        public bool Replace(Image image, string fileName, byte[] buffer)
        {
            return FindReplaceEngine.ReplaceImage(image, fileName, buffer);
        }
        /// <summary>
        /// Removes a specified element in the document.
        /// </summary>
        /// <param name="element">The element that will be removed.</param>
        /// <returns>True if the element is removed; otherwise false.</returns>
        public bool Remove(IContentElement element)
        {
            return FindReplaceEngine.RemoveElement(this, element);
        }
    }
}
