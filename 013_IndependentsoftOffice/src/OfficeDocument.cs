using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office
{

	/// <summary>
	/// Represents the base class for all office documents.
	/// </summary>
    public abstract class OfficeDocument
    {
        internal ZipWriter writer;
        private Crc32 checksum = new Crc32();
        internal UTF8Encoding enc = new UTF8Encoding();
        internal ContentTypeTable contentTypeTable;
        internal HashSet<string> writtenContentTypeSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        internal Relationship documentRelationships;
        internal Relationship customRelationships;
        internal Independentsoft.Office.Themes.Theme theme;
        internal byte[] vba;
        internal CoreProperty coreProperties = new CoreProperty();
        internal ApplicationProperty extendedProperties = new ApplicationProperty();
        internal CustomProperties customProperties = new CustomProperties();
        internal FileTable inputFileTable = new FileTable();
        internal FileTable customFileTable = new FileTable();
        internal string mainDocumentFolderName = "";
        internal string extraValue2 = "";

        protected OfficeDocument()
        {
        }

        /// <summary>
        /// Opens a document from a file.
        /// </summary>
        /// <param name="file">File name with full path</param>
        public abstract void Open(string file);

        /// <summary>
        /// Opens a document from a stream.
        /// </summary>
        /// <param name="stream">Document stream</param> 
        public abstract void Open(Stream stream);

        /// <summary>
        /// Saves document to a file.
        /// </summary>
        /// <param name="file">File name with full path</param>
        public abstract void Save(string file);

        /// <summary>
        /// Saves document to a file.
        /// </summary>
        /// <param name="file">File name with full path</param>
        /// <param name="overwrite">The Boolean value specifies whether an existing file with the same name should be overwritten</param>
        public abstract void Save(string file, bool overwrite);

        /// <summary>
        /// Saves document to a stream.
        /// </summary>
        /// <param name="stream">Document stream</param> 
        public abstract void Save(Stream stream);

        /// <summary>
        /// Gets the document in a byte array.
        /// </summary>
        /// <returns>Document in a byte array</returns>
        public abstract byte[] GetBytes();

        /// <summary>
        /// Gets the document in a stream.
        /// </summary>
        /// <returns>Document in a stream</returns>
        public abstract Stream GetStream();

        /// <summary>
        /// Loads every package part into inputFileTable, then reads the content type table, the
        /// root relationships and the core, extended and custom properties. This order matters
        /// because each later step looks parts up in the table filled first.
        /// </summary>
        internal void ReadParts(Stream stream)
        {
            ZipReader openXmlPackageReader = new ZipReader(stream);

            ZipPart part;

            while ((part = openXmlPackageReader.GetNextPart()) != null)
            {
                const int BUFFER_SIZE = 16384;
                byte[] buffer = new byte[BUFFER_SIZE];

                using (MemoryStream stream1 = new MemoryStream())
                {
                    while (true)
                    {
                        // Each part is copied in 16 KB chunks until Read returns zero, which marks
                        // the end of the current part.
                        int bytesRead = openXmlPackageReader.Read(buffer, 0, buffer.Length);

                        if (bytesRead <= 0)
                        {
                            // The collected bytes are stored under the part name. Empty parts are
                            // dropped by FileTable.Add, and a repeated part name throws.
                            byte[] bytes = new byte[stream1.Length];

                            stream1.Seek(0, SeekOrigin.Begin);

                            stream1.Read(bytes, 0, bytes.Length);

                            inputFileTable.Add(part.Name, bytes);
                            break;
                        }

                        stream1.Write(buffer, 0, bytesRead);
                    }
                }
            }

            byte[] bytes1 = inputFileTable[jv.vtr(25124)];

            contentTypeTable = new ContentTypeTable(bytes1);


            // The name of the root relationships part is built from the extension registered for
            // the relationships content type. If no such extension is registered,
            // documentRelationships stays null.
            string relationshipsExtension = contentTypeTable.GetExtension(jv.vtr(25096));

            if(relationshipsExtension != null)
            {
                byte[] relationshipPart = inputFileTable[jv.vtr(25591) + relationshipsExtension + jv.vtr(25589) + relationshipsExtension];

                documentRelationships = new Relationship(relationshipPart);
            }

            string coreFilePropPartName = contentTypeTable.GetPartName(jv.vtr(25546));

            // If no part is registered under the core properties content type, the part is found
            // through a root relationship instead.
            if(coreFilePropPartName == null)
            {
                coreFilePropPartName = GetPartName(jv.vtr(25527));
            }

            // When no part is found, the default empty property object created at field
            // initialization is kept.
            if(coreFilePropPartName != null)
            {
                byte[] coreFilePropPart = inputFileTable[coreFilePropPartName];

                coreProperties = new CoreProperty(coreFilePropPart);
            }

            string extendedPropPartName = contentTypeTable.GetPartName(jv.vtr(25433));

            // Falls back to a root relationship, in the same way as for the core properties.
            if(extendedPropPartName == null)
            {
                extendedPropPartName = GetPartName(jv.vtr(25363));
            }

            if(extendedPropPartName != null)
            {
                byte[] extendedPropPart = inputFileTable[extendedPropPartName];

                extendedProperties = new ApplicationProperty(extendedPropPart);
            }

            // Custom properties are looked up only by content type, with no relationship fallback.
            string customPropPartName = contentTypeTable.GetPartName(jv.vtr(24763));

            if(customPropPartName != null)
            {
                byte[] customPropPart = inputFileTable[customPropPartName];

                customProperties = new CustomProperties(customPropPart);
            }
        }

        /// <summary>
        /// Returns a part name only if a root relationship of the given type exists and its
        /// resolved target is present in inputFileTable. In every other case it returns null.
        /// </summary>
        private string GetPartName(string relationshipType)
        {
            if (documentRelationships == null)
            {
                return null;
            }

            RelationshipItem relationship = documentRelationships.Items.GetByType(relationshipType);

            if (relationship == null || relationship.Target == null)
            {
                return null;
            }

            string partName = Util.ResolvePartPath("", relationship.Target);

            if (partName != null && inputFileTable[partName] != null)
            {
                return partName;
            }

            return null;
        }

        internal void WritePart(string fileName, string content)
        {
            byte[] buffer = enc.GetBytes(content);
            WritePart(fileName, buffer);
        }

        /// <summary>
        /// Each part name is written at most once per save. Later calls with the same name,
        /// compared case-insensitively, are ignored, so the first content written wins.
        /// </summary>
        internal void WritePart(string fileName, byte[] content)
        {
            bool isWritten = writtenContentTypeSet.Add(fileName);

            if(!isWritten)
            {
                return;
            }

            ZipPart part = new ZipPart(fileName);

            // Every part is stamped with the current local time as its creation time.
            DateTime created = DateTime.Now;
            part.Time = created;

            long contentLength = content.Length;
            part.Size = contentLength;

            // The checksum state is reset before each part, so the stored value covers only this
            // part's content.
            checksum.Reset();
            checksum.Update(content);
            part.Crc = checksum.Value;

            // The part header must be written before its data.
            writer.PutNextPart(part);
            writer.Write(content, 0, content.Length);
        }

        /// <summary>
        /// Gets or sets the document theme.
        /// </summary>
        public Independentsoft.Office.Themes.Theme Theme
        {
            get
            {
                return theme;
            }
            set
            {
                theme = value;
            }
        }

        /// <summary>
        /// Gets the table that stores the custom content type for every part.
        /// </summary>
        public ContentTypeTable ContentTypeTable
        {
            get
            {
                return contentTypeTable;
            }
        }

        /// <summary>
        /// Gets the table that contains documents parts.
        /// </summary>
        public FileTable InputFileTable
        {
            get
            {
                return inputFileTable;
            }
        }

        /// <summary>
        /// Gets the table that contains custom parts to be appended to the document.
        /// </summary>
        public FileTable CustomFileTable
        {
            get
            {
                return customFileTable;
            }
        }

        /// <summary>
        /// Gets or sets the document category.
        /// </summary>
        public string Category
        {
            get
            {
                return coreProperties.Category;
            }
            set
            {
                coreProperties.Category = value;
            }
        }

        /// <summary>
        /// Gets or sets the document status.
        /// </summary>
        public string ContentStatus
        {
            get
            {
                return coreProperties.ContentStatus;
            }
            set
            {
                coreProperties.ContentStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string ContentType
        {
            get
            {
                return coreProperties.ContentType;
            }
            set
            {
                coreProperties.ContentType = value;
            }
        }

        /// <summary>
        /// Gets or sets the document creation date.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return coreProperties.Created;
            }
            set
            {
                coreProperties.Created = value;
            }
        }

        /// <summary>
        /// Gets or sets the who created the document.
        /// </summary>
        public string Creator
        {
            get
            {
                return coreProperties.Creator;
            }
            set
            {
                coreProperties.Creator = value;
            }
        }

        /// <summary>
        /// Gets or sets the document description.
        /// </summary>
        public string Description
        {
            get
            {
                return coreProperties.Description;
            }
            set
            {
                coreProperties.Description = value;
            }
        }

        /// <summary>
        /// Gets or sets the document identifier.
        /// </summary>
        public string Identifier
        {
            get
            {
                return coreProperties.Identifier;
            }
            set
            {
                coreProperties.Identifier = value;
            }
        }

        /// <summary>
        /// Gets or sets the document keywords.
        /// </summary>
        public string Keywords
        {
            get
            {
                return coreProperties.Keywords;
            }
            set
            {
                coreProperties.Keywords = value;
            }
        }

        /// <summary>
        /// Gets or sets the document language.
        /// </summary>
        public string Language
        {
            get
            {
                return coreProperties.Language;
            }
            set
            {
                coreProperties.Language = value;
            }
        }

        /// <summary>
        /// Gets or sets who last modified the document.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                return coreProperties.LastModifiedBy;
            }
            set
            {
                coreProperties.LastModifiedBy = value;
            }
        }

        /// <summary>
        /// Gets or sets the date when the document was last printed.
        /// </summary>
        public DateTime LastPrinted
        {
            get
            {
                return coreProperties.LastPrinted;
            }
            set
            {
                coreProperties.LastPrinted = value;
            }
        }

        /// <summary>
        /// Gets or sets the date when the document was last modified.
        /// </summary>
        public DateTime Modified
        {
            get
            {
                return coreProperties.Modified;
            }
            set
            {
                coreProperties.Modified = value;
            }
        }

        /// <summary>
        /// Gets or sets the document revision.
        /// </summary>
        public string Revision
        {
            get
            {
                return coreProperties.Revision;
            }
            set
            {
                coreProperties.Revision = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject of the document.
        /// </summary>
        public string Subject
        {
            get
            {
                return coreProperties.Subject;
            }
            set
            {
                coreProperties.Subject = value;
            }
        }

        /// <summary>
        /// Gets or sets the document title.
        /// </summary>
        public string Title
        {
            get
            {
                return coreProperties.Title;
            }
            set
            {
                coreProperties.Title = value;
            }
        }

        /// <summary>
        /// Gets or sets the document version.
        /// </summary>
        public string Version
        {
            get
            {
                return coreProperties.Version;
            }
            set
            {
                coreProperties.Version = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the application used to create the document.
        /// </summary>
        public string ApplicationName
        {
            get
            {
                return extendedProperties.ApplicationName;
            }
            set
            {
                extendedProperties.ApplicationName = value;
            }
        }

        /// <summary>
        /// Gets or sets the version number of the application used to create the document.
        /// </summary>
        public string ApplicationVersion
        {
            get
            {
                return extendedProperties.ApplicationVersion;
            }
            set
            {
                extendedProperties.ApplicationVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of characters in the document.
        /// </summary>
        public int CharacterCount
        {
            get
            {
                return extendedProperties.CharacterCount;
            }
            set
            {
                extendedProperties.CharacterCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of characters in the document after the last revision.
        /// </summary>
        public int LastCharacterCount
        {
            get
            {
                return extendedProperties.LastCharacterCount;
            }
            set
            {
                extendedProperties.LastCharacterCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the company associated with the document.
        /// </summary>
        public string Company
        {
            get
            {
                return extendedProperties.Company;
            }
            set
            {
                extendedProperties.Company = value;
            }
        }

        /// <summary>
        /// Gets or sets the digital signature for the document.
        /// </summary>
        public string DigitalSignature
        {
            get
            {
                return extendedProperties.DigitalSignature;
            }
            set
            {
                extendedProperties.DigitalSignature = value;
            }
        }

        /// <summary>
        /// Gets or sets the document security.
        /// </summary>
        public int DocumentSecurity
        {
            get
            {
                return extendedProperties.DocumentSecurity;
            }
            set
            {
                extendedProperties.DocumentSecurity = value;
            }
        }

        /// <summary>
        /// Gets or sets an array of named pair values containing document parts.
        /// </summary>
        public string HeadingPairs
        {
            get
            {
                return extendedProperties.HeadingPairs;
            }
            set
            {
                extendedProperties.HeadingPairs = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of slides marked as hidden in the presentation.
        /// </summary>
        public string HiddenSlideCount
        {
            get
            {
                return extendedProperties.HiddenSlideCount;
            }
            set
            {
                extendedProperties.HiddenSlideCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of URLs contained within the document.
        /// </summary>
        public string HyperlinkList
        {
            get
            {
                return extendedProperties.HyperlinkList;
            }
            set
            {
                extendedProperties.HyperlinkList = value;
            }
        }

        /// <summary>
        /// Gets or sets the base URI for all relative hyperlinks within the document.
        /// </summary>
        public string RelativeHyperlinkBase
        {
            get
            {
                return extendedProperties.RelativeHyperlinkBase;
            }
            set
            {
                extendedProperties.RelativeHyperlinkBase = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag that specifies whether the external URL links within a part have been changed.
        /// </summary>
        public bool HyperlinksChanged
        {
            get
            {
                return extendedProperties.HyperlinksChanged;
            }
            set
            {
                extendedProperties.HyperlinksChanged = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of lines in the document.
        /// </summary>
        public int LineCount
        {
            get
            {
                return extendedProperties.LineCount;
            }
            set
            {
                extendedProperties.LineCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the value that indicates whether all hyperlinks in the document are up to date.
        /// </summary>
        public bool LinksUpToDate
        {
            get
            {
                return extendedProperties.LinksUpToDate;
            }
            set
            {
                extendedProperties.LinksUpToDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the document's manager.
        /// </summary>
        public string Manager
        {
            get
            {
                return extendedProperties.Manager;
            }
            set
            {
                extendedProperties.Manager = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of multimedia clips in the document.
        /// </summary>
        public int MultimediaClipCount
        {
            get
            {
                return extendedProperties.MultimediaClipCount;
            }
            set
            {
                extendedProperties.MultimediaClipCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of notes in the document.
        /// </summary>
        public int NoteCount
        {
            get
            {
                return extendedProperties.NoteCount;
            }
            set
            {
                extendedProperties.NoteCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of pages in the document.
        /// </summary>
        public int PageCount
        {
            get
            {
                return extendedProperties.PageCount;
            }
            set
            {
                extendedProperties.PageCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of paragraphs in the document.
        /// </summary>
        public int ParagraphCount
        {
            get
            {
                return extendedProperties.ParagraphCount;
            }
            set
            {
                extendedProperties.ParagraphCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the presentation format.
        /// </summary>
        public string PresentationFormat
        {
            get
            {
                return extendedProperties.PresentationFormat;
            }
            set
            {
                extendedProperties.PresentationFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of a Boolean that indicates the display mode of the document thumbnail.
        /// </summary>
        public bool EnableScaling
        {
            get
            {
                return extendedProperties.EnableScaling;
            }
            set
            {
                extendedProperties.EnableScaling = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag indicating whether the document is shared.
        /// </summary>
        public bool IsSharedDocument
        {
            get
            {
                return extendedProperties.IsSharedDocument;
            }
            set
            {
                extendedProperties.IsSharedDocument = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the template, if any, attached to the document.
        /// </summary>
        public string TemplateName
        {
            get
            {
                return extendedProperties.TemplateName;
            }
            set
            {
                extendedProperties.TemplateName = value;
            }
        }

        /// <summary>
        /// Gets or sets the titles of the document parts.
        /// </summary>
        public string PartTitles
        {
            get
            {
                return extendedProperties.PartTitles;
            }
            set
            {
                extendedProperties.PartTitles = value;
            }
        }

        /// <summary>
        /// Gets or sets the total amount of editing time (in minutes) for this document.
        /// </summary>
        public long TotalTime
        {
            get
            {
                return extendedProperties.TotalTime;
            }
            set
            {
                extendedProperties.TotalTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of words in the document.
        /// </summary>
        public int WordCount
        {
            get
            {
                return extendedProperties.WordCount;
            }
            set
            {
                extendedProperties.WordCount = value;
            }
        }

        /// <summary>
        /// Gets the list of custom document properties.
        /// </summary>
        public IList<CustomProperty> CustomProperties
        {
            get
            {
                return customProperties.CustomPropertyCollection;
            }
        }

        /// <summary>
        /// Gets or sets a macro of the document.
        /// </summary>
        public byte[] Macro
        {
            get
            {
                return vba;
            }
            set
            {
                vba = value;
            }
        }
    }
}
