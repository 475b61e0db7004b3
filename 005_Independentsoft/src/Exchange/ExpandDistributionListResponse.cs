/*
 * Reads an EWS ExpandDistributionList reply from a stream into a result object that callers can
 * only read. The internal constructor hands the stream to Parse, which walks the XML once with a
 * forward-only reader. Parse picks up server version details, the response code, message, debug
 * data and error data. It then reads the paging attributes of the ResolveMembershipNames element
 * and each Mailbox inside it. The properties have no setters, and fields whose elements or
 * attributes are absent keep their defaults of zero, false or an empty mailbox list.
 */
using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;
using System.Net.Mail;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a response to a ExpandDistributionList operation.
    /// </summary>
    public class ExpandDistributionListResponse : Response
    {
        /// <summary>
        /// Paging values copied from the ResolveMembershipNames attributes; each stays 0 (or false)
        /// when its attribute is missing or empty.
        /// </summary>
        private int indexedPagingOffset;
        private int numeratorOffset;
        private int absoluteDenominator;
        private bool includesLastItemInRange;
        private int totalItemsInView;
        /// <summary>
        /// Created up front so Mailboxes is never null; it stays empty when the reply holds no
        /// Mailbox elements in the types namespace.
        /// </summary>
        private IList<Mailbox> mailboxes = new List<Mailbox>();

        /// <summary>
        /// Gets the indexed paging offset.
        /// </summary>
        public int IndexedPagingOffset
        {
            get { return indexedPagingOffset; }
        }

        /// <summary>
        /// Gets the numerator offset.
        /// </summary>
        public int NumeratorOffset
        {
            get { return numeratorOffset; }
        }

        /// <summary>
        /// Gets the absolute denominator.
        /// </summary>
        public int AbsoluteDenominator
        {
            get { return absoluteDenominator; }
        }

        /// <summary>
        /// Gets whether the last item in range is included.
        /// </summary>
        public bool IncludesLastItemInRange
        {
            get { return includesLastItemInRange; }
        }

        /// <summary>
        /// Gets the total number of items in view.
        /// </summary>
        public int TotalItemsInView
        {
            get { return totalItemsInView; }
        }

        /// <summary>
        /// Gets the mailboxes.
        /// </summary>
        public IList<Mailbox> Mailboxes
        {
            get { return mailboxes; }
        }

        /// <summary>
        /// Keeps code outside the class from building an empty response; callers in the assembly go
        /// through the stream constructor.
        /// </summary>
        private ExpandDistributionListResponse()
        {
        }

        internal ExpandDistributionListResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Stops the reader from resolving external resources, such as a DTD, that the reply
            // refers to.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // A ServerVersionInfo element in the Autodiscover namespace is read by its own
                // constructor from the current reader position.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Response" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string xmlns = reader.GetAttribute("xmlns");

                    // A non-empty xmlns attribute on Response also yields server version info,
                    // overwriting any value already stored from a ServerVersionInfo element.
                    if (xmlns != null && xmlns.Length > 0)
                    {
                        serverVersionInfo = new ServerVersionInfo(xmlns);
                    }

                    // Walks the Response contents node by node. The first pass still sits on the
                    // Response start tag, so an empty <Response/> ends the loop at once through
                    // the check below.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Code" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            code = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string message = reader.ReadString();
                            // The message text is wrapped in an AutodiscoverError rather than kept
                            // as a plain string.
                            error = new AutodiscoverError(message);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DebugData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            debugData = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ErrorData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            // ReadInnerXml keeps the child markup of ErrorData as raw text instead
                            // of parsing it.
                            errorData = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResolveMembershipNames" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string indexedPagingOffsetString = reader.GetAttribute("IndexedPagingOffset");
                            string numeratorOffsetString = reader.GetAttribute("NumeratorOffset");
                            string absoluteDenominatorString = reader.GetAttribute("AbsoluteDenominator");
                            string includesLastItemInRangeString = reader.GetAttribute("IncludesLastItemInRange");
                            string totalItemsInViewString = reader.GetAttribute("TotalItemsInView");

                            // Each attribute is parsed only when present and non-empty. A value
                            // that is present but malformed makes int.Parse or bool.Parse throw,
                            // which ends Parse and the constructor. For example,
                            // TotalItemsInView="3" sets 3, and IncludesLastItemInRange accepts
                            // "true" or "True", while "1" throws a FormatException.
                            if (indexedPagingOffsetString != null && indexedPagingOffsetString.Length > 0)
                            {
                                indexedPagingOffset = int.Parse(indexedPagingOffsetString);
                            }

                            if (numeratorOffsetString != null && numeratorOffsetString.Length > 0)
                            {
                                numeratorOffset = int.Parse(numeratorOffsetString);
                            }

                            if (absoluteDenominatorString != null && absoluteDenominatorString.Length > 0)
                            {
                                absoluteDenominator = int.Parse(absoluteDenominatorString);
                            }

                            if (includesLastItemInRangeString != null && includesLastItemInRangeString.Length > 0)
                            {
                                includesLastItemInRange = bool.Parse(includesLastItemInRangeString);
                            }

                            if (totalItemsInViewString != null && totalItemsInViewString.Length > 0)
                            {
                                totalItemsInView = int.Parse(totalItemsInViewString);
                            }

                            // Collects Mailbox elements in document order until the
                            // ResolveMembershipNames element closes.
                            while (true)
                            {
                                // Mailbox is matched in the EWS types namespace, not the
                                // messages namespace, so mailbox elements in any other namespace
                                // are ignored.
                                if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    Mailbox mailbox = new Mailbox(reader);
                                    mailboxes.Add(mailbox);
                                }

                                // Both an end tag and a self-closing <ResolveMembershipNames/> end
                                // the scan, since an empty element produces no end tag to wait
                                // for.
                                if (reader.LocalName == "ResolveMembershipNames" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    if (reader.NodeType == XmlNodeType.EndElement)
                                    {
                                        break;
                                    }
                                    else if (reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                }

                                reader.Read();
                            }
                        }

                        // Same exit rule for Response: stop at its end tag, or at once when it is
                        // self-closing.
                        if (reader.LocalName == "Response" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        // Moves to the next node so the loop makes progress on passes where no
                        // element matched.
                        reader.Read();
                    }
                }
            }            
        }
    }
}
