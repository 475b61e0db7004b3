using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Attachment whose bytes travel with it. Content may be null or empty; Save then writes
	/// nothing and GetStream returns null only when it is null.
	/// </summary>
	public class FileAttachment : Attachment
	{
		internal AttachmentId attachmentId;

		private byte[] content = null;
		private bool   isContactPhoto;

         /// <summary>
         /// Constructs default instance of file attachment.
         /// </summary>	
		public FileAttachment()
		{	
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>	
		/// <param name="filePath">file path</param> 
		public FileAttachment(string filePath)
		{
			System.IO.FileStream fileStream = null;

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

			fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				
			// The buffer is sized from the stream length taken before reading, so the file is held
			// in memory in full.
			content = new byte[fileStream.Length];

			name = fileInfo.Name;
				
				
			using(fileStream)
			{
				// A single Read call fills the buffer; its return count is not checked.
				fileStream.Read(content,  0, content.Length);
			}
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>	
		/// <param name="filePath">file path</param> 
		/// <param name="name">name</param> 
		public FileAttachment(string filePath, string name)
		{	
			// The given name is kept as is; the file name is not used here.
			this.name = name;

			System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			content = new byte[fileStream.Length];
				
			using(fileStream)
			{
				fileStream.Read(content,  0, content.Length);
			}
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>	
		/// <param name="filePath">file path</param> 
		/// <param name="name">name</param> 
		/// <param name="contentType">content type</param> 
		public FileAttachment(string filePath, string name, string contentType)
		{	
			System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			
			this.name          = name;
			this.contentType   = contentType;	
			content            = new byte[fileStream.Length];
				
			using(fileStream)
			{
				fileStream.Read(content,  0, content.Length);
			}
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>
		/// <param name="stream">stream</param> 
		public FileAttachment(System.IO.Stream stream) :  this(stream, null)
		{
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>
		/// <param name="stream">stream</param> 
		/// <param name="name">name</param> 
		public FileAttachment(System.IO.Stream stream, string name) :  this(stream, name, null)
		{
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>
		/// <param name="stream">stream</param> 
		/// <param name="name">name</param> 
		/// <param name="contentType">content type</param> 
		public FileAttachment(System.IO.Stream stream, string name, string contentType)
		{	
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
				
			this.name        = name;
			this.contentType = contentType;
			// Needs a seekable stream, since Length is read. Reading starts at the current
			// position, and the caller's stream is left open.
			content          = new byte[stream.Length];
				
			int offset = 0;
			int read;

			while(offset < content.Length && (read = stream.Read(content, offset, content.Length - offset)) > 0)
			{
				offset += read;
			}
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>
		/// <param name="buffer">buffer</param> 
		public FileAttachment(byte[] buffer)
		{	
			// The array is kept by reference, not copied, so later changes to it show in the
			// attachment.
			content = buffer;
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>
		/// <param name="buffer">buffer</param> 
		/// <param name="name">name</param> 
		public FileAttachment(byte[] buffer, string name)
		{	
			content = buffer;
			this.name = name;
		}

		/// <summary>
		/// Constructs a new instance of the FileAttachment.
		/// </summary>
		/// <param name="buffer">buffer</param> 
		/// <param name="name">name</param> 
		/// <param name="contentType">content type</param> 
		public FileAttachment(byte[] buffer, string name, string contentType)
		{	
			content          = buffer;
			this.name        = name;
			this.contentType = contentType;
		}

		internal FileAttachment(System.Xml.XmlTextReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Walks forward from the current node until the end of the enclosing types-namespace
		/// Attachment element, filling only the fields whose elements appear. Elements outside the
		/// types namespace or with other names are skipped.
		/// </summary>
		private void Read(System.Xml.XmlTextReader reader)
		{
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "AttachmentId"  && reader.NamespaceURI == Ews.Types)
				{
					id = new AttachmentId(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Name"  && reader.NamespaceURI == Ews.Types)
				{
					name = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ContentType"  && reader.NamespaceURI == Ews.Types)
				{
					contentType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ContentId"  && reader.NamespaceURI == Ews.Types)
				{
					contentId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ContentLocation"  && reader.NamespaceURI == Ews.Types)
				{
					contentLocation = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size"  && reader.NamespaceURI == Ews.Types)
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null)
					{						
						if (attributeValue.Length > 0)
						{
							// An empty Size element leaves size unchanged; text that is not an
							// integer throws.
							size = Int32.Parse(attributeValue);
						}								
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime"  && reader.NamespaceURI == Ews.Types)
				{
					string attributeValue = reader.ReadString();

					lastModifiedTime = Util.ParseDateTime(attributeValue);
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsInline"  && reader.NamespaceURI == Ews.Types)
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null)
					{						
						if (attributeValue.Length > 0)
						{
							isInline = Boolean.Parse(attributeValue);
						}								
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsContactPhoto"  && reader.NamespaceURI == Ews.Types)
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null)
					{						
						if (attributeValue.Length > 0)
						{
							isContactPhoto = Boolean.Parse(attributeValue);
						}								
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Content"  && reader.NamespaceURI == Ews.Types)
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null)
					{						
						if (attributeValue.Length > 0)
						{
							// Content arrives as base64. An empty element leaves content unchanged
							// rather than setting an empty array.
							content = System.Convert.FromBase64String(attributeValue);
						}								
					}
				}

				// The stop test runs after each field is handled, so a self-closing FileAttachment
				// element also ends the loop.
				if ( (reader.LocalName == "FileAttachment" && reader.NamespaceURI == Ews.Types ) &&
					 ( reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Writes the FileAttachment to a file.
		/// </summary>
		/// <param name="filePath">file path</param> 
		public void Save(string filePath)
		{
			Save(filePath, false);
		}

		/// <summary>
		/// Writes the FileAttachment to a file.
		/// </summary>
		/// <param name="filePath">file path</param> 
		/// <param name="overwrite">overwrite</param> 
		public void Save(string filePath, bool overwrite)
		{
			// Null or zero-length content creates no file at all, even when overwrite is true.
			if (content != null )
			{
				if ( content.Length > 0 )
				{
					if (overwrite)
					{
						// Create truncates an existing file.
						System.IO.FileStream stream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
						
						using(stream)
						{
							stream.Write(content,  0, content.Length);
						}
					}
					else
					{
						// CreateNew throws if the file already exists.
						System.IO.FileStream stream = new System.IO.FileStream(filePath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
						
						using(stream)
						{
							stream.Write(content,  0, content.Length);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the FileAttachment to a stream.
		/// </summary>
		/// <param name="stream">stream</param> 
		public void Save(System.IO.Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			
			if (content != null )
			{
				if ( content.Length > 0 )
				{
					// The caller's stream is disposed after writing, so it can't be used
					// afterwards. It stays open if there is no content to write.
					using(stream)
					{
						stream.Write(content,  0, content.Length);
					}
				}
			}
		}

		/// <summary>
		/// Gets the content of the FileAttachment instance as a stream.
		/// </summary>
		public System.IO.Stream GetStream()
		{
			if (content != null )
			{
				// The stream wraps the content array itself, so writes through it change Content.
				return new System.IO.MemoryStream(content);
			}

			return null;
		}

		

		/// <summary>
		/// Builds the request element by string concatenation. Text fields go through EncodeXml;
		/// the base64 content needs no escaping. Each element appears only when set.
		/// </summary>
		protected internal override string ToXml()
		{
			string xml = "<t:FileAttachment>";

			if (name != null)
			{
				xml += "<t:Name>" + Util.EscapeXml(name) + "</t:Name>";
			}
			
			if (contentType != null)
			{
				xml += "<t:ContentType>" + Util.EscapeXml(contentType) + "</t:ContentType>";
			}
			
			if (contentId != null)
			{
				xml += "<t:ContentId>" + Util.EscapeXml(contentId) + "</t:ContentId>";
			}
			
			if (contentLocation != null)
			{
				xml += "<t:ContentLocation>" + Util.EscapeXml(contentLocation) + "</t:ContentLocation>";
			}
			
			// False flags are left out of the request rather than sent as false.
			if (isInline)
			{
				xml += "<t:IsInline>true</t:IsInline>";
			}

			if (isContactPhoto)
			{
				xml += "<t:IsContactPhoto>true</t:IsContactPhoto>";
			}
			
			// An empty array still writes an empty Content element; only null omits it.
			if (content != null)
			{
				string value = Convert.ToBase64String(content, 0, content.Length);
							
				xml += "<t:Content>" + value + "</t:Content>";
			}

			xml += "</t:FileAttachment>";

			return xml;
		}

		/// <summary>
		/// Returns string that represents the current object.
		/// </summary>	
		public override string ToString()
		{
			if (name != null)
			{
				return name;
			}

			// Without a name this falls back to the base text.
			return base.ToString ();		
		}

        /// <summary>
        /// Gets or sets whether this represents a contact photo.
        /// </summary>
        public bool IsContactPhoto
        {
            get
            {
                return isContactPhoto;
            }
            set
            {
                isContactPhoto = value;
            }
        }

		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		public byte[] Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
			}
		}				
	}
}
