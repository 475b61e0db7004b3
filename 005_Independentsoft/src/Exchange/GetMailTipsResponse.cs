/*
 * Parses a mail-tips response stream into the status fields inherited from Response plus a list of
 * MailTipsResponse items. The internal constructor runs the parse once. An outer loop scans every
 * node for a ServerVersion element in the types namespace and for the GetMailTipsResponse element
 * in the messages namespace. Inside that element, an inner loop reads the version, response code,
 * message text and message XML, and hands each response message to MailTipsResponse. The loop
 * stops at that element's closing tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class GetMailTipsResponse : Response
	{
		/// <summary>
		/// Starts empty, so MailTipsResponses is never null and stays empty when the response holds
		/// no response messages.
		/// </summary>
		private IList<MailTipsResponse> mailTipsResponses = new List<MailTipsResponse>();

		private GetMailTipsResponse()
		{
		}

		internal GetMailTipsResponse(Stream stream)
		{
			ParseFromXml(stream);
		}

		private void ParseFromXml(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersion && reader.NamespaceURI == Constants.TypesNamespace)
				{
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.GetMailTipsResponse && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					// The attribute is read before the inner loop moves the reader off the start
					// element. An absent or empty attribute leaves id unchanged.
					string dateTime = reader.GetAttribute(Constants.EwsPrefix + ":" + Constants.AttributeTimeZone);

					if (dateTime != null && dateTime.Length > 0)
					{
						id = ParseDateTime(dateTime);
					}

					// Each pass advances one node. The end check after the branches compares
					// against the enclosing element's name, so a self-closing GetMailTipsResponse
					// also ends the loop instead of waiting for an end tag that never comes.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.Version && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							serverVersion = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCode && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							responseCode = DeserializeResponseCode(reader.ReadString());
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.MessageText && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							messageText = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXml && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							messageXml = reader.ReadInnerXml();
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseMessages && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							while (true)
							{
								if (reader.IsStartElement() && reader.LocalName == Constants.GetMailTipsResponseMessage && reader.NamespaceURI == Constants.MessagesNamespace)
								{
									// The item is built from the reader positioned on its start
									// element and reads its own content from there.
									MailTipsResponse item = new MailTipsResponse(reader);
									mailTipsResponses.Add(item);
								}

								// Ends the collection at the ResponseMessages end tag, or at once
								// when it is written self-closing, which yields an empty list.
								if (reader.LocalName == Constants.ResponseMessages && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
								{
									break;
								}

								reader.Read();
							}
						}

						if (reader.LocalName == Constants.GetMailTipsResponse && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
			}
		}

		public IList<MailTipsResponse> MailTipsResponses
		{
			get
			{
				return mailTipsResponses;
			}
		}
	}
}
