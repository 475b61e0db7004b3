/*
 * Parses the XML reply to a sharing folder request from a stream into the inherited response
 * fields plus one folder identifier. The internal constructor passes the stream to ParseResponse,
 * which reads it node by node with an XmlTextReader. On reaching the response message element, it
 * reads the response class attribute and then scans the message's children until that element
 * closes. FolderId stays null if no FolderId element appears.
 */
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents a response to the GetSharingFolder method.
	/// </summary>
    public class GetSharingFolderResponse : Response
	{
        private FolderId folderId;

        /// <summary>
        /// Kept private so instances come only from the internal stream constructor, which fills
        /// them by parsing.
        /// </summary>
        private GetSharingFolderResponse()
        {
        }

        internal GetSharingFolderResponse(Stream stream)
		{
            ParseResponse(stream);
		}       

		private void ParseResponse(Stream stream)
		{
            string id = null;

			XmlTextReader reader = new XmlTextReader(stream);
            // Clearing the resolver stops the reader from fetching external resources named in the
            // document.
            reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement(Soap.ServerVersionInfo, Namespace.Types))
				{
					this.serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement(Soap.GetSharingFolderResponseMessage, Namespace.Messages))
				{
					string attributeValue = reader.GetAttribute(Soap.ResponseClass);

					// An absent or empty ResponseClass attribute leaves the inherited response
					// class unchanged.
					if (attributeValue != null && attributeValue.Length > 0)
					{
						this.responseClass = StringEnum.ParseResponseClass(attributeValue);
					}

                    // The loop starts on the message's own start tag, so a self-closing message
                    // ends it on the first pass. Each later pass handles the current node and then
                    // advances one node.
                    while (true)
                    {
                        if (reader.IsStartElement(Soap.MessageText, Namespace.Messages))
                        {
                            this.messageText = reader.ReadString();
                        }
                        else if (reader.IsStartElement(Soap.ResponseCode, Namespace.Messages))
                        {
                            id = reader.ReadString();
                            this.responseCode = StringEnum.ParseResponseCode(id);
                        }
                        else if (reader.IsStartElement(Soap.DescriptiveLinkKey, Namespace.Messages))
                        {
                            this.descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement(Soap.MessageXml, Namespace.Messages))
                        {
                            this.messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement(Soap.FolderId, Namespace.Messages))
                        {
                            // GetAttribute returns null for a missing attribute, so a FolderId
                            // without ChangeKey gets a null change key.
                            string changeKey = reader.GetAttribute(Soap.ChangeKey);
                            string idValue = reader.GetAttribute(Soap.Id);
                            folderId = new FolderId(idValue, changeKey);
                        }

                        // Stops at the message's closing tag; any other node falls through to the
                        // Read below.
                        if (reader.LocalName == Soap.GetSharingFolderResponseMessage && reader.NamespaceURI == Namespace.Messages)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
				}
			}
		} 

        /// <summary>
        /// Gets the folder identifier.
        /// </summary>
        public FolderId FolderId
        {
            get { return folderId; }
        }      
    }
}
