/*
 * Turns the XML reply of a SearchMailboxes call into an object by reading the stream once,
 * forward-only, from the internal constructor. Parse visits every node and matches elements by
 * local name and namespace. Matching elements fill either header fields inherited from Response
 * (server version, response code and class, message text and XML) or this class's own counters and
 * lists. Each repeated child inside a container element is handed to its type's reader-based
 * constructor and appended in document order. Unmatched elements are passed over, and the getters
 * then expose the parsed values without setters.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Reference to response for the SearchMailboxes operation of the "Exchange Web Service XML Elements".
    /// </summary>
    public class SearchMailboxesResponse : Response
    {
        /// <summary>
        /// Starts empty rather than null, so a reply without a MailboxQueries element still yields
        /// an empty list; the same holds for the other list fields below.
        /// </summary>
        private IList<MailboxQuery> mailboxQueries = new List<MailboxQuery>();
        /// <summary>
        /// Kept as PreviewOnly when the reply has no ResultType element.
        /// </summary>
        private SearchResultType resultType = SearchResultType.PreviewOnly;
        /// <summary>
        /// This and the following counters stay 0 when their element is absent or has empty text.
        /// </summary>
        private int itemCount;
        private int size;
        private int pageItemCount;
        private int pageItemSize;
        private IList<KeywordStatisticsSearchResult> keywordStatisticsSearchResults = new List<KeywordStatisticsSearchResult>();
        private IList<PreviewItem> items = new List<PreviewItem>();
        private IList<FailedMailbox> failedMailboxes = new List<FailedMailbox>();
        private IList<RefinerItem> refiners = new List<RefinerItem>();
        private IList<MailboxStatisticsItem> mailboxStatisticsItems = new List<MailboxStatisticsItem>();

        /// <summary>
        /// Blocks creating an instance without a stream, so every object comes from parsed XML.
        /// </summary>
        private SearchMailboxesResponse()
        {
        }

        /// <summary>
        /// Only code in the same assembly can build a response, and all fields are set before the
        /// constructor returns.
        /// </summary>
        internal SearchMailboxesResponse(Stream stream)
        {
            Parse(stream);
        }

        /// <summary>
        /// A single flat loop with no depth tracking: each branch consumes its element, then
        /// continue returns to reader.Read() for the next node, so matching depends only on names
        /// and namespaces, not on nesting.
        /// </summary>
        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external DTDs or entities that the
            // response refers to.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // Each test needs both local name and namespace, so an element of the same name in
                // another namespace is ignored.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Namespace.Types)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Namespace.Messages)
                {
                    // The code is the element's text content.
                    string responseCodeString = reader.ReadString();

                    // A missing or empty code leaves responseCode at its inherited
                    // default instead of passing an empty string to the parser.
                    if (responseCodeString != null && responseCodeString.Length > 0)
                    {
                        // Only a non-empty code is parsed. For example, "NoError" is passed
                        // through ResponseCodeMessages.ParseResponseCode.
                        responseCode = ResponseCodeMessages.ParseResponseCode(responseCodeString);
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseClass" && reader.NamespaceURI == Namespace.Messages)
                {
                    // The element's text is converted by Enums.GetResponseClass and stored in the
                    // inherited field.
                    responseClass = Enums.GetResponseClass(reader.ReadString());
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Namespace.Messages)
                {
                    string messageText = reader.ReadString();
                    // The text goes through Utility.UnescapeXml before it is stored as the
                    // message.
                    message = Utility.UnescapeXml(messageText);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Namespace.Messages)
                {
                    descriptiveLinkKey = reader.ReadString();
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Namespace.Messages)
                {
                    // Keeps the children of MessageXml as a raw markup string instead of parsing
                    // them into objects.
                    xmlMessage = reader.ReadInnerXml();
                    continue;
                }

                // Every collection branch below follows this pattern: an inner loop walks nodes
                // until it reaches the container's end tag, or stops at once if the container is
                // self-closing.
                if (reader.IsStartElement() && reader.LocalName == "MailboxQueries" && reader.NamespaceURI == Namespace.Types)
                {
                    while (true)
                    {
                        // A child's constructor receives the shared reader and reads the child
                        // from the current position.
                        if (reader.IsStartElement() && reader.LocalName == "MailboxQuery" && reader.NamespaceURI == Namespace.Types)
                        {
                            MailboxQuery item = new MailboxQuery(reader);
                            mailboxQueries.Add(item);
                        }

                        // The IsEmptyElement test covers a self-closing MailboxQueries, where no
                        // EndElement node ever comes. Without it the loop would run past the
                        // container.
                        if (reader.LocalName == "MailboxQueries" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        // This advances past nodes that are neither a child start nor the
                        // container end, such as whitespace or unrelated elements.
                        reader.Read();
                    }
                    // After break the reader is on the container's end, or on the self-closing
                    // element, so the outer Read moves on to the next sibling.
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResultType" && reader.NamespaceURI == Namespace.Types)
                {
                    string resultTypeString = reader.ReadString();
                    // An absent element leaves resultType at PreviewOnly; otherwise the text is
                    // converted by Converter.ParseSearchResultType.
                    resultType = Converter.ParseSearchResultType(resultTypeString);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ItemCount" && reader.NamespaceURI == Namespace.Types)
                {
                    string itemCountString = reader.ReadString();

                    if (itemCountString != null && itemCountString.Length > 0)
                    {
                        // Non-numeric text makes int.Parse throw, and the exception leaves the
                        // constructor, so no object is returned.
                        itemCount = int.Parse(itemCountString);
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Namespace.Types)
                {
                    string sizeString = reader.ReadString();

                    if (sizeString != null && sizeString.Length > 0)
                    {
                        // Size is held as int, so a total over 2147483647 is stored as
                        // int.MaxValue.
                        long parsedSize = long.Parse(sizeString);
                        // For example, "3000000000" parses as a long and is stored as 2147483647,
                        // while "4096" is stored as 4096.
                        size = parsedSize > int.MaxValue ? int.MaxValue : (int)parsedSize;
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "PageItemCount" && reader.NamespaceURI == Namespace.Types)
                {
                    string pageItemCountString = reader.ReadString();

                    if (pageItemCountString != null && pageItemCountString.Length > 0)
                    {
                        // Handled the same way as ItemCount: empty text keeps 0, and non-numeric
                        // text throws.
                        pageItemCount = int.Parse(pageItemCountString);
                    }

                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "PageItemSize" && reader.NamespaceURI == Namespace.Types)
                {
                    string pageItemSizeString = reader.ReadString();

                    if (pageItemSizeString != null && pageItemSizeString.Length > 0)
                    {
                        // Uses the same empty check and int.Parse as PageItemCount, so a value
                        // above int range throws instead of being clamped as Size is.
                        pageItemSize = int.Parse(pageItemSizeString);
                    }

                    continue;
                }

                // Each KeywordStatisticsSearchResult child becomes one list entry, in the order it
                // appears.
                if (reader.IsStartElement() && reader.LocalName == "KeywordStatisticsSearchResults" && reader.NamespaceURI == Namespace.Types)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "KeywordStatisticsSearchResult" && reader.NamespaceURI == Namespace.Types)
                        {
                            KeywordStatisticsSearchResult item = new KeywordStatisticsSearchResult(reader);
                            keywordStatisticsSearchResults.Add(item);
                        }

                        if (reader.LocalName == "KeywordStatisticsSearchResults" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == Namespace.Types)
                {
                    while (true)
                    {
                        // The children of Items are named "Item" but become PreviewItem objects,
                        // so the name test differs from the container name only by the trailing s.
                        if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == Namespace.Types)
                        {
                            PreviewItem item = new PreviewItem(reader);
                            items.Add(item);
                        }

                        if (reader.LocalName == "Items" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == Namespace.Types)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FailedMailbox" && reader.NamespaceURI == Namespace.Types)
                        {
                            // Each FailedMailbox child inside FailedMailboxes is added in document
                            // order.
                            FailedMailbox item = new FailedMailbox(reader);
                            failedMailboxes.Add(item);
                        }

                        if (reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "Refiners" && reader.NamespaceURI == Namespace.Types)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Refiner" && reader.NamespaceURI == Namespace.Types)
                        {
                            // The children of Refiners are named "Refiner" and are stored as
                            // RefinerItem objects.
                            RefinerItem item = new RefinerItem(reader);
                            refiners.Add(item);
                        }

                        if (reader.LocalName == "Refiners" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    continue;
                }

                // The container is named MailboxStatisticsItemList, while its children are
                // MailboxStatisticsItem.
                if (reader.IsStartElement() && reader.LocalName == "MailboxStatisticsItemList" && reader.NamespaceURI == Namespace.Types)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MailboxStatisticsItem" && reader.NamespaceURI == Namespace.Types)
                        {
                            MailboxStatisticsItem item = new MailboxStatisticsItem(reader);
                            mailboxStatisticsItems.Add(item);
                        }

                        if (reader.LocalName == "MailboxStatisticsItemList" && reader.NamespaceURI == Namespace.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// Gets list of search queries sent in a search request.
        /// </summary>
        public IList<MailboxQuery> MailboxQueries
        {
            // Returns the list the parser filled, not a copy, so changes a caller makes are seen
            // by later reads.
            get { return mailboxQueries; }
        }

        /// <summary>
        /// Gets type of preview search results returned from the search in the search response.
        /// </summary>
        public SearchResultType ResultType
        {
            // Shows PreviewOnly when the server sent no ResultType.
            get { return resultType; }
        }

        /// <summary>
        /// Gets count of all mailbox statistics in a search, as well as the total preview search results that were found, of something that is sent in a search response.
        /// </summary>
        public int ItemCount
        {
            // Taken as-is from the ItemCount element; 0 when absent.
            get { return itemCount; }
        }

        /// <summary>
        /// Gets the total size, in bytes, of all of the mailbox search results that are found.
        /// </summary>
        public int Size
        {
            // Never above int.MaxValue, because a larger value is clamped during parsing.
            get { return size; }
        }

        /// <summary>
        /// Gets the number of mailbox search preview search results in a payload
        /// </summary>
        public int PageItemCount
        {
            // Comes from the PageItemCount element; 0 when absent.
            get { return pageItemCount; }
        }

        /// <summary>
        /// Gets the page size, in bytes, of mailbox search preview search results.
        /// </summary>
        public int PageItemSize
        {
            // Comes from the PageItemSize element; 0 when absent.
            get { return pageItemSize; }
        }

        /// <summary>
        /// Gets search result that contains the keyword hits for the mailboxes that are specified in a search query, as well as the number of unique mailboxes in the search result that contain a specific keyword.
        /// </summary>
        public IList<KeywordStatisticsSearchResult> KeywordStatisticsSearchResults
        {
            // Empty when the reply has no KeywordStatisticsSearchResults element.
            get { return keywordStatisticsSearchResults; }
        }

        /// <summary>
        /// Gets collection of items.
        /// </summary>
        public IList<PreviewItem> Items
        {
            // Holds the PreviewItem objects parsed from Item elements under Items, in document
            // order.
            get { return items; }
        }

        /// <summary>
        /// Gets collection of failed mailboxes.
        /// </summary>
        public IList<FailedMailbox> FailedMailboxes
        {
            // Empty when no mailbox failed, or when the element is missing or self-closing.
            get { return failedMailboxes; }
        }

        /// <summary>
        /// Gets collection of refiners.
        /// </summary>
        public IList<RefinerItem> Refiners
        {
            // Returns the live list of RefinerItem objects built from the Refiner elements.
            get { return refiners; }
        }

        /// <summary>
        /// Gets collection of mailbox statistics items.
        /// </summary>
        public IList<MailboxStatisticsItem> MailboxStatisticsItems
        {
            // Returns the live list parsed from MailboxStatisticsItemList, which is empty if that
            // element is absent.
            get { return mailboxStatisticsItems; }
        }
    }
}
