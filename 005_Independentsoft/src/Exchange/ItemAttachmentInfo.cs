using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represent an item attchement information element.
	/// </summary>
    public class ItemAttachmentInfo : AttachmentInfo
	{
		/// <summary>
		/// Initializes a new instance of the ItemAttachmentInfo class.
		/// </summary>
		public ItemAttachmentInfo()
		{
		}

		internal ItemAttachmentInfo(XmlTextReader reader)
		{
			LoadFromXml(reader);
		}

		private void LoadFromXml(XmlTextReader reader)
		{
			while(true)
			{		
				if(reader.IsStartElement() && reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Only the Id attribute is kept, stored as a plain string rather than a full
					// identifier object.
					itemId = reader.GetAttribute("Id");
				}
				else if(reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					name = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ContentType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contentType = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ContentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contentId = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ContentLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					contentLocation = reader.ReadString();
				}

				// Stops at the end of the enclosing ItemAttachment element, or on it when it is empty.
				if(reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if(reader.IsEmptyElement)
					{
						break;
					}
				}

				// Moves ahead one node per pass; an element skipped by the branches above is
				// walked through node by node.
				reader.Read();
			}
		}

        /// <summary>
        /// Returns a string containing property values of the current AttachmentInfo.
        /// </summary>
        /// <returns>A string containing this instance property values.</returns>
        public override string ToString()
        {
            if (name != null)
            {
                return name;
            }

            return base.ToString();
        }
	}
}
