/*
 * Turns the XML reply of a GetNonIndexableItemStatistics call into an object. The internal
 * constructor passes the stream to Parse, which makes one forward pass with an XmlTextReader. It
 * stores the common reply fields in members inherited from Response and appends every
 * NonIndexableItemStatistic found inside Statistics to a list, which the Statistics property
 * exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a GetNonIndexableItemStatistics response.
	/// </summary>
	public class GetNonIndexableItemStatisticsResponse : Response
	{
        /// <summary>
        /// Starts empty, so a reply with no Statistics element gives an empty list, never null.
        /// </summary>
        private IList<NonIndexableItemStatistic> statistics = new List<NonIndexableItemStatistic>();

        /// <summary>
        /// Private, leaving the internal stream constructor as the only way to create an instance.
        /// </summary>
        private GetNonIndexableItemStatisticsResponse()
        { 
        
        }

        internal GetNonIndexableItemStatisticsResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // A DOCTYPE in the reply makes the reader throw instead of processing it.
            reader.DtdProcessing = DtdProcessing.Prohibit;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    string class1 = reader.GetAttribute("ResponseClass");

                    if (class1 != null && class1.Length > 0)
                    {
                        responseClass = (ResponseClass)Enum.Parse(typeof(ResponseClass), class1, true);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    messageText = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    string value = reader.ReadString();
                    // An empty or unrecognised ResponseCode makes Enum.Parse throw, which ends
                    // construction.
                    responseCode = (ResponseCode)Enum.Parse(typeof(ResponseCode), value, true);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    messageXml = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Statistics" && reader.NamespaceURI == Service.MessagesNamespace)
                {
                    // The Statistics wrapper is matched in the messages namespace, but each entry
                    // is matched in the types namespace. An entry in any other namespace is
                    // skipped without error.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "NonIndexableItemStatistic" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            // The statistic constructor reads from the shared reader, so the
                            // end-tag test below sees wherever it stopped.
                            NonIndexableItemStatistic statistic = new NonIndexableItemStatistic(reader);
                            statistics.Add(statistic);
                        }

                        // Ends on the closing Statistics tag, or at once for a self-closing
                        // <Statistics/>, which has no separate end tag. Without the IsEmptyElement
                        // test that case would keep reading past the element.
                        if (reader.LocalName == "Statistics" && reader.NamespaceURI == Service.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the non indexable item statistics.
        /// </summary>
        public IList<NonIndexableItemStatistic> Statistics
        {
            get
            {
                // The parsed list itself is returned, so edits made by a caller affect this
                // response.
                return statistics;
            }
        }
	}
}
