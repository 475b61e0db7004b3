/*
 * Turns the XML body of a GetSharingMetadata reply into an object. The internal constructor hands
 * the stream to ParseResponse, which walks it once with a forward-only reader. Server version info
 * is read wherever it appears. Each GetSharingMetadataResponseMessage element sets the base-class
 * status fields and appends its encrypted shared folder data and invalid recipient entries to two
 * lists. The lists exist from construction, so the public getters return empty lists rather than
 * null when the reply holds none.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Collections;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents a response to the GetSharingMetadata method.
	/// </summary>
    public class GetSharingMetadataResponse : Response
	{
        /// <summary>
        /// Created at construction and only appended to by parsing; the getter hands out this same
        /// list, so callers see and can change the parsed entries.
        /// </summary>
        private IList<EncryptedSharedFolderData> encryptedSharedFolderDataList = new List<EncryptedSharedFolderData>();
        private IList<InvalidRecipient> invalidRecipients = new List<InvalidRecipient>();

        /// <summary>
        /// Private, so outside this class an instance can only come from the internal stream
        /// constructor.
        /// </summary>
        private GetSharingMetadataResponse()
        {
        }

        internal GetSharingMetadataResponse(Stream stream)
		{
            // Parsing runs to completion inside the constructor, reading until the reader reaches
            // the end of the stream.
            ParseResponse(stream);
		}

        private void ParseResponse(Stream stream)
		{
            string id = null;

			XmlTextReader reader = new XmlTextReader(stream);
            // A null resolver keeps the reader from fetching external resources, such as DTDs or
            // entities, named in the response.
            reader.XmlResolver = null;

			while (reader.Read())
			{
				// IsStartElement first moves to the next content node, so whitespace and comments
				// between elements are passed over.
				if (reader.IsStartElement(Soap.ServerVersionInfo, Namespace.Types))
				{
					this.serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement(Soap.GetSharingMetadataResponseMessage, Namespace.Messages))
				{
					string attributeValue = reader.GetAttribute(Soap.ResponseClass);

					// A missing or empty ResponseClass attribute leaves the response class at
					// whatever value it already held.
					if (attributeValue != null && attributeValue.Length > 0)
					{
						this.responseClass = StringEnum.ParseResponseClass(attributeValue);
					}

                    // Walks the message's children until its end tag; the check at the bottom also
                    // stops at once on an empty message element, which has no end tag to wait for.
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
                            // ReadInnerXml keeps the element's content as markup text instead of
                            // parsing it.
                            this.messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement(Soap.EncryptedSharedFolderDataList, Namespace.Messages))
                        {
                            // Example: for <EncryptedSharedFolderDataList/> the child test fails,
                            // the name test matches, IsEmptyElement is true, and the loop exits
                            // with nothing added; for a list with children it keeps reading until
                            // the list's own end tag.
                            while (true)
                            {
                                if (reader.IsStartElement(Soap.EncryptedSharedFolderData, Namespace.Types))
                                {
                                    EncryptedSharedFolderData encryptedSharedFolderData = new EncryptedSharedFolderData(reader);
                                    encryptedSharedFolderDataList.Add(encryptedSharedFolderData);
                                }

                                // Tested after the child parse so that the loop ends on the list's
                                // end tag and not on a child's.
                                if (reader.LocalName == Soap.EncryptedSharedFolderDataList && reader.NamespaceURI == Namespace.Messages)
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
                        else if (reader.IsStartElement(Soap.InvalidRecipients, Namespace.Messages))
                        {
                            while (true)
                            {
                                // Each invalid recipient is an InvalidRecipient child in the types
                                // namespace; other children are ignored.
                                if (reader.IsStartElement("InvalidRecipient", Namespace.Types))
                                {
                                    InvalidRecipient invalidRecipient = new InvalidRecipient(reader);
                                    invalidRecipients.Add(invalidRecipient);
                                }

                                // Same stopping rule as the folder data list: stop at the end tag,
                                // or right away if the element is empty.
                                if (reader.LocalName == Soap.InvalidRecipients && reader.NamespaceURI == Namespace.Messages)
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

                        // Runs after each child branch. Reaching the message's end tag returns
                        // control to the outer loop, which may meet further response messages;
                        // their entries are appended to the same lists, and their status values
                        // overwrite earlier ones.
                        if (reader.LocalName == Soap.GetSharingMetadataResponseMessage && reader.NamespaceURI == Namespace.Messages)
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
        /// Gets collection of encrypted shared folder data objects.
        /// </summary>
        public IList<EncryptedSharedFolderData> EncryptedSharedFolderDataList
        {
            // Never null; empty when no entries were parsed.
            get { return encryptedSharedFolderDataList; }
        }

        /// <summary>
        /// Gets collection of invalid recipient objects.
        /// </summary>
        public IList<InvalidRecipient> InvalidRecipients
        {
            // Never null; empty when the reply lists no invalid recipients.
            get { return invalidRecipients; }
        }
    }
}
