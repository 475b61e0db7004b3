/*
 * Reads one availability result from an XML reader positioned inside a
 * GetUserAvailabilityResponse, filling the inherited status fields and an optional FreeBusyView.
 * The internal constructor runs Parse at once. Parse walks forward one node at a time and matches
 * start elements in the messages namespace. It stops on the end, or the empty form, of
 * GetUserAvailabilityResponse. FreeBusyView content is handed to FreeBusyView's own reader
 * constructor, which consumes that subtree.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class FreeBusyResponse : Response
	{
		private FreeBusyView freeBusyView;

		private FreeBusyResponse()
		{
		}

		/// <summary>
		/// Parses during construction, so the reader is left on the closing
		/// GetUserAvailabilityResponse node afterwards.
		/// </summary>
		internal FreeBusyResponse(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// ResponseClass is read as an attribute of the ResponseMessage element, not as
					// element text; a missing or empty value leaves the inherited default.
					string responseClassString = reader.GetAttribute("ResponseClass");

					if (responseClassString != null && responseClassString.Length > 0)
					{
						ResponseClass = EnumHelper.Parse(responseClassString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// ReadString takes only the element's text, so any child markup is dropped.
					MessageText = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string responseCodeString = reader.ReadString();
					ResponseCode = EnumHelper.ParseResponseCode(responseCodeString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					DescriptiveLinkKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// ReadInnerXml keeps the child markup as a raw string rather than text only.
					MessageXml = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement() && reader.LocalName == "FreeBusyView" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// The nested constructor reads up to the FreeBusyView end tag, so this loop
					// resumes from that node.
					freeBusyView = new FreeBusyView(reader);
				}

				// This check runs after every branch, including after a nested parser has moved
				// the reader. IsEmptyElement also ends the loop on a self-closed response element.
				if (reader.LocalName == "GetUserAvailabilityResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Advances one node per pass; each earlier branch leaves the reader on a node that
				// this step moves past.
				reader.Read();
			}
		}

		/// <summary>
		/// Gets operation result.
		/// </summary>
		public FreeBusyView FreeBusyView
		{
			get { return freeBusyView; }
		}
	}
}
