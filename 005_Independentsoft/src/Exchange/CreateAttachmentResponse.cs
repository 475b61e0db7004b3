/*
 * Reads a create-attachment result from XML. The internal constructor calls Parse, which takes the
 * response-class attribute and fills inherited status fields. It then descends into one wrapper
 * element to build the attachment, stopping at the response's own closing tag.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class CreateAttachmentResponse : Response
	{
		private Attachment attachment;

		private CreateAttachmentResponse()
		{
		}

		internal CreateAttachmentResponse(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			string responseClass = reader.GetAttribute(aa.ecv(2616));

			if (responseClass != null && responseClass.Length > 0)
			{
				aht = d.aws(responseClass);
			}

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == aa.ecv(2566) && reader.NamespaceURI == aa.ecv(18576))
				{
					ahv = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2578) && reader.NamespaceURI == aa.ecv(18576))
				{
					string text = reader.ReadString();
					ahu = d.awz(text);
				}
				else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2671) && reader.NamespaceURI == aa.ecv(18576))
				{
					ahx = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2674) && reader.NamespaceURI == aa.ecv(18576))
				{
					ahw = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18221) && reader.NamespaceURI == aa.ecv(18576))
				{
					// The inner loop scans the wrapper's children until the wrapper's closing or
					// self-closing tag; its attachment elements sit in a second namespace.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == aa.ecv(18233) && reader.NamespaceURI == aa.ecv(16557))
						{
							// The element name picks the subclass; if the wrapper holds several
							// attachments, only the last one read is kept.
							attachment = new FileAttachment(reader);
						}
						else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18184) && reader.NamespaceURI == aa.ecv(16557))
						{
							attachment = new ItemAttachment(reader);
						}

						if (reader.LocalName == aa.ecv(18221) && reader.NamespaceURI == aa.ecv(18576))
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}

				// After the inner loop breaks on the wrapper's end tag, this check fails for that
				// node, and the Read below moves past it.
				if (reader.LocalName == aa.ecv(2280) && reader.NamespaceURI == aa.ecv(18576))
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public Attachment Attachment => attachment;
	}
}
