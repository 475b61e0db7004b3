/*
 * Reads a whole reply stream, picks out the server version header and the conversation-search
 * reply element, and fills the inherited status fields plus the conversation list, highlight
 * terms, total count and offset from them. The constructor runs the parse at once, so an instance
 * is complete when built and the getters only hand back stored values. Nested loops enter the
 * Conversations and HighlightTerms containers and hand the reader to the Conversation and
 * HighlightTerm constructors for each child. Each loop stops when the reader reaches its
 * container's end tag or an empty container tag.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class FindConversationResponse : Response
	{
		private int totalConversationsInView;
		private int indexedOffset;
		/// <summary>
		/// Both lists start empty and only Parse appends to them, so the getters never return null;
		/// an absent container leaves its list with zero entries.
		/// </summary>
		private IList<Conversation> conversations = new List<Conversation>();
		private IList<HighlightTerm> highlightTerms = new List<HighlightTerm>();

		private FindConversationResponse()
		{
		}

		/// <summary>
		/// Parsing happens inside the constructor, so malformed XML surfaces as an exception from
		/// construction.
		/// </summary>
		internal FindConversationResponse(Stream stream)
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			string id = null;

			XmlTextReader xtr = new XmlTextReader(stream);
			// With no resolver, external DTDs or entities referenced by the reply are not fetched.
			xtr.XmlResolver = null;

			// The outer loop runs to the end of the stream, so elements after the reply element
			// are still visited by the header test below.
			while (xtr.Read())
			{	
				// This matches the ServerVersionInfo header element in the types namespace, so
				// ServerVersionInfo is only built when the reply carries such an element.
				if (xtr.IsStartElement() && xtr.LocalName == "ServerVersionInfo" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(xtr);
				}
				else if (xtr.IsStartElement() && xtr.LocalName == "FindConversationResponse" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					// ResponseClass is an attribute of the reply element, so it must be read while
					// the reader is still on the start tag, before the inner loop moves on.
					string responseClassText = xtr.GetAttribute("ResponseClass");

					if (responseClassText != null && responseClassText.Length > 0)
					{
						responseClass = EnumUtil.ParseResponseClass(responseClassText);
					}

					// Walks every node inside the reply; each branch consumes one child, then the
					// shared end test and Read at the bottom advance the reader.
					while (true)
					{
						if (xtr.IsStartElement() && xtr.LocalName == "MessageText" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							messageText = xtr.ReadString();
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "ResponseCode" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							id = xtr.ReadString();
							responseCode = EnumUtil.ParseResponseCode(id);
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "DescriptiveLinkKey" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							descriptiveLinkKey = xtr.ReadString();
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "MessageXml" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							// ReadInnerXml keeps the child markup as a string rather than parsing
							// it.
							messageXml = xtr.ReadInnerXml();
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "HighlightTerms" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							// The HighlightTerm constructor receives the reader on each
							// HighlightTerm start tag; the loop breaks on the container's end tag,
							// or at once for <HighlightTerms/>, whose IsEmptyElement is true on
							// the first pass.
							while (true)
							{
								if (xtr.IsStartElement() && xtr.LocalName == "HighlightTerm" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									HighlightTerm highlightTerm = new HighlightTerm(xtr);
									highlightTerms.Add(highlightTerm);
								}

								if (xtr.LocalName == "HighlightTerms" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									if (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement == true)
									{
										break;
									}
								}

								xtr.Read();
							}
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "TotalConversationsInView" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							string totalConversationsInViewText = xtr.ReadString();
							// Missing or empty text leaves the count at 0; non-numeric text makes
							// int.Parse throw. Example: a value of 25 sets
							// totalConversationsInView to 25.
							if (totalConversationsInViewText != null && totalConversationsInViewText.Length > 0)
							{
								totalConversationsInView = int.Parse(totalConversationsInViewText);
							}
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "IndexedOffset" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							string indexedOffsetText = xtr.ReadString();
							if (indexedOffsetText != null && indexedOffsetText.Length > 0)
							{
								indexedOffset = int.Parse(indexedOffsetText);
							}
						}
						else if (xtr.IsStartElement() && xtr.LocalName == "Conversations" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							while (true)
							{
								if (xtr.IsStartElement() && xtr.LocalName == "Conversation" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									Conversation conversation = new Conversation(xtr);
									conversations.Add(conversation);
								}

								if (xtr.LocalName == "Conversations" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
								{
									if (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement == true)
									{
										break;
									}
								}

								xtr.Read();
							}
						}

						// This exit test runs after every branch, including on the reply start tag
						// itself, so a self-closing <FindConversationResponse/> ends the loop on
						// the first pass with both lists empty.
						if (xtr.LocalName == "FindConversationResponse" && xtr.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							if (xtr.NodeType == XmlNodeType.EndElement || xtr.IsEmptyElement == true)
							{
								break;
							}
						}

						xtr.Read();
					}
				}
			}
		}

		/// <summary>
		/// Returns the list Parse filled, not a copy, so changes made by a caller are seen by later
		/// readers of this property.
		/// </summary>
		public IList<Conversation> Conversations
		{
			get
			{
				return conversations;
			}
		}

		public IList<HighlightTerm> HighlightTerms
		{
			get
			{
				return highlightTerms;
			} 
		}

		public int TotalConversationsInView
		{
			get
			{
				return totalConversationsInView;
			}
		}

		public int IndexedOffset
		{
			get
			{
				return indexedOffset;
			}
		}
	}
}
