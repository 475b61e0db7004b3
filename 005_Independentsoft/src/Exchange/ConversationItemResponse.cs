/*
 * Builds a conversation response from an XmlTextReader positioned on the response element. It
 * reads the ResponseClass attribute, then walks forward one node at a time, filling the status
 * fields (message text, response code, link key, raw message XML) it shares with Response. It also
 * reads a Conversation block holding the conversation id, sync state and a list of
 * ConversationNode entries. Each nested loop stops on its own element's end tag or on a
 * self-closing tag.
 */
namespace Independentsoft.Exchange
{
	public class ConversationItemResponse : Response
	{
		/// <summary>
		/// Holds the id read from the ConversationId element; it stays null if that element never
		/// appears.
		/// </summary>
		private ItemId itemId;
		private string syncState;
		/// <summary>
		/// Starts empty, so Nodes is never null even when no ConversationNodes element is present;
		/// nodes are added in document order.
		/// </summary>
		private System.Collections.Generic.IList<ConversationNode> nodes = new System.Collections.Generic.List<ConversationNode>();

		/// <summary>
		/// Leaves every field at its default; only the reader constructor fills them.
		/// </summary>
		private ConversationItemResponse()
		{
		}

		/// <summary>
		/// The start element's name and namespace are recorded so the outer loop can recognise its
		/// matching end tag.
		/// </summary>
		internal ConversationItemResponse(System.Xml.XmlTextReader reader)
		{
			string elementName = reader.LocalName;
			string elementNamespace = reader.NamespaceURI;
			string value = reader.GetAttribute("ResponseClass");

			// A missing or empty attribute leaves responseClass unchanged.
			if (value != null && value.Length > 0)
			{
				responseClass = Util.Parse(value);
			}

			while (true)
			{
				// Status elements are matched in the messages namespace, while the conversation's
				// children use the types namespace.
				if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					message = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string responseCodeValue = reader.ReadString();
					responseCode = Util.ConvertToResponseCode(responseCodeValue);
				}
				else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					descriptiveLinkKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// ReadInnerXml keeps the element's child markup as a string rather than
					// parsing it.
					xmlMessage = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Conversation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							itemId = new ItemId(reader, "ConversationId");
						}
						else if (reader.IsStartElement() && reader.LocalName == "SyncState" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							syncState = reader.ReadString();
						}
						else if (reader.IsStartElement() && reader.LocalName == "ConversationNodes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// Start elements other than ConversationNode are stepped over by Read;
							// a self-closing ConversationNodes ends the loop at once, leaving
							// nodes empty.
							while (true)
							{
								if (reader.IsStartElement())
								{
									if (reader.LocalName == "ConversationNode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
									{
										ConversationNode node = new ConversationNode(reader);
										nodes.Add(node);
									}
								}

								if (reader.LocalName == "ConversationNodes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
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

						// After the nodes loop the reader sits on the ConversationNodes end tag,
						// which does not match here, so Read moves past it.
						if (reader.LocalName == "Conversation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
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

				// The outer loop ends at the element it started on, or at ApplyConversationActionResponse.
				if ((reader.LocalName == elementName && reader.NamespaceURI == elementNamespace) || (reader.LocalName == "ApplyConversationActionResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}

					// A self-closing element has no end tag, so it must end the loop too.
					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public ItemId ConversationId
		{
			get { return itemId; }
		}

		public string SyncState
		{
			get { return syncState; }
		}

		/// <summary>
		/// The stored list itself is returned, so changes a caller makes are seen by this response.
		/// </summary>
		public System.Collections.Generic.IList<ConversationNode> Nodes
		{
			get { return nodes; }
		}
	}
}
