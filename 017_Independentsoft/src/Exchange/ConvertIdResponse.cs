/*
 * Builds an id-conversion result by reading a response message element from an XmlTextReader
 * positioned on it, taking the xml:lang attribute first and then scanning forward through child
 * nodes. Status elements fill fields set on the base Response, and an AlternateId element is
 * handed to the AlternateId constructor, which reads it from the same reader.
 */
namespace Independentsoft.Exchange
{
	public class ConvertIdResponse : Response
	{
		internal string language;

		
		private AlternateId alternateId;

		private ConvertIdResponse ()
		{
		}

		internal ConvertIdResponse (System.Xml.XmlTextReader reader) 
		{
			ReadFrom(reader);
		}

		private void ReadFrom(System.Xml.XmlTextReader reader) 
		{
			string responseCodeString = null;

			string xmlLang = reader.GetAttribute("xml:lang");

			if (xmlLang != null && xmlLang.Length > 0)
			{
				language = System.Convert.ToString(xmlLang);
			}

			// Stops only at the end tag of a Message element in the messages namespace, or at such
			// an element written empty; every other node, matched or not, is stepped over by the
			// Read at the bottom.
			while (true)
			{			
				if (reader.IsStartElement() && reader.LocalName == "ResponseClass"  && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					responseClass = Enums.GetResponseClass(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseCode"  && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					responseCodeString = reader.ReadString();
					responseCode = EnumUtil.ParseResponseCode(responseCodeString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					this.message = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					this.xmlMessage = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement() && reader.LocalName == "AlternateId"  && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					alternateId = new AlternateId(reader);
				}

				if (reader.LocalName == "Message" && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public AlternateId AlternateId
		{
			get{return alternateId;}
		}
	}
}
