using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a Microsoft Exchange Server recipient tracking event.
	/// </summary>
	public class RecipientTrackingEvent
	{
		private DateTime date;
		private Mailbox recipient;
		private MessageTrackingDeliveryStatus deliveryStatus;
		/// <summary>
		/// Stays Delivered when the reply has no EventId element or the element is empty, so an
		/// event without an id still reports a description.
		/// </summary>
		private MessageTrackingEventDescription eventDescription = MessageTrackingEventDescription.Delivered;
		/// <summary>
		/// Always non-null: starts empty and parsing only appends to it, so callers can enumerate
		/// it without a null check.
		/// </summary>
		private IList<string> eventData = new List<string>();
		private string server;
		private string internalId;
		private bool bccRecipient;
		private bool hiddenRecipient;
		private string uniquePathId;

		internal RecipientTrackingEvent()
		{
		}

		internal RecipientTrackingEvent(XmlTextReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Expects the reader on the RecipientTrackingEvent start element and leaves it on that
		/// element's end tag, or on the element itself when it is empty, so the caller's loop can
		/// continue from there.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			string dateAsText = null;			

			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "LogDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					dateAsText = reader.ReadString();
					// Date stays DateTime.MinValue when LogDate is absent.
					date = Util.ParseDateTime(dateAsText);
				}
				else if(reader.IsStartElement() && reader.LocalName == "Recipient" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Mailbox consumes the whole Recipient subtree, so the outer loop resumes
					// after it.
					recipient = new Mailbox(reader, "Recipient");
				}
				else if(reader.IsStartElement() && reader.LocalName == "RecipientStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string itemAsText = reader.ReadString();

					// An empty element keeps the default status instead of passing an empty string
					// to the enum parser.
					if(itemAsText != null && itemAsText.Length > 0)
					{
						deliveryStatus = EnumUtil.ParseDeliveryStatus(itemAsText);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "EventId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string itemAsText = reader.ReadString();

					if(itemAsText != null && itemAsText.Length > 0)
					{
						eventDescription = EnumUtil.ParseMessageTrackingEventDescription(itemAsText);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "EventData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Collects each string child in document order; duplicates are kept.
					while(true)
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == "string" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								string itemAsText = reader.ReadString();

								eventData.Add(itemAsText);
							}
						}

						// The IsEmptyElement test ends an empty EventData at once, which stops the
						// inner loop from reading past it into sibling elements.
						if(reader.LocalName == "EventData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}	
				else if(reader.IsStartElement() && reader.LocalName == "Server" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					server = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "InternalId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// InternalId is the element read here and stored as the internal id.
					internalId = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "IsBCCRecipient" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string itemAsText = reader.ReadString();

					if(itemAsText != null && itemAsText.Length > 0)
					{
						// Boolean.Parse throws FormatException on text other than true or false in
						// any letter case, which aborts the whole parse.
						bccRecipient = Boolean.Parse(itemAsText);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "IsHiddenRecipient" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string itemAsText = reader.ReadString();

					if(itemAsText != null && itemAsText.Length > 0)
					{
						hiddenRecipient = Boolean.Parse(itemAsText);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "UniquePathId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					uniquePathId = reader.ReadString();
				}

				// The IsEmptyElement test stops at a self-closing event element; without it the
				// loop would keep reading into the next event.
				if(reader.LocalName == "RecipientTrackingEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

                reader.Read();
			}
		}

		/// <summary>
		/// Gets the date and time that the message was processed. 
		/// </summary>
		public DateTime Date
		{
			get{ return date;}
		}

		/// <summary>
		/// Gets the recipient of the message.
		/// </summary>
		public Mailbox Recipient
		{
			get{ return recipient;}
		}

		/// <summary>
		/// Gets the delivery status of the message.
		/// </summary>
		public MessageTrackingDeliveryStatus DeliveryStatus
		{
			get{ return deliveryStatus;}
		}

		/// <summary>
		/// Gets the type of event that was logged.
		/// </summary>
		public MessageTrackingEventDescription EventDescription
		{
			get{ return eventDescription;}
		}

		/// <summary>
		/// Gets any specific information about a particular event type.
		/// </summary>
		public IList<string> EventData
		{
			get{ return eventData;}
		}

		/// <summary>
		/// Gets the server on which the inspected component is running.
		/// </summary>
		public string Server
		{
			get{ return server;}
		}

		/// <summary>
		/// Gets the internal ID of the message.
		/// </summary>
		public string InternalId
		{
			get{ return internalId;}
		}

		/// <summary>
		/// Gets a value that indicates whether the recipient was listed on the blind carbon copy (BCC) line of the message.
		/// </summary>
		public bool BccRecipient
		{
			get{ return bccRecipient;}
		}

		/// <summary>
		/// Gets a value that indicates whether the recipient was hidden from the recipient address table (RCPT).
		/// </summary>
		public bool HiddenRecipient
		{
			get{ return hiddenRecipient;}
		}

		/// <summary>
		/// Gets the unique path identifier for the message. 
		/// </summary>
		public string UniquePathId
		{
			get{ return uniquePathId;}
		}
	}
}
