/*
 * Reads the metadata of an Exchange Web Services FileAttachment element (id, name, content type,
 * content id, location, size, last-modified time and the inline and contact-photo flags) into
 * inherited fields, with no content bytes. The internal constructor hands an XmlTextReader to
 * ParseXml, which walks it node by node. The public constructor leaves every field at its default.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents attachment information. 
	/// </summary>
	public class FileAttachmentInfo : AttachmentInfo
	{	
		/// <summary>
		/// Set only from an IsContactPhoto element or the property; false by default.
		/// </summary>
		private bool isContactPhoto;

		/// <summary>
		/// Initializes a new instance of the FileAttachmentInfo class.	
		/// </summary>
		public FileAttachmentInfo()
			: base()
		{	
		}

		internal FileAttachmentInfo(XmlTextReader reader) : base()
		{
			// The reader must be positioned at or inside the FileAttachment element; parsing
			// consumes it up to that element's end tag.
			ParseXml(reader);
		}

		private void ParseXml(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The id is kept as the raw Id attribute string; a missing attribute gives
					// null.
					this.id = reader.GetAttribute("Id");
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
						// An empty Size element leaves size unchanged, but non-numeric text makes
						// Int32.Parse throw.
						this.size = Int32.Parse(tmp);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					// Unlike the other fields, empty text is passed to Utility.ParseDateTime
					// unchecked.
					this.lastModifiedTime = Utility.ParseDateTime(tmp);
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsInline" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string tmp = reader.ReadString();
					if (tmp != null && tmp.Length > 0)
					{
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

				// Elements not matched above are skipped. Only the FileAttachment end tag or a
				// self-closing FileAttachment element ends the loop.
				if (reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					// A self-closing element has no end tag, so waiting for one would read past
					// it; returning here leaves the reader on the element.
					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Returns a string that represents the current attachment.
		/// </summary>
		/// <returns>
		/// Returns a string that represents the current attachment.
		/// </returns>
		public override String ToString()
		{
			// Falls back to the base text when no Name element was read.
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
	}
}
