/*
 * Reads the reply to an attachment-creation request from an XmlTextReader positioned on its
 * CreateAttachmentResponseMessage element. ResponseClass is taken from an attribute first and can
 * then be replaced by a child element of that name; the status elements fill fields set on the
 * base Response. An Attachments element is walked by a nested loop that builds a FileAttachment or
 * ItemAttachment from the same reader.
 */
namespace Independentsoft.Exchange
{
	public class CreateAttachmentResponse : Response
	{
		internal string language;

		internal string messageText;
		internal string messageXml;
		
		/// <summary>
		/// Stays null when the response holds no FileAttachment or ItemAttachment element.
		/// </summary>
		private Attachment attachment;

		private CreateAttachmentResponse ()
		{
		}

		internal CreateAttachmentResponse (System.Xml.XmlTextReader reader) 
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

			if (reader.GetAttribute("ResponseClass") != null)
			{
				responseClass = Enums.GetResponseClass(reader.GetAttribute("ResponseClass"));
			}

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
				else if (reader.IsStartElement() && reader.LocalName == "Attachments"  && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "FileAttachment"  && reader.NamespaceURI == Constants.TypesNamespace)
						{
							attachment = new FileAttachment(reader);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment"  && reader.NamespaceURI == Constants.TypesNamespace)
						{
							attachment = new ItemAttachment(reader);
						}

						if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}

				// Breaks out at the CreateAttachmentResponseMessage end tag, or on that element
				// when it is written empty.
				if (reader.LocalName == "CreateAttachmentResponseMessage" && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}				

		public Attachment Attachment
		{
			get{return attachment;}
		}
	}
}
