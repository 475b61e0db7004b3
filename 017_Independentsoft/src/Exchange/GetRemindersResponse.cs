/*
 * Reads a GetReminders reply from an XML stream in one forward pass when the object is built. It
 * fills the status fields inherited from Response and a list of Reminder objects. Each start
 * element is matched by local name and namespace, and status elements are taken at any depth of
 * the document. The Reminders element hands control to an inner loop that builds one Reminder per
 * child, and each Reminder reads from the same shared reader.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Calendar reminders response class.
	/// </summary>
	public class GetRemindersResponse : Response
	{
		/// <summary>
		/// Created up front and only appended to, so Reminders returns an empty list rather than
		/// null when no Reminder elements arrive.
		/// </summary>
		private IList<Reminder> reminders = new List<Reminder>();

        private GetRemindersResponse()
        { 
        
        }

		internal GetRemindersResponse(Stream stream)
		{
			// All parsing runs inside the constructor, so parse errors surface as exceptions from
			// it instead of as a partly filled object.
			Load(stream);
		}

		private void Load(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;

			while(reader.Read())
			{
				// Matches the ServerVersionInfo element in the types namespace, and ServerVersionInfo
				// reads its fields from the reader at that point.
				if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "GetRemindersResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// A missing or empty attribute leaves responseClass at its earlier value.
					string attributeValue = reader.GetAttribute("ResponseClass");

					if (attributeValue != null && attributeValue.Length > 0)
					{
						responseClass = Enums.GetResponseClass(attributeValue);
					}
				}
				else if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					responseCode = ResponseCodeMessages.ParseResponseCode(reader.ReadString());
				}
				else if(reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					message = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					descriptiveLinkKey = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// Keeps the child markup as a string and moves the reader past the MessageXml
					// end tag.
					xmlMessage = reader.ReadInnerXml();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Reminders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "Reminder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Reminder reminder = new Reminder(reader);
							reminders.Add(reminder);
						}

						// Exits on the closing Reminders tag, or at once on a self-closing
						// Reminders element, which has no end node and leaves the list empty.
						if(reader.LocalName == "Reminders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
			}
		}

        /// <summary>
        /// Gets IList of <see cref="Reminder"/>.
        /// </summary>
		public IList<Reminder> Reminders
		{
			get
			{
				// Hands out the internal list itself, so edits made through it change this
				// response.
				return reminders;
			}
		} 
	}
}
