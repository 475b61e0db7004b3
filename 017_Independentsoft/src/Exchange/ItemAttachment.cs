/*
 * Represents an Exchange attachment that carries a whole item rather than file content, and
 * converts it to and from EWS types-namespace XML. The internal reader constructor hands the
 * reader to Parse, which walks nodes until the ItemAttachment element closes. Parse fills the
 * inherited attachment fields and picks an Item subclass from the child element's name. ToXml goes
 * the other way, writing the name and content fields and then the attached item's own XML. The
 * public constructors and the Item property set the name and item directly, with no XML involved.
 */
using System;
using System.Xml;
using System.Diagnostics;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Item attachment object.
    /// </summary>
    public class ItemAttachment : Attachment
    {
        /// <summary>
        /// The attached item; it stays null until a constructor, the Item setter or Parse assigns
        /// it, and ToXml leaves it out while it is null.
        /// </summary>
        private Item item;

        /// <summary>
        /// Creates a new item attachment object.
        /// </summary>
        public ItemAttachment()
            : base()
        {
        }

		/// <summary>
		/// Creates a new item attachment object.
		/// </summary>
		///<param name="name">The attachment name.</param>
		public ItemAttachment(string name)
            : base()
		{
			// Only the name is set here; the item stays null until the Item property is assigned.
			this.name = name;
		}

        /// <summary>
        /// Creates a new item attachment object.
        /// </summary>
        /// <param name="item">The item.</param>
        public ItemAttachment(Item item)
        {
            // A null item is rejected here because the next lines read its Subject.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // The attachment name defaults to the item's subject, which may itself be null, in
            // which case ToXml writes no Name element.
            this.name = item.Subject;
            this.item = item;
        }

		/// <summary>
		/// Creates a new item attachment object.
		/// </summary>
		/// <param name="name">The attachment name.</param>
		/// <param name="item">The item.</param>
		public ItemAttachment(string name, Item item)
		{
			// Unlike the item-only constructor, this one accepts a null name and a null item
			// without checks.
			this.name = name;
			this.item = item;
		}

        /// <summary>
        /// Expects the reader to be positioned at or inside the ItemAttachment element; on return
        /// it sits on that element's closing node or on its self-closing tag.
        /// </summary>
        internal ItemAttachment(XmlTextReader reader)
            : base()
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass tests the current node against the known child element names in the EWS types
        /// namespace. Any node that matches none of them, including nodes from other namespaces, is
        /// passed over by the Read at the end of the loop. If several item elements appear, each
        /// one overwrites the item field, so the last one read wins.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // AttachmentId reads its own element from the reader, unlike the plain text
                    // fields below.
                    id = new AttachmentId(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString returns the element's text content.
                    name = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContentType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    contentType = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    contentId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContentLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    contentLocation = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty Size element leaves size at its previous value; non-empty text must
                    // be a valid integer or int.Parse throws FormatException.
                    string str = reader.ReadString();

                    if (str != null)
                    {
                        if (str.Length > 0)
                        {
                            size = int.Parse(str);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    lastModifiedTime = Util.ParseDateTime(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsInline" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // bool.Parse accepts "true" or "false" in any letter case and throws on any
                    // other non-empty text; empty text leaves isInline unchanged.
                    string str = reader.ReadString();

                    if (str != null)
                    {
                        if (str.Length > 0)
                        {
                            isInline = bool.Parse(str);
                        }
                    }
                }
				else if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
                    // A generic Item or Message is read first and then replaced by a more specific
                    // type when its ItemClass calls for one. For example, an ItemClass of
                    // "IPM.Activity" yields a Journal built from the parsed item, and
                    // "IPM.StickyNote" yields a Note. The comparison is an exact string match, and
                    // any other class keeps the parsed object as it is.
                    item = new Item(reader);

                    if (item.ItemClass == "IPM.Activity")
                    {
                        item = new Journal(item);
                    }
                    else if (item.ItemClass == "IPM.StickyNote")
                    {
                        item = new Note(item);
                    }
				}
                else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new Message(reader);

                    if (item.ItemClass == "IPM.Activity")
                    {
                        item = new Journal(item);
                    }
                    else if (item.ItemClass == "IPM.StickyNote")
                    {
                        item = new Note(item);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Each remaining element name maps straight to one Item subclass, with no
                    // ItemClass check.
                    item = new Appointment(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new Contact(reader);
                }
				else if (reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					item = new MeetingMessage(reader);
				}
                else if (reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new MeetingRequest(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new MeetingResponse(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new MeetingCancellation(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new Task(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    item = new Post(reader);
                }

                // Stop on the closing tag, or on a self-closing ItemAttachment that has no end tag;
                // this check runs after the branches so the element just read is examined.
                if (reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Writes only the name, content type, content id, content location and item, in that
		/// order. The id, size, last-modified time and inline flag are parsed but never written
		/// back. Text values go through Util.EscapeXml, while the item's XML is appended exactly as
		/// item.ToXml returns it.
		/// </summary>
		protected internal override string ToXml()
		{
			string xml = "";

			xml += "<t:ItemAttachment>";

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

			if (item != null)
			{
				xml += item.ToXml();
			}

			xml += "</t:ItemAttachment>";

			return xml;
		}

        /// <summary>
        /// Returns the name when one is set; otherwise it falls back to the base class text.
        /// </summary>
        public override string ToString()
        {
            if (name != null)
            {
                return name;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets or sets the attached item.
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
    }
}
