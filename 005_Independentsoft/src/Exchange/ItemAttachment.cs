using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an Item attachment.
	/// </summary>
    public class ItemAttachment : Attachment
	{
		private Item item;
	
		/// <summary>
		/// Initializes a new instance of the ItemAttachment class.
		/// </summary>
		public ItemAttachment()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ItemAttachment class with the specified file name.
		/// </summary>
		public ItemAttachment(string name)
		{
			this.name = name;
		}
		
		/// <summary>
		/// Initializes a new instance of the ItemAttachment class with the specified Item.
		/// </summary>
        /// <param name="item">An Item object to embed in the message as an attachment.</param>
        /// <exception cref="ArgumentNullException">Thrown when item parameter is null.</exception>
        public ItemAttachment(Item item)
		{
			if(item == null)
			{
                throw new ArgumentNullException("item");
			}

			// The subject becomes the attachment name, so a null subject leaves the name null and
			// ToXml omits the Name element.
			this.name = item.Subject;
			this.item = item;
		}

        /// <summary>
        /// Initializes a new instance of the ItemAttachment class with the specified file name and Item.
        /// </summary>
        /// <param name="name">File name of the attchemnt in the message.</param>
        /// <param name="item">An Item object to embed in the message as an attachment.</param>
        public ItemAttachment(string name, Item item)
		{
			this.name = name;
			this.item = item;
		}

		internal ItemAttachment(XmlTextReader reader)
		{
			LoadFromXml(reader);
		}

		/// <summary>
		/// Gets or sets an Item object to embed in the message as an attachment.
		/// </summary>
		public Item Item
		{
			get
			{
				return item;
			}
			set
			{
				item = value;
			}
		}

		private void LoadFromXml(XmlTextReader reader)
		{
			while(true)
			{		
				// Each branch tests the element name and the types namespace, so same-named
				// elements from other namespaces are skipped.
				if(reader.IsStartElement() && reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					attachmentId = new AttachmentId(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					name = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ContentType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contentType = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ContentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contentId = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ContentLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contentLocation = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string sizeValue = reader.ReadString();
					// An empty Size element keeps the previous size instead of making Int32.Parse
					// throw; non-numeric text still throws.
					if(sizeValue != null && sizeValue.Length > 0)
					{
						size = Int32.Parse(sizeValue);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string lastModifiedTimeValue = reader.ReadString();
					lastModifiedTime = Util.ParseDateTime(lastModifiedTimeValue);
				}
				else if(reader.IsStartElement() && reader.LocalName == "IsInline" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string stringValue = reader.ReadString();
					// Boolean.Parse accepts only true or false, ignoring case and surrounding
					// white space, so other text throws here.
					if(stringValue != null && stringValue.Length > 0)
					{
						isInline = Boolean.Parse(stringValue);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new Item(reader);
					// A generic Item or Message whose class marks a journal or sticky note is
					// rewrapped into the matching specific type after it is read.
					if(item.ItemClass == "IPM.Activity")
					{
						item = new Journal(item);
					}
					else if(item.ItemClass == "IPM.StickyNote")
					{
						item = new Note(item);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new Message(reader);
					if(item.ItemClass == "IPM.Activity")
					{
						item = new Journal(item);
					}
					else if(item.ItemClass == "IPM.StickyNote")
					{
						item = new Note(item);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new Appointment(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new Contact(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new MeetingMessage(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new MeetingRequest(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new MeetingResponse(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new MeetingCancellation(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new Task(reader);
				}
				else if(reader.IsStartElement() && reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new Post(reader);
				}

				// The loop stops only at the ItemAttachment or Attachment end tag or an empty such element;
				// the reader is left on that node for the caller.
				if((reader.LocalName == "ItemAttachment" || reader.LocalName == "Attachment") && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					// An empty Attachment element has no end tag, so without this check the loop
					// would read past the attachment.
					if(reader.IsEmptyElement)
					{
						break;
					}
				}

				// Advances one node per pass; branches that read content have already moved the
				// reader, and this still steps once more.
				reader.Read();
			}
		}

		/// <summary>
		/// Writes Name, ContentType, ContentId and ContentLocation in a fixed order before the
		/// embedded item; id, size, time and inline flag are never written.
		/// </summary>
		protected internal override string ToXml()
		{
			string xml = "<t:ItemAttachment>";
			
			if(name != null)
			{
				// Text is escaped so markup characters in names or headers cannot break the
				// request XML.
				xml = xml + "<t:Name>" + System.Security.SecurityElement.Escape(name) + "</t:Name>";
			}

			if(contentType != null)
			{
				xml = xml + "<t:ContentType>" + System.Security.SecurityElement.Escape(contentType) + "</t:ContentType>";
			}

			if(contentId != null)
			{
				xml = xml + "<t:ContentId>" + System.Security.SecurityElement.Escape(contentId) + "</t:ContentId>";
			}

			if(contentLocation != null)
			{
				xml = xml + "<t:ContentLocation>" + System.Security.SecurityElement.Escape(contentLocation) + "</t:ContentLocation>";
			}

			if(item != null)
			{
				// The embedded item writes its own XML unescaped, so its content must already be
				// well formed.
				xml = xml + item.ToXml();
			}

			xml = xml + "</t:ItemAttachment>";

			return xml;
		}

        /// <summary>
        /// Returns a string containing property values of the current ItemAttachment.
        /// </summary>
        /// <returns>A string containing this instance property values.</returns>
        public override string ToString()
        {
            if (name != null)
            {
                return name;
            }

            return base.ToString();
        }
	}
}
