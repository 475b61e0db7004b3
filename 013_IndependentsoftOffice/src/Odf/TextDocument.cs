/*
 * Loads a zip-packaged text document from a file, a stream or a path prefix inside an existing
 * file table, and parses its known parts into the content package, manifest, metadata, common
 * styles and settings. The stream path requires the content part; the other parts are optional.
 * RenameStyle updates style references on content elements and then renames the definition in both
 * style collections. All save methods go through SaveToStream, which rebuilds the manifest, writes
 * the parts and a shared-object context, carries over preserved input parts, and finishes the
 * archive. Clone copies each parsed part into a new instance so the copy can be edited or saved on
 * its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.IO.Packaging;
using Independentsoft.Office.Odf.Styles;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a text document.
    /// </summary>
    public partial class TextDocument : Document
    {
        private int pictureCount;
        private int pictureTextBoxCount;
        private List<string> pictureFileNames;
        private List<string> pictureTextBoxFileNames;
        private List<string> pictureTextBoxFileStylePropertiesNames;
        private List<string> pictureTextBoxFileBulletStylePropertiesNames;
        private int pictureFrameCount;
        private int pictureTextBoxFrameCount;
        private int pictureSizeCount;
        private int pictureTextBoxSizeCount;

        private static readonly int[] IndexPictureFile;
        private static readonly int[] IndexPicturePropertiesFile;
        private static readonly int[] IndexPictureFileFrame;
        private static readonly int[] IndexPictureFileFrameSize;
        private static readonly int[] IndexPictureFileFrameRotation;
        private static readonly int[] IndexPictureFileFrameSizeRotation;

        /// <summary>
        /// Starts as an empty package, so a document made with the parameterless constructor
        /// already has a body; every Open overload replaces it when the content part is found.
        /// </summary>
        internal Package content = new Package();

        private List<Note> footnotes = new List<Note>();
        private List<Note> endnotes = new List<Note>();

        /// <summary>
        /// A parameterless constructor of a TextDocument class.
        /// </summary>
        public TextDocument()
        {
            // The public constructors that take a file or stream chain through this one, so this
            // check runs before any parsing.
            License.CheckLicense();
        }

        /// <summary>
        /// Constructs a new TextDocument object based on a specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        public TextDocument(string file)
            : this()
        {
            Open(file);
        }

        /// <summary>
        /// Constructs a new TextDocument object based on a specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public TextDocument(Stream stream)
            : this()
        {
            Open(stream);
        }

        /// <summary>
        /// Builds a document from parts stored under a path prefix in a file table that has already
        /// been read, rather than from a zip of its own.
        /// </summary>
        internal TextDocument(string startPartPath, FileTable fileTable)
        {
            Open(startPartPath, fileTable);
        }

        /// <summary>
        /// Open a specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        public override void Open(string file)
        {
            // The file is opened read-only and is closed as soon as Open(stream) returns.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                Open(stream);
            }
        }

        /// <summary>
        /// Open a specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public override void Open(Stream stream)
        {
            // The lines after this call read mimeType and inputFileTable, which this call
            // prepares; a zip error is reported as FileFormatException instead of leaking the zip
            // exception type.
            try
            {
                OpenImplementation(stream);
            }
            catch (ZipException)
            {
                throw new FileFormatException(Resources.GetString(222534));
            }

            // When the loaded mime type equals the template resource string, the flag is set so
            // that SaveToStream writes the template mime type back instead of the plain one.
            if (mimeType == Resources.GetString(222498))
            {
                TextDocument i = this;
                i.isTemplate = true;
            }

            // The table returns null for an entry that is not present, and the matching field is
            // then left as it was, so the manifest is optional.
            byte[] manifestData = inputFileTable[Resources.GetString(224839)];

            if (manifestData != null)
            {
                manifest = new Manifest(manifestData);
            }

            // The content part is the one required entry; without it the same format error is
            // thrown as for a broken zip.
            byte[] contentData = inputFileTable[Resources.GetString(224809)];

            if (contentData != null)
            {
                content = new Package(contentData, this);
            }
            else
            {
                throw new FileFormatException(Resources.GetString(222534));
            }

            // Metadata, styles and settings are each optional and are parsed only when their entry
            // exists.
            byte[] metaDataData = inputFileTable[Resources.GetString(224805)];

            if (metaDataData != null)
            {
                metaData = new MetaData(metaDataData);
            }

            byte[] stylesData = inputFileTable[Resources.GetString(60818)];

            if (stylesData != null)
            {
                commonStyles = new CommonStyles(stylesData, this);
            }

            byte[] settingsData = inputFileTable[Resources.GetString(59952)];

            if (settingsData != null)
            {
                settings = new Settings(settingsData);
            }

            // Thumbnail and preview image are kept as raw bytes and may be null; SaveToStream
            // writes each one only when it is non-null.
            thumbnail = inputFileTable[Resources.GetString(222481)];
            previewImage = inputFileTable[Resources.GetString(221934)];
        }

        internal void Open(string startPartPath, FileTable fileTable)
        {
            // Normalizes the prefix: a two-character leading marker is removed, and the string is
            // made to end with the same marker that SaveToStream uses as the root manifest key, so
            // part names can be appended directly.
            if (startPartPath.StartsWith(Resources.GetString(224828)))
            {
                startPartPath = startPartPath.Substring(2);
            }

            if (!startPartPath.EndsWith(Resources.GetString(27454)))
            {
                startPartPath = startPartPath + Resources.GetString(27454);
            }

            // Unlike Open(Stream), a missing content part here is not an error; the content field
            // then keeps the empty package it was given at construction.
            if (fileTable[startPartPath + Resources.GetString(224809)] != null)
            {
                content = new Package(fileTable[startPartPath + Resources.GetString(224809)], this);
            }

            if (fileTable[startPartPath + Resources.GetString(224839)] != null)
            {
                manifest = new Manifest(fileTable[startPartPath + Resources.GetString(224839)]);
            }

            if (fileTable[startPartPath + Resources.GetString(224805)] != null)
            {
                metaData = new MetaData(fileTable[startPartPath + Resources.GetString(224805)]);
            }

            if (fileTable[startPartPath + Resources.GetString(60818)] != null)
            {
                commonStyles = new CommonStyles(fileTable[startPartPath + Resources.GetString(60818)], this);
            }

            if (fileTable[startPartPath + Resources.GetString(59952)] != null)
            {
                settings = new Settings(fileTable[startPartPath + Resources.GetString(59952)]);
            }
        }

        /// <summary>
        /// Renames a style to a new name.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="newName">A new name.</param>
        public void RenameStyle(Style style, string newName)
        {
            // The element list is fetched once, and only the branch matching the style's runtime
            // type runs, so each style family updates only the element kinds that can refer to it.
            IList<IContentElement> contentElements = GetContentElements();

            // Example: renaming a TextStyle named T1 to T2 changes every AttributedText or
            // Hyperlink whose Style is T1, while a Paragraph whose Style is also T1 is left
            // untouched because paragraphs are handled only for ParagraphStyle.
            if (style is TextStyle)
            {
                foreach (IContentElement element in contentElements)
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
                // Row, column and cell styles are not held by top-level elements, so these
                // branches walk into each Table found in the list.
                foreach (IContentElement element in contentElements)
                {
                    if (element is Table)
                    {
                        foreach (Row row in ((Table)element).Rows)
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
                        foreach (Column column in ((Table)element).Columns)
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
                // Cell styles need two levels, rows and then the cells of each row; cells are
                // reached only through rows here.
                foreach (IContentElement element in contentElements)
                {
                    if (element is Table)
                    {
                        foreach (Row row in ((Table)element).Rows)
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
                    if (element is Shape)
                    {
                        Shape shape = (Shape)element;

                        if (shape.Style == style.Name)
                        {
                            shape.Style = newName;
                        }
                    }
                }
            }

            // The definitions are renamed after the loops because the loops compare against
            // style.Name, which these calls may change; both collections are called so a style
            // stored in either one is covered.
            AutomaticStyles.RenameStyle(style, newName);
            commonStyles.RenameStyle(style, newName);
        }

        /// <summary>
        /// Returns all content elements.
        /// </summary>
        /// <returns>A list of content elements.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Delegates to the body of the content package, so the result reflects whatever Open
            // or Clone last put into content.
            return content.TextDocumentBody.GetContentElements();
        }

        /// <summary>
        /// Creates a new copy of text document.
        /// </summary>
        /// <returns>A new text document.</returns>
        public TextDocument Clone()
        {
            // Going through the public constructor runs the license check for the copy as well.
            TextDocument textDocument = new TextDocument();
            textDocument.content = content.Clone();
            textDocument.inputFileTable = inputFileTable.Clone();
            textDocument.customFileTable = customFileTable.Clone();
            textDocument.isTemplate = isTemplate;

            // Only the manifest is null-checked here; the other parts are cloned directly.
            if (manifest != null)
            {
                textDocument.manifest = manifest.Clone();
            }

            textDocument.metaData = metaData.Clone();
            textDocument.mimeType = mimeType;
            // The output stream is shared by reference rather than cloned; each save replaces it
            // anyway.
            textDocument.outputStream = outputStream;
            textDocument.settings = settings.Clone();
            textDocument.commonStyles = commonStyles.Clone();

            return textDocument;
        }

        /// <summary>
        /// Save to a specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        public override void Save(string file)
        {
            Save(file, false);
        }

        /// <summary>
        /// Save to a specified file. Allows you to specify if you want to overwrite the file if it already exists.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="overwrite">true to overwrite the file if it already exist, false otherwise.</param>
        public override void Save(string file, bool overwrite)
        {
            // CreateNew makes the FileStream throw an IOException when the file already exists;
            // with overwrite, Create truncates an existing file instead.
            FileMode fileMode = FileMode.CreateNew;
            if (overwrite)
            {
                fileMode = FileMode.Create;
            }

            // The FileStream is disposed when SaveToStream returns, which closes the written file.
            using (FileStream stream = new FileStream(file, fileMode, FileAccess.Write))
            {
                SaveToStream(stream);
            }
        }

        /// <summary>
        /// Save to a specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public override void Save(Stream stream)
        {
            SaveToStream(stream);
        }

        /// <summary>
        /// Returns a stream with the saved document.
        /// </summary>
        /// <returns>A stream.</returns>
        public override Stream GetStream()
        {
            MemoryStream memoryStream = new MemoryStream();
            SaveToStream(memoryStream);
            // Rewound so the caller can read the saved package from its first byte.
            memoryStream.Position = 0;
            return memoryStream;
        }

        /// <summary>
        /// Returns bytes representing document.
        /// </summary>
        /// <returns>An array of bytes representing document.</returns>
        public override byte[] GetBytes()
        {
            byte[] bytes = null;

            using (MemoryStream stream = new MemoryStream())
            {
                SaveToStream(stream);
                // After saving, Position equals the number of bytes written, so the array is sized
                // to exactly the saved package.
                bytes = new byte[stream.Position];

                Array.Copy(stream.ToArray(), 0, bytes, 0, bytes.Length);
            }

            return bytes;
        }

        /// <summary>
        /// Serializes the whole document as a zip into the given stream and returns the zip writer,
        /// which has already been finished.
        /// </summary>
        private ZipOutputStream SaveToStream(Stream stream)
        {
            // A new zip writer is made for each save, and the record of written paths is cleared,
            // so repeated saves of one document start from a clean state.
            outputStream = new ZipOutputStream(stream);
            writtenFilePaths.Clear();
            outputStream.SetLevel(5);

            // The old manifest is kept only to look up media types for entries that the rebuilt
            // manifest cannot type by itself.
            Manifest previousManifest = manifest;

            // The manifest is always rebuilt from what is written now, so entries for parts that
            // no longer exist are dropped.
            manifest = new Manifest();

            // The mime type is recomputed from isTemplate here, replacing the value read at load
            // time.
            if (isTemplate)
            {
                mimeType = Resources.GetString(222498);
            }
            else
            {
                mimeType = Resources.GetString(221945);
            }

            // The root entry and the mime type file go first, before any other part is added.
            manifest.fileEntryTable.Add(Resources.GetString(27454), new FileEntry(Resources.GetString(27454), mimeType));
            AddFile(Resources.GetString(178072), mimeType.ToString());

            // The shared context is created before any part is serialized and disposed only after
            // its Images, OleObjects and EmbeddedDocuments have been added to the manifest and
            // written.
            SharedObjects saveContext = SharedObjects.Create();
            saveContext.Manifest = manifest;

            if (content != null)
            {
                manifest.fileEntryTable.Add(Resources.GetString(224809), new FileEntry(Resources.GetString(224809), Resources.GetString(225250)));
                AddFile(Resources.GetString(224809), content.ToString());
            }

            if (metaData != null)
            {
                manifest.fileEntryTable.Add(Resources.GetString(224805), new FileEntry(Resources.GetString(224805), Resources.GetString(225250)));
                AddFile(Resources.GetString(224805), metaData.ToString());
            }

            if (commonStyles != null)
            {
                manifest.fileEntryTable.Add(Resources.GetString(60818), new FileEntry(Resources.GetString(60818), Resources.GetString(225250)));
                AddFile(Resources.GetString(60818), commonStyles.ToString());
            }

            // Settings are serialized first and written only when Settings.IsEmpty rejects the
            // text, so empty settings produce neither a file nor a manifest entry.
            string text = settings.ToString();
            if (!Settings.IsEmpty(text))
            {
                manifest.fileEntryTable.Add(Resources.GetString(59952), new FileEntry(Resources.GetString(59952), Resources.GetString(225250)));
                AddFile(Resources.GetString(59952), text);
            }

            if (thumbnail != null)
            {
                manifest.fileEntryTable.Add(Resources.GetString(222481), new FileEntry(Resources.GetString(222481), Resources.GetString(221905)));
                AddFile(Resources.GetString(222481), thumbnail);
            }

            if (previewImage != null)
            {
                manifest.fileEntryTable.Add(Resources.GetString(221934), new FileEntry(Resources.GetString(221934), Resources.GetString(221905)));
                AddFile(Resources.GetString(221934), previewImage);
            }

            // Each preserved part not already in the new manifest gets an entry, reusing the old
            // media type when the old manifest had one and an empty string otherwise. Example: a
            // preserved part listed in the old manifest with a media type keeps that type; a part
            // missing from it gets an empty string.
            List<string> list = GetPreservedPackageParts(saveContext);

            foreach (string fileName in list)
            {
                if (!manifest.fileEntryTable.ContainsKey(fileName))
                {
                    string mediaType = "";

                    if (previousManifest != null && previousManifest.fileEntryTable.ContainsKey(fileName) && previousManifest.fileEntryTable[fileName].MediaType != null)
                    {
                        mediaType = previousManifest.fileEntryTable[fileName].MediaType;
                    }

                    manifest.fileEntryTable.Add(fileName, new FileEntry(fileName, mediaType));
                }
            }

            // Directory-like entries from the old manifest, ending in the root marker but not
            // equal to it, are restored only when at least one preserved part name starts with
            // them. Example: an old key ending in the marker is kept if some preserved part name
            // begins with that key, and dropped if none does.
            if (previousManifest != null)
            {
                foreach (string key in previousManifest.fileEntryTable.Keys)
                {
                    if (key.EndsWith(Resources.GetString(27454)) && key != Resources.GetString(27454) && !manifest.fileEntryTable.ContainsKey(key))
                    {
                        foreach (string fileName in list)
                        {
                            if (fileName.StartsWith(key))
                            {
                                string mediaType = previousManifest.fileEntryTable[key].MediaType;
                                manifest.fileEntryTable.Add(key, new FileEntry(key, (mediaType != null) ? mediaType : ""));
                                // One matching part is enough, and stopping here also prevents a
                                // second Add for the same key.
                                break;
                            }
                        }
                    }
                }
            }

            // Images, OLE objects and embedded documents gathered in the shared context are
            // entered through AddManifestEntry, which also receives the old manifest.
            foreach (string key in saveContext.Images.Keys)
            {
                AddManifestEntry(manifest, previousManifest, key);
            }

            foreach (string key in saveContext.OleObjects.Keys)
            {
                AddManifestEntry(manifest, previousManifest, key);
            }

            foreach (string key in saveContext.EmbeddedDocuments.Keys)
            {
                AddManifestEntry(manifest, previousManifest, key);
            }

            if (manifest != null)
            {
                // The manifest is written after every entry has been added, so it lists the image,
                // OLE, embedded, custom and preserved parts even though their files are written
                // after it.
                AddFile(Resources.GetString(224839), manifest.ToString());
            }

            foreach (string key in saveContext.Images.Keys)
            {
                AddFile(key, saveContext.Images[key]);
            }

            foreach (string key in saveContext.OleObjects.Keys)
            {
                AddFile(key, saveContext.OleObjects[key]);
            }

            foreach (string key in saveContext.EmbeddedDocuments.Keys)
            {
                AddFile(key, saveContext.EmbeddedDocuments[key]);
            }

            // Custom files are written next, followed by preserved input parts; a preserved name
            // with no bytes in the input table is skipped.
            foreach (string key in customFileTable.Keys)
            {
                AddFile(key, customFileTable[key]);
            }

            foreach (string fileName in list)
            {
                byte[] bytes = inputFileTable[fileName];

                if (bytes != null)
                {
                    AddFile(fileName, bytes);
                }
            }

            // Finish completes the archive, but the target stream is not disposed here;
            // Save(string) closes its file through its using block, and other callers keep their
            // stream.
            outputStream.Finish();
            // Releases the shared context created at the start, so it does not carry over into a
            // later save.
            SharedObjects.Dispose();

            return outputStream;
        }
    }
}
