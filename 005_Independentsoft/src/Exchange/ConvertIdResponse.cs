/*
 * Builds a result object from an XML reader positioned on a response element. The internal
 * constructor calls Parse, which reads the response-class attribute and then walks the nodes. It
 * fills inherited status fields and an AlternateId until the response's closing tag is reached.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class ConvertIdResponse : Response
	{
		private AlternateId alternateId;

		private ConvertIdResponse()
		{
		}

		internal ConvertIdResponse(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// The attribute is optional; when it is missing or empty, the inherited value keeps
			// whatever the base class set.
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
				else if (reader.IsStartElement() && reader.LocalName == aa.ecv(30993) && reader.NamespaceURI == aa.ecv(18576))
				{
					alternateId = new AlternateId(reader);
				}

				// Stopping on a self-closing element as well keeps an empty response from reading
				// past its end.
				if (reader.LocalName == aa.ecv(2167) && reader.NamespaceURI == aa.ecv(18576))
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public AlternateId AlternateId => alternateId;
	}
}
