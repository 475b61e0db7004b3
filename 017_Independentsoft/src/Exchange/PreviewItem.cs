/*
 * Fills a read-only preview of a mail item from EWS XML by walking an XmlTextReader forward
 * through one PreviewItem element. Each recognised child element in the types namespace sets one
 * field. Nested Mailbox, ItemId and ExtendedProperty elements are handed to their own reader-based
 * constructors, which advance the shared reader before control returns here. Repeated elements
 * such as recipient strings and extended properties accumulate into lists. Elements that are
 * missing or empty leave the field at its initial value, and the class exposes every field through
 * getter-only properties.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class PreviewItem
	{
		private ItemId itemId;
		private PreviewItemMailbox mailbox;
		private ItemId parentItemId;
		private string itemClass;
		private string uniqueHash;
		private string sortValue;
		private string owaLink;
		private string sender;
		/// <summary>
		/// The three recipient lists and extendedProperties start empty rather than null, so their
		/// getters never return null, even after the parameterless constructor.
		/// </summary>
		private IList<string> toRecipients = new List<string>();
		private IList<string> ccRecipients = new List<string>();
		private IList<string> bccRecipients = new List<string>();
		private DateTime createdTime;
		private DateTime receivedTime;
		private DateTime sentTime;
		private string subject;
		private int size;
		private string preview;
		/// <summary>
		/// Stays None unless a non-empty Importance element is read.
		/// </summary>
		private Importance importance = Importance.None;
		private bool isRead;
		private bool hasAttachment;
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();

		public PreviewItem()
		{
		}

		/// <summary>
		/// The reader must already be positioned on the PreviewItem start element or inside it,
		/// because Load only moves forward until it reaches that element's end.
		/// </summary>
		internal PreviewItem(XmlTextReader xmlReader)
		{
			Load(xmlReader);
		}

		private void Load(XmlTextReader reader)
		{
			// Each pass checks the current node against the known children, then either stops on
			// the PreviewItem end or advances one node. For an empty <PreviewItem/>, no branch
			// matches and the end check breaks at once, so all fields keep their defaults.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ItemId and ParentItemId share one type, and the element name passed in tells
					// the ItemId constructor which end tag to stop at.
					itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// PreviewItemMailbox consumes nodes up to the Mailbox end tag. Back in this
					// loop, that end node matches no branch and is simply read past.
					mailbox = new PreviewItemMailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentItemId = new ItemId(reader, "ParentItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString returns the element's text and leaves the reader on its end tag,
					// which the end check below then reads past.
					itemClass = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "UniqueHash" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					uniqueHash = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "SortValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					sortValue = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "OwaLink" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					owaLink = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					sender = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The loop runs until the reader sits on the ToRecipients end tag, or on
					// ToRecipients itself if it is written as an empty element. When it exits, the
					// outer loop reads past that node.
					while (!(reader.LocalName == "ToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						// Each String child is appended in document order, and duplicates are
						// kept, so <String>a</String><String>a</String> gives a list of two.
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string toRecipient = reader.ReadString();
							toRecipients.Add(toRecipient);
						}

						// Moves past the String end tag left by ReadString, and past any other
						// node such as whitespace or the opening ToRecipients tag.
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (!(reader.LocalName == "CcRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string ccRecipient = reader.ReadString();
							ccRecipients.Add(ccRecipient);
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (!(reader.LocalName == "BccRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string bccRecipient = reader.ReadString();
							bccRecipients.Add(bccRecipient);
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();
					// An absent date element leaves the field at default(DateTime), which is
					// DateTime.MinValue.
					createdTime = Util.ParseDateTime(text);
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeReceived" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();
					receivedTime = Util.ParseDateTime(text);
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();
					sentTime = Util.ParseDateTime(text);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();

					// The guard keeps size at 0 for an empty element. Non-empty text that is not a
					// valid int makes int.Parse throw, which aborts the whole load.
					if (text != null && text.Length > 0)
					{
						size = int.Parse(text);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					preview = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();

					if (text != null && text.Length > 0)
					{
						// The text conversion is left to EnumConverter. Empty text keeps
						// Importance.None.
						importance = EnumConverter.ParseImportance(text);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();

					if (text != null && text.Length > 0)
					{
						// bool.Parse accepts only "true" or "false", in any case and with
						// surrounding whitespace ignored. Other text such as "1" throws a
						// FormatException.
						isRead = bool.Parse(text);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "HasAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();

					if (text != null && text.Length > 0)
					{
						hasAttachment = bool.Parse(text);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Every ExtendedProperty child is parsed by its own constructor and appended,
					// so several properties collect in order.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);
					extendedProperties.Add(extendedProperty);
				}

				// The check runs after every branch, including a freshly consumed child. It is
				// true only on the PreviewItem end tag, or on an empty PreviewItem start tag.
				if (reader.LocalName == "PreviewItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}


		public override string ToString()
		{
			// Only null falls through to the base method, which gives the type name. An empty
			// subject returns "".
			if (subject != null)
			{
				return subject;
			}
			
			return base.ToString();
		}

		public ItemId ItemId
		{
			get { return itemId; }
		}

		public PreviewItemMailbox Mailbox
		{
			get { return mailbox; }
		}

		public ItemId ParentItemId
		{
			get { return parentItemId; }
		}

		public string ItemClass
		{
			get { return itemClass; }
		}

		public string UniqueHash
		{
			get { return uniqueHash; }
		}

		public string SortValue
		{
			get { return sortValue; }
		}

		public string OwaLink
		{
			get { return owaLink; }
		}

		public string Sender
		{
			get { return sender; }
		}

		/// <summary>
		/// The getter returns the live list, so callers can add to or remove from the parsed
		/// recipients.
		/// </summary>
		public IList<string> ToRecipients
		{
			get { return toRecipients; }
		}

		public IList<string> CcRecipients
		{
			get { return ccRecipients; }
		}

		public IList<string> BccRecipients
		{
			get { return bccRecipients; }
		}

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}

		public DateTime ReceivedTime
		{
			get { return receivedTime; }
		}

		public DateTime SentTime
		{
			get { return sentTime; }
		}

		public string Subject
		{
			get { return subject; }
		}

		public int Size
		{
			get { return size; }
		}

		public string Preview
		{
			get { return preview; }
		}

		public Importance Importance
		{
			get { return importance; }
		}

		public bool IsRead
		{
			get { return isRead; }
		}

		public bool HasAttachment
		{
			get { return hasAttachment; }
		}

		public ExtendedPropertyList ExtendedProperties
		{
			get { return extendedProperties; }
		}
	}
}
