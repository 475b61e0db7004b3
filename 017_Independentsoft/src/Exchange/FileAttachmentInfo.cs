/*
 * Builds a metadata-only description of a file attachment from an EWS XML reader. The internal
 * constructor passes the reader to Read, which walks node by node until the closing or
 * self-closing FileAttachment element. Along the way it copies the id, name, MIME fields, size,
 * modification time and the inline and contact-photo flags into the inherited fields and
 * isContactPhoto. No attachment bytes are read. On return the reader rests on that end tag or on
 * the empty element itself.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class FileAttachmentInfo : AttachmentInfo
	{
		internal string attachmentId;

		private bool isContactPhoto;

        /// <summary>
        /// Constructs default instance of file attachment info.
        /// </summary>	
		public FileAttachmentInfo()
		{	
		}

		internal FileAttachmentInfo( XmlTextReader reader)
		{
			Read(reader);
		}

		private void Read(System.Xml.XmlTextReader reader)
		{
			while(true)
			{		
				if (reader.IsStartElement() && reader.LocalName == "AttachmentId"  && reader.NamespaceURI == Ews.Types)
				{
					// The id comes from the Id attribute rather than element text, so the reader
					// stays on this start element and the next Read moves into or past it.
					id = reader.GetAttribute("Id");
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
					// Missing or empty text leaves size at its previous value, and non-numeric
					// text makes Int32.Parse throw FormatException.
					string attributeValue = reader.ReadString();

					if (attributeValue != null)
					{						
						if (attributeValue.Length > 0)
						{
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
					// Boolean.Parse accepts only true or false, ignoring case and surrounding
					// whitespace, so text such as 1 throws FormatException.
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

				// The stop test runs after each field is handled, so an empty FileAttachment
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
		/// Returns string that represents the current object.
		/// </summary>	
		public override string ToString()
		{
			// Falls back to the base text when no Name element was read.
			if (name != null)
			{
				return name;
			}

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
	}
}
