/*
 * Reads a delegate-operation reply from an XML stream, entirely during construction. The parse
 * walks the whole stream and captures server version info wherever that element appears. When it
 * reaches the response element whose local name the caller passes in, it reads that element's
 * children until the element closes: message text, response code, message code, delegate user
 * entries and the meeting-request delivery setting. The inherited message, responseCode and
 * serverVersionInfo fields are filled in place, and the rest is exposed through getter-only
 * properties.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
	public class DelegateResponse : Response
	{
		/// <summary>
		/// Holds the message code text exactly as read; unlike responseCode it is not parsed into
		/// an enum.
		/// </summary>
		internal string messageCode;

		/// <summary>
		/// Starts empty, so the property is non-null even when no entries arrive; each matching
		/// child appends one entry in document order.
		/// </summary>
		private IList<DelegateUserResponse> delegateUserResponses = new List<DelegateUserResponse>();
		/// <summary>
		/// Stays None if the response has no such element.
		/// </summary>
		private DeliverMeetingRequests deliverMeetingRequests = DeliverMeetingRequests.None;

		private DelegateResponse()
		{
		}

		/// <summary>
		/// Parsing consumes the stream here, so the object is complete once constructed.
		/// </summary>
		internal DelegateResponse(Stream stream, string name)
		{
			Parse(stream, name);
		}

		private void Parse(Stream stream, string name)
		{
			string responseType = null;

			XmlTextReader reader = new XmlTextReader(stream);
			// With DTDs prohibited and no resolver, the reader does not process document type
			// declarations or fetch external resources.
			reader.DtdProcessing = DtdProcessing.Prohibit;
			reader.XmlResolver = null;

			while(reader.Read())
			{
                if (reader.IsStartElement() && reader.LocalName == ch.hgy(29656) && reader.NamespaceURI == ch.hgy(27390))
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == name && reader.NamespaceURI == ch.hgy(21193))
                {
                    string xmlns = reader.GetAttribute(ch.hgy(8037));
                    if (xmlns != null && xmlns.Length > 0)
                    {
                    }

                    // Starts on the response element itself and advances one node per pass. For an
                    // empty element such as <X/>, it breaks on the first pass with nothing read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == ch.hgy(8027) && reader.NamespaceURI == ch.hgy(21193))
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(8015) && reader.NamespaceURI == ch.hgy(21193))
                        {
                            responseType = reader.ReadString();
                            responseCode = EnumUtil.ParseResponseCode(responseType);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(7996) && reader.NamespaceURI == ch.hgy(21193))
                        {
                            messageCode = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(7983) && reader.NamespaceURI == ch.hgy(21193))
                        {
                            // This branch and the earlier one both write message, so whichever
                            // element comes later in the stream wins.
                            message = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(5032) && reader.NamespaceURI == ch.hgy(21193))
                        {
                            DelegateUserResponse delegateUserResponse = new DelegateUserResponse(reader);
                            delegateUserResponses.Add(delegateUserResponse);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == ch.hgy(5000) && reader.NamespaceURI == ch.hgy(21193))
                        {
                            string deliverMeetingRequestsValue = reader.ReadString();
                            // A missing or unrecognised value is handled by the parser, not here.
                            deliverMeetingRequests = global::EnumStrings.ParseDeliverMeetingRequests(deliverMeetingRequestsValue);
                        }

                        if (reader.LocalName == name && reader.NamespaceURI == ch.hgy(21193) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

			}
		}

		public IList<DelegateUserResponse> DelegateUserResponses
		{
			get
			{
				// Returns the live list, so changes made by callers alter this response.
				return delegateUserResponses;
			}
		}

		public DeliverMeetingRequests DeliverMeetingRequests
		{
			get
			{
				return deliverMeetingRequests;
			}
		}

	}
}
