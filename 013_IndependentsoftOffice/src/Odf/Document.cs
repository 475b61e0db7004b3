using System;
using System.IO;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;
using Independentsoft.Office.Odf.Fields;
using System.Text;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents ODF document.
    /// </summary> 
	public abstract class Document
	{
        private Crc32 crc = new Crc32();
        internal ZipFileWriter zipWriter;
        internal HashSet<string> pathHashes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        
        internal UTF8Encoding encoding = new UTF8Encoding();
        internal FileTable inputFileTable = new FileTable();
        internal FileTable customFileTable = new FileTable();

        internal Independentsoft.Office.Odf.MetaData metaData = new Independentsoft.Office.Odf.MetaData();
        internal CommonStyles commonStyles = new CommonStyles();
		internal Independentsoft.Office.Odf.Settings settings = new Independentsoft.Office.Odf.Settings();
        internal string mimeType;
        internal bool isTemplate = false;
        internal Independentsoft.Office.Odf.Manifest manifest;
        internal Byte[] customRdf;
        internal Byte[] manifestRdf;
        
        /// <summary>
        /// Creates new <code>Document</code> instance.
        /// </summary>
        protected Document()
        {
        }
        
        /// <summary>
        /// Opens <code>Document</code> file.
        /// </summary>
        /// <param name="file">file object</param>
        public abstract void Open(string file);
        /// <summary>
        /// Opens <code>Document</code> stream.
        /// </summary>
        /// <param name="stream">stream object</param> 
        public abstract void Open(Stream stream);

		internal void Read(Stream stream)
		{
			ZipFileReader zipReader = new ZipFileReader(stream);
			
			ZipEntry zipEntry;
			
			while((zipEntry = zipReader.GetNextEntry()) != null)
			{
				MemoryStream memoryStream = new MemoryStream();
				
				int bufferSize = 16 * 1024;
				
				try
				{
					byte[] buffer = new byte[bufferSize];

					int size;

					while ((size = zipReader.Read(buffer, 0, buffer.Length)) > 0)
					{
						memoryStream.Write(buffer, 0, size);
					}
				
					byte[] data = new byte[memoryStream.Length];
					memoryStream.Seek(0, SeekOrigin.Begin);
					memoryStream.Read(data, 0, data.Length);
					inputFileTable.Add(zipEntry.Name, data);
				}
				finally
				{
					if(memoryStream != null)
					{
						memoryStream.Dispose();
					}
				}
			}
			
			byte[] mimeTypeBuffer = inputFileTable[jv.vtr(178072)];
			
			if(mimeTypeBuffer != null)
			{
				mimeType = encoding.GetString(mimeTypeBuffer, 0, mimeTypeBuffer.Length);
			}
		}
		
        internal void AddEntry(string path, string value)
        {
            byte[] body = encoding.GetBytes(value);
            AddEntry(path, body);
        }
        
        internal void AddManifestEntries(Manifest actualManifest, Manifest originalManifest, string path)
        {
            if(actualManifest == null || path == null || path.Length == 0)
            {
                return;
            }
            
            if(actualManifest.fileEntries.ContainsKey(path))
            {
                return;
            }
            
            if(originalManifest != null && originalManifest.fileEntries.ContainsKey(path) && originalManifest.fileEntries[path].MediaType != null)
			{
				string mediaType = originalManifest.fileEntries[path].MediaType;
				actualManifest.fileEntries.Add(path, new FileEntry(path, mediaType));
			}
			else
			{
				string mediaType = GetMediaType(path);
				actualManifest.fileEntries.Add(path, new FileEntry(path, mediaType));
			}
        }
        
        internal string GetMediaType(string path)
        {
            int index = path.LastIndexOf('.');
            
            if(index >= 0)
            {
				string extension = path.Substring(index + 1).ToLower();
            
                if(extension == jv.vtr(6977))
                {
                    return jv.vtr(57701);
                }
                else if(extension == jv.vtr(6989) || extension == jv.vtr(7031))
                {
                    return jv.vtr(57715);
                }
                else if(extension == jv.vtr(6981))
                {
                    return jv.vtr(57672);
                }
                else if(extension == jv.vtr(7001))
                {
                    return jv.vtr(57670);
                }
                else if(extension == jv.vtr(7005) || extension == jv.vtr(6986))
                {
                    return jv.vtr(57692);
                }
                else if(extension == jv.vtr(6997))
                {
                    return jv.vtr(57641);
                }
                else if(extension == jv.vtr(6953))
                {
                    return jv.vtr(57637);
                }
                else if(extension == jv.vtr(6993))
                {
                    return jv.vtr(57649);
                }
                else if(extension == jv.vtr(178027))
                {
                    return jv.vtr(178031);
                }
                else if(extension == jv.vtr(178071))
                {
                    return jv.vtr(178043);
                }
			}

            return "";
        }

        internal void AddEntry(string path, byte[] body)
        {
            bool added = pathHashes.Add(path);
            
            if(!added)
            {
                return;
            }
            
			ZipEntry zipEntry = new ZipEntry(path);
			ZipEntry entry = zipEntry;
			
			DateTime now = DateTime.Now;
			entry.DateTime = now;
			
			long len = body.Length;
			entry.Size = len;

			crc.Reset();
			crc.Update(body);
			zipEntry.Crc = crc.Value;

			if(path == jv.vtr(178072))
			{
				zipEntry.Method = 0;
			}
			
			zipWriter.AddEntry(zipEntry);

			zipWriter.Write(body, 0, body.Length);
		}
		
        /// <summary>
        /// Saves document to file.
        /// </summary>
        /// <param name="file">file object</param>
        /// <remarks>
        /// This method save the document to the specified file. If a file with the same name already exists 
        /// in the specified path it will be overwritten.
        /// <para>
        /// The following example saves and existing document:
        /// <code>
        /// textDocument.Save("sample.odt");
        /// </code>
        /// </para>
        /// </remarks>
        public abstract void Save(string file);
        /// <summary>
        /// Saves document to file optionally overwriting existing one.
        /// </summary>
        /// <param name="file">file object</param>
        /// <param name="overwrite">sets whether to overwrite existing file</param>
        /// <remarks>
        /// This method saves the document to the specified file. If <code>overwrite</code> is true and 
        /// a file with the same name already exists in the specified path it will be overwritten.
        /// <para>
        /// The following example saves and existing document and overwrites it:
        /// <code>
        /// textDocument.Save("sample.odt", true);
        /// </code>
        /// </para>
        /// </remarks>
        public abstract void Save(string file, bool overwrite);
        /// <summary>
        /// Saves document to stream.
        /// </summary>
        /// <param name="stream">stream object</param> 
        public abstract void Save(Stream stream); 
        /// <summary>
        /// Returns the document as byte array.
        /// </summary>
        /// <returns>byte array</returns>
        public abstract byte[] GetBytes();    
        /// <summary>
        /// Returns document as stream.
        /// </summary>
        /// <returns>stream object</returns>
        public abstract Stream GetStream();

		/// <summary>
		/// Gets document content elements.
		/// </summary>
        /// <returns>content elements</returns>
		public abstract IList<IContentElement> GetContentElements();
		
		/// <summary>
        /// Gets all attributed texts from document content. If an attributed text 
        /// is part of another his union is not returned.
        /// </summary>
        /// <returns>attributed texts</returns>
        public IList<AttributedText> GetAttributedTexts()
        {
            IList<IContentElement> list = GetContentElements();
            IList<AttributedText> attributedTexts = new List<AttributedText>();
            
            foreach(IContentElement contentElement in list)
            {
                AttributedText attributedText = contentElement as AttributedText;
                
                if(attributedText != null)
                {
                    attributedTexts.Add(attributedText);
                }
            }
            
            return attributedTexts;
        }

		/// <summary>
        /// Gets all texts from document content. If a text is part of a different element such as 
        /// paragraph or attributed text his union is not returned.
        /// </summary>
        /// <returns>texts</returns>
        public IList<Text> GetTexts()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Text> texts = new List<Text>();
            
            foreach(IContentElement contentElement in list)
            {
                Text text = contentElement as Text;
                
                if(text != null)
                {
                    texts.Add(text);
                }
            }
         
            return texts;
        }
        
		/// <summary>
        /// Gets all paragraphs from document content. Content of cells, headers or footers is not returned. 
        /// </summary>
        /// <returns>paragraphs</returns>
        public IList<Paragraph> GetParagraphs()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Paragraph> paragraphs = new List<Paragraph>();
            
            foreach(IContentElement contentElement in list)
            {
                Paragraph paragraph = contentElement as Paragraph;
                
                if(paragraph != null)
                {
                    paragraphs.Add(paragraph);
                }
            }
            
            return paragraphs;
        }
        
        /// <summary>
        /// Gets all headings from document content. Content of cells, headers, footers, sections or frames is not returned. 
        /// </summary>
        /// <returns>headings</returns>
        public IList<Heading> GetHeadings()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Heading> headings = new List<Heading>();
            
            foreach(IContentElement contentElement in list)
            {
                Heading heading = contentElement as Heading;
                
                if(heading != null)
                {
                    headings.Add(heading);
                }
            }
            
            return headings;
        }

		/// <summary>
        /// Gets all fields from document content. Content of cells, headers, footers, sections or frames is not returned. 
        /// Fields inside texts are returned by IText.GetFields() method.
        /// </summary>
        /// <returns>fields</returns>
        public IList<Field> GetFields()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Field> fields = new List<Field>();
            
            foreach(IContentElement contentElement in list)
            {
                Field field = contentElement as Field;
                
                if(field != null)
                {
                    fields.Add(field);
                }
            }
            
            return fields;
        }
        
        /// <summary>
        /// Gets all lists from document content. Content of cells, headers, footers, sections or frames is not returned.
        /// </summary>
        /// <returns>lists</returns>
        public IList<List> GetLists()
        {
            IList<IContentElement> list = GetContentElements();
            IList<List> lists = new List<List>();
            
            foreach(IContentElement contentElement in list)
            {
                List listElement = contentElement as List;
                
                if(listElement != null)
                {
                    lists.Add(listElement);
                }
            }
            
            return lists;
        }
        
        /// <summary>
        /// Gets all text sections from document content. Content of cells, headers, footers, sections or frames is not returned.
        /// </summary>
        /// <returns>sections</returns>
        public IList<Section> GetSections()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Section> sections = new List<Section>();
            
            foreach(IContentElement contentElement in list)
            {
                Section section = contentElement as Section;
                
                if(section != null)
                {
                    sections.Add(section);
                }
            }
            
            return sections;
        }

		/// <summary>
        /// Gets all tables from document content. Table in another table is not returned.
        /// </summary>
        /// <returns>tables</returns>
        public IList<Table> GetTables()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Table> tables = new List<Table>();
            
            foreach(IContentElement contentElement in list)
            {
                Table table = contentElement as Table;
                
                if(table != null)
                {
                    tables.Add(table);
                }
            }
            
            return tables;
        }
        
        /// <summary>
        /// Gets all images from document content. 
        /// </summary>
        /// <returns>images</returns>
        public IList<Image> GetImages()
        {
            IList<IContentElement> list = GetContentElements();
            IList<Image> images = new List<Image>();
            
            foreach(IContentElement contentElement in list)
            {
                Image image = contentElement as Image;
                
                if(image != null)
                {
                    images.Add(image);
                }
            }
            
            return images;
        }
			
		/// <summary>
        /// Replaces the elements that is specified in parameter oldText with the elements specified in parameter newText. 
        /// This method replace elements in paragraphs, attributed texts and headings. 
        /// Content of cells, sections or frames is also modified.
        /// </summary>
        /// <param name="oldText">old text</param>
        /// <param name="newText">new text</param>
        /// <remarks>This method do not support emojis.</remarks>
        public void Replace(string oldText, string newText)
        {
            IDictionary<IContentElement, string> originalValues = new Dictionary<IContentElement, string>();

            foreach(IContentElement contentElement in GetContentElements())
            {
                Paragraph paragraph = contentElement as Paragraph;
                Heading heading = contentElement as Heading;

                if(paragraph != null && !originalValues.ContainsKey(paragraph))
                {
                    originalValues.Add(paragraph, GetJoinedText(paragraph.GetContentElements()));
                }
                else if(heading != null && !originalValues.ContainsKey(heading))
                {
                    originalValues.Add(heading, GetJoinedText(heading.GetContentElements()));
                }
            }

        	IList<IContentElement> list = GetContentElements();
        	
            foreach(IContentElement contentElement in list)
            {
                Paragraph paragraph = contentElement as Paragraph;
                
                if(paragraph != null)
                {
                    for(int i = paragraph.Content.Count - 1; i >= 0 ; i--)
                    {
                        if(paragraph.Content[i] is Text)
                        {
                            Text text = (Text)paragraph.Content[i];
                        
                            if(text != null && text.Value != null)
                            {
                                text.Value = text.Value.Replace(oldText, newText);
                            }
                        }
                    }
                }
            }
            
            foreach(IContentElement contentElement in list)
            {
                AttributedText attributedText = contentElement as AttributedText;
                
                if(attributedText != null)
                {
                    for(int i = attributedText.Content.Count - 1; i >= 0 ; i--)
                    {
                        if(attributedText.Content[i] is Text)
                        {
                            Text text = (Text)attributedText.Content[i];
                        
                            if(text != null && text.Value != null)
                            {
                                text.Value = text.Value.Replace(oldText, newText);
                            }
                        }
                    }
                }
            }
            
            list = GetContentElements();
            
            foreach(IContentElement contentElement in list)
            {
                Paragraph paragraph = contentElement as Paragraph;
                
                if(paragraph != null)
                {
                    string value = GetJoinedText(paragraph.GetContentElements());

                    string originalValue;
                    bool handled = false;

                    if(originalValues.TryGetValue(paragraph, out originalValue))
                    {
                        handled = value == originalValue.Replace(oldText, newText);
                        value = originalValue;
                    }

                    if(!handled && value.IndexOf(oldText) > -1)
                    {
                        value = value.Replace(oldText, newText);
                        paragraph.Content.Clear();
                        paragraph.Add(value);
                    }
                }
                else
                {
                    Heading heading = contentElement as Heading;
                
                    if(heading != null)
                    {
                        string value = GetJoinedText(heading.GetContentElements());

                        string originalValue;
                        bool handled = false;

                        if(originalValues.TryGetValue(heading, out originalValue))
                        {
                            handled = value == originalValue.Replace(oldText, newText);
                            value = originalValue;
                        }

                        if(!handled && value.IndexOf(oldText) > -1)
                        {
                            value = value.Replace(oldText, newText);
                            heading.Content.Clear();
                            heading.Add(value);
                        }
                    }
                }
            }
        }
        
        private static string GetJoinedText(IList<IContentElement> contentElements)
        {
            string value = "";

            foreach(IContentElement elements in contentElements)
            {
                if(elements is Text)
                {
                    value += ((Text)elements).Value;
                }
                else if(elements is Space)
                {
                    Space spaces = (Space)elements;

                    if(spaces.Count > 0)
                    {
                        for(int i = 0; i < spaces.Count; i++)
                        {
                            value += " ";
                        }
                    }
                    else
                    {
                        value += " ";
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Gets input file table.
        /// </summary>
        public FileTable InputFileTable
        {
            get
            {
                return inputFileTable;
            }
        }

		/// <summary>
        /// Gets custom file table.
        /// </summary>
        public FileTable CustomFileTable
        {
            get
            {
                return customFileTable;
            }
        }
        
		/// <summary>
        /// Gets CommonStyles object.
        /// </summary>
        public CommonStyles CommonStyles
        {
            get
            {
                return commonStyles;
            }
        }

		/// <summary>
        /// Gets document's generator name.
        /// </summary>
        public string Generator
        {
            get
            {
                return metaData.Generator;
            }
        }

		/// <summary>
        /// Gets or sets document's title.
        /// </summary>
        public string Title
        {
            get
            {
                return metaData.Title;
            }
            set
            {
                metaData.Title = value;
            }
        }

		/// <summary>
        /// Gets or sets document's description.
        /// </summary>
        public string Description
		{
            get
            {
                return metaData.Description;
            }
            set
            {
                metaData.Description = value;
            }
        }

		/// <summary>
        /// Gets or sets document's subject.
        /// </summary>
        public string Subject
        {
            get
            {
                return metaData.Subject;
            }
            set
            {
                metaData.Subject = value;
            }
        }


		/// <summary>
		/// Gets or sets document's language.
		/// </summary>
		public string Language
		{
			get
			{
				return metaData.Language;
			}
			set
			{
				metaData.Language = value;
			}
		}

		/// <summary>
        /// Gets or sets document's keywords.
        /// </summary>
        public string Keywords
        {
            get
            {
                return metaData.Keywords;
            }
            set
            {
                metaData.Keywords = value;
            }
        }
        
		/// <summary>
        /// Gets or sets document's creator.
        /// </summary>
        public string Creator
        {
            get
            {
                return metaData.Creator;
            }
            set
            {
                metaData.Creator = value;
            }
        }
        
		/// <summary>
        /// Gets or sets document's creation date.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return metaData.CreationDate;
            }
            set
            {
                metaData.CreationDate = value;
            }
        }
        
		/// <summary>
        /// Gets or sets date of the last document's modification.
        /// </summary>
        public DateTime LastModified
        {
            get
            {
                return metaData.LastModified;
            }
            set
            {
                metaData.LastModified = value;
            }
        }

		/// <summary>
        /// Gets or sets document's editing cycles.
        /// </summary>
        public int EditingCycles
        {
            get
            {
                return metaData.EditingCycles;
            }
            set
            {
                metaData.EditingCycles = value;
            }
        }
        
		/// <summary>
        /// Gets or sets document's editing duration.
        /// </summary>
        public string EditingDuration
        {
            get
            {
                return metaData.EditingDuration;
            }
            set
            {
                metaData.EditingDuration = value;
            }
        }
        
		/// <summary>
        /// Gets or sets document's initial creator.
        /// </summary>
        public string InitialCreator
        {
            get
            {
                return metaData.InitialCreator;
            }
            set
            {
                metaData.InitialCreator = value;
            }
        }

		/// <summary>
        /// Gets or sets document's last print date.
        /// </summary>
        public DateTime PrintDate
        {
            get
            {
                return metaData.PrintDate;
            }
            set
            {
                metaData.PrintDate = value;
            }
        }
        
		/// <summary>
        /// Gets or sets last document's printer.
        /// </summary>
        public string PrintedBy
        {
            get
            {
                return metaData.PrintedBy;
            }
            set
            {
                metaData.PrintedBy = value;
            }
        }
        
		/// <summary>
        /// Gets a list of document's user-defined elements.
        /// </summary>
        public IList<UserDefinedMetadataElement> UserDefinedMetadataElements
        {
            get
            {
                return metaData.UserDefinedMetadataElements;
            }
        }
        
		/// <summary>
        /// Gets or sets document's template.
        /// </summary>
        public Template Template
        {
            get
            {
                return metaData.Template;
            }
            set
            {
                metaData.Template = value;
            }
        }
        
		/// <summary>
        /// Gets or sets document's statistics.
        /// </summary>
        public DocumentStatistic Statistic
        {
            get
            {
                return metaData.Statistic;
            }
            set
            {
                metaData.Statistic = value;
            }
        }
	
		/// <summary>
        /// Gets a list of document's configurations.
        /// </summary>
        public IList<Configuration> Configurations
        {
            get
            {
                return settings.Configurations;
            }
        }

		/// <summary>
        /// Gets or sets whether the document is a template.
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
        /// Gets or sets document's RDF.
        /// </summary>
        public Byte[] CustomRdf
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
        /// Gets or sets document's RDF.
        /// </summary>
        public Byte[] ManifestRdf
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
    }
}
