using System;
using System.Xml;
using System.IO;


namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a file attachment. 
	/// </summary>
	public class FileAttachment : Attachment
	{	
		/// <summary>
		/// Set only by parsing or by the property; ToXml writes the element only when true, so
		/// false is sent by omission.
		/// </summary>
		private bool isContactPhoto;
		/// <summary>
		/// Null means no content: ToXml then omits the Content element, GetStream returns null and
		/// Save writes nothing.
		/// </summary>
		private byte[] content;

		/// <summary>
		/// Initializes a new instance of the FileAttachment class.	
		/// </summary>
		public FileAttachment()
			: base()
		{	
		}

		/// <summary>
		/// Specifies the file from which to create this FileAttachment.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		public FileAttachment(string filePath)
		{	
			// Only the file name part becomes the attachment name; for example a path ending in
			// "docs\report.pdf" gives "report.pdf".
			FileInfo fileInfo = new FileInfo(filePath);
			this.name = fileInfo.Name;

			// The stream is opened before the using block, so an exception between here and line
			// 40 leaves it to the finalizer to close.
			FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			// The buffer is sized from the file length when opened; a file that grows afterwards
			// is truncated to this size.
			content = new Byte[fileStream.Length];

			using (fileStream)
			{			
				// A single Read call fills the buffer; the returned count is not checked, so a
				// short read leaves trailing zero bytes.
				fileStream.Read(content, 0, content.Length);
			}
		}

		/// <summary>
		/// Specifies the file from which to create this FileAttachment.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		/// <param name="name">The name for this attachment.</param>
		public FileAttachment(string filePath, string name)
			: base()
		{	
			this.name = name;

			FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			content = new Byte[fileStream.Length];

			using (fileStream)
			{			
				fileStream.Read(content, 0, content.Length);
			}
		}

		/// <summary>
		/// Specifies the file from which to create this FileAttachment.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		/// <param name="name">The name for this attachment.</param>
		/// <param name="contentType">The content type.</param>
		public FileAttachment(string filePath, string name, string contentType)
			: base()
		{	
			this.name = name;

			FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			content = new Byte[fileStream.Length];

			using (fileStream)
			{			
				fileStream.Read(content, 0, content.Length);
			}

			this.contentType = contentType;
		}
		/// <summary>
		/// Specifies the stream from which to create this FileAttachment.
		/// </summary>
		/// <param name="stream">The Stream.</param>
		public FileAttachment(Stream stream)
			: this(stream, null)
		{
		}

		/// <summary>
		/// Specifies the stream from which to create this FileAttachment.
		/// </summary>
		/// <param name="stream">The Stream.</param>
		/// <param name="name">The name for this attachment.</param>
		public FileAttachment(Stream stream, string name) : this(stream, name, null)
		{
		}

		/// <summary>
		/// Specifies the stream from which to create this FileAttachment.
		/// </summary>
		/// <param name="stream">The Stream.</param>
		/// <param name="name">The name for this attachment.</param>
		/// <param name="contentType">The content type.</param>
		public FileAttachment(Stream stream, string name, string contentType)
			: base()
		{	
			if (stream == null)
			{
				throw new ArgumentNullException(Strings.StreamIsNull);
			}

			this.name = name;

			// Length and Read require a seekable stream read from its current position; content
			// starts at that position, but the buffer is sized to the whole stream.
			content = new Byte[stream.Length];
			// The stream is neither rewound nor closed here; the caller keeps ownership of it.
			int offset = 0;
			int read;

			while(offset < content.Length && (read = stream.Read(content, offset, content.Length - offset)) > 0)
			{
				offset += read;
			}

			this.contentType = contentType;
		}

		/// <summary>
		/// Specifies the byte array from which to create this FileAttachment.
		/// </summary>
		/// <param name="buffer">The byte array.</param>
		public FileAttachment(byte[] buffer)
			: base()
		{	
			// The array is stored by reference, so later changes by the caller show up in the
			// attachment and in ToXml.
			this.content = buffer;
		}

		/// <summary>
		/// Specifies the byte array from which to create this FileAttachment.
		/// </summary>
		/// <param name="buffer">The byte array.</param>
		/// <param name="name">The name for this attachment.</param>
		public FileAttachment(byte[] buffer, string name)
			: base()
		{	
			this.content = buffer;
			this.name = name;
		}

		/// <summary>
		/// Specifies the byte array from which to create this FileAttachment.
		/// </summary>
		/// <param name="buffer">The byte array.</param>
		/// <param name="name">The name for this attachment.</param>
		/// <param name="contentType">The content type.</param>
		public FileAttachment(byte[] buffer, string name, string contentType)
			: base()
		{	
			this.content = buffer;
			this.name = name;
			this.contentType = contentType;
		}

		/// <summary>
		/// The reader must be positioned on the FileAttachment start element; on return it rests on
		/// the matching end element.
		/// </summary>
		internal FileAttachment(XmlTextReader reader) : base()
		{
			ParseXml(reader);
		}

		private void ParseXml(XmlTextReader reader)
		{
			while (true)
			{
				// Each branch that calls ReadString moves the reader to the end tag of that child,
				// so the Read at the bottom moves on to the next sibling.
				if (reader.IsStartElement() && reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// AttachmentId consumes its own element from the reader.
					this.id = new AttachmentId(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.name = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ContentType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.contentType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ContentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.contentId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ContentLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					this.contentLocation = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					if (tmp != null && tmp.Length > 0)
					{
						// Int32.Parse throws on a non-numeric value; an empty element leaves size
						// unchanged.
						this.size = Int32.Parse(tmp);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					this.lastModifiedTime = Utility.ParseDateTime(tmp);
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsInline" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					if (tmp != null && tmp.Length > 0)
					{
						// Boolean.Parse accepts only "true" or "false" in any case, so "1" throws
						// a FormatException even though ToXml writes "1".
						this.isInline = Boolean.Parse(tmp);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsContactPhoto" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					if (tmp != null && tmp.Length > 0)
					{
						this.isContactPhoto = Boolean.Parse(tmp);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Content" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					if (tmp != null && tmp.Length > 0)
					{
						// A malformed Base64 value throws a FormatException from the constructor.
						this.content = Convert.FromBase64String(tmp);
					}
				}

				// This end check runs after the child branches, so a self-closing FileAttachment
				// stops parsing at once without reading any further.
				if (reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (reader.IsEmptyElement)
					{
						// A self-closing element has no end tag, so returning here keeps the loop
						// from reading into the next sibling.
						return;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Saves this attachment content to the specifed file.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		public void Save(string filePath)
		{		
			Save(filePath, false);	
		}

		/// <summary>
		/// Saves this attachment content to the specifed file.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		/// <param name="overwrite">If true overwrites an existing file; otherwise false.</param>
		public void Save(string filePath, bool overwrite)
		{	
			// Empty or null content creates no file at all, so no zero-length file appears.
			if (content != null && content.Length > 0)
			{
				// CreateNew throws an IOException when the file already exists.
				FileMode mode = FileMode.CreateNew;

				if (overwrite)
				{
					mode = FileMode.Create;
				}

				FileStream stream = new FileStream(filePath, mode, FileAccess.Write);

				using (stream)
				{
					stream.Write(content, 0, content.Length);
				}
			}
		}

		/// <summary>
		/// Saves this attachment content to the specifed stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public void Save(Stream stream)
		{	
			if (stream == null)
			{
				throw new ArgumentNullException(Strings.StreamIsNull);
			}

			if (content != null && content.Length > 0)
			{
				// The using block disposes the caller's stream after writing; when there is no
				// content the stream is left open.
				using (stream)
				{
					stream.Write(content, 0, content.Length);
				}
			}
		}

		/// <summary>
		/// Returns the attachment content as a stream.		
		/// </summary>
		/// <returns>
		/// Specified <see cref="System.IO.Stream">stream</see> or the <see langword="null"/> reference if no content is found.
		/// </returns>
		public Stream GetStream()
		{	
			if (content != null)
			{
				// The stream wraps the array without copying it, so writes through the stream
				// change Content.
				MemoryStream stream = new MemoryStream(content);
				return stream;
			}

			return null;
		}

		protected internal override string ToXml()
		{
			// Elements use the "t" prefix, which the enclosing request must bind to the types
			// namespace.
			string stringBuilder = "<t:FileAttachment>";

			if (name != null)
			{
				stringBuilder += "<t:Name>" + Utility.ConvertToXmlText(name) + "</t:Name>";
			}

			if (contentType != null)
			{
				stringBuilder += "<t:ContentType>" + Utility.ConvertToXmlText(contentType) + "</t:ContentType>";
			}

			if (contentId != null)
			{
				stringBuilder += "<t:ContentId>" + Utility.ConvertToXmlText(contentId) + "</t:ContentId>";
			}
			
			if (contentLocation != null)
			{
				stringBuilder += "<t:ContentLocation>" + Utility.ConvertToXmlText(contentLocation) + "</t:ContentLocation>";
			}

			// The child order here follows the order the schema expects; reordering these blocks
			// can make the server reject the request.
			if (isInline)
			{
				stringBuilder += "<t:IsInline>1</t:IsInline>";
			}

			if (isContactPhoto)
			{
				stringBuilder += "<t:IsContactPhoto>1</t:IsContactPhoto>";
			}

			if (content != null)
			{
				// Base64 grows the payload by about a third: 3 bytes become 4 characters, so 300
				// KB becomes 400 KB of text.
				String con = Convert.ToBase64String(content, 0, content.Length);
				stringBuilder += "<t:Content>" + con + "</t:Content>";
			}

			stringBuilder += "</t:FileAttachment>";

			return stringBuilder;
		}

		/// <summary>
		/// Returns a string that represents the current attachment.
		/// </summary>
		/// <returns>
		/// Returns a string that represents the current attachment.
		/// </returns>
		public override String ToString()
		{
			if (name != null)
			{
				return name;
			}

			return base.ToString();
		}

		/// <summary>
		/// If set to true; this is contact photo.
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
		/// The attachment content.
		/// </summary>
		public byte[] Content
		{
			get
			{
				return content;
			}
			set
			{
				this.content = value;
			}
		}	
	}
}
