/*
 * Builds a message-tracking reply from an XML response stream in a single forward pass. Parse
 * fills the inherited status fields, stores the Bias attribute as a time-zone string, builds a
 * MessageTrackingReport from the report element and gathers Line text from the Diagnostics and
 * Warnings sections into two lists. The name of the opening element, TimeZone or
 * GetMessageTrackingReportResponse, is kept so that only its own end tag closes the inner loop.
 * Every loop shares one reader, so each must stop on its element's end tag before the loop around
 * it reads the next node.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Includes the results of running a message trace.
    /// </summary>
	public class GetMessageTrackingReportResponse : Response
	{
        /// <summary>
        /// Raw Bias attribute text; null until an opening element carries a non-empty Bias.
        /// </summary>
        internal string timeZone;

        /// <summary>
        /// Stays null when no MessageTrackingReport element is found.
        /// </summary>
        private MessageTrackingReport report;
        /// <summary>
        /// Both lists begin empty and only grow; if both opening elements appear, lines from each
        /// are appended to the same lists.
        /// </summary>
        private IList<string> diagnostics = new List<string>();
        private IList<string> warnings = new List<string>();
        
        private GetMessageTrackingReportResponse()
        {
        }

        /// <summary>
        /// All parsing is done here, so every field is set by the time the constructor returns.
        /// </summary>
        internal GetMessageTrackingReportResponse(Stream stream)
        {
            Parse(stream);
        }
        
        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // External resources are not resolved and DTDs are ignored while the reply is parsed.
            reader.XmlResolver = null;
            reader.DtdProcessing = DtdProcessing.Ignore;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Constants.TypeNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                // The status fields, report and line lists are picked up inside the
                // message-namespace TimeZone or GetMessageTrackingReportResponse element.
                if(reader.IsStartElement() && (reader.LocalName == "TimeZone" || reader.LocalName == "GetMessageTrackingReportResponse") && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    // Saved because the reader moves away from this node; the end check compares
                    // against it, so a TimeZone opening is closed by TimeZone and not by
                    // GetMessageTrackingReportResponse.
                    string container = reader.LocalName;

                    if (reader.GetAttribute("ResponseClass") != null)
                    {
                        // Set first, then overwritten if a ResponseClass child element follows.
                        responseClass = Enums.GetResponseClass(reader.GetAttribute("ResponseClass"));
                    }

                    string dateTime = reader.GetAttribute("Bias");

                    if (dateTime != null)
                    {
                        if (dateTime.Length > 0)
                        {
                            timeZone = dateTime;
                        }
                    }

                    // The first pass tests the opening element itself; if it is empty, as in
                    // <TimeZone/>, the end check matches at once and nothing inside is read.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "ResponseClass" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            responseClass = Enums.GetResponseClass(reader.ReadString());
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            string code = reader.ReadString();

                            responseCode = EnumUtil.ParseResponseCode(code);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            message = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            // ReadInnerXml keeps the nested markup as a string and leaves the
                            // reader on the node after the MessageXml end tag.
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageTrackingReport" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            // Only one report is kept, so a later MessageTrackingReport element
                            // replaces an earlier one.
                            report = new MessageTrackingReport(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Diagnostics" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            while (true)
                            {
                                // Line children are matched in the type namespace while
                                // Diagnostics itself is in the message namespace; a Line in any
                                // other namespace is skipped.
                                if (reader.IsStartElement() && reader.LocalName == "Line" && reader.NamespaceURI == Constants.TypeNamespace)
                                {
                                    string line = reader.ReadString();
                                    // An empty Line element adds an empty string, so the list
                                    // count matches the number of Line elements read.
                                    diagnostics.Add(line);
                                }

                                // Stops on the Diagnostics end tag, or at once for an empty
                                // Diagnostics element, leaving the list unchanged.
                                if (reader.LocalName == "Diagnostics" && reader.NamespaceURI == Constants.MessageNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Warnings" && reader.NamespaceURI == Constants.MessageNamespace)
                        {
                            while (true)
                            {
                                // Same Line handling as Diagnostics, but each line goes to the
                                // warnings list.
                                if (reader.IsStartElement() && reader.LocalName == "Line" && reader.NamespaceURI == Constants.TypeNamespace)
                                {
                                    string line = reader.ReadString();
                                    warnings.Add(line);
                                }

                                if (reader.LocalName == "Warnings" && reader.NamespaceURI == Constants.MessageNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // Closing the enclosing element ends the inner loop; the outer loop then
                        // reads on to the end of the stream.
                        if (reader.LocalName == container && reader.NamespaceURI == Constants.MessageNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }
        
        /// <summary>
        /// Null when the reply had no MessageTrackingReport element.
        /// </summary>
        public MessageTrackingReport MessageTrackingReport
        {
            get
            {
                return report;
            }
        }
        
        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it change this response's
        /// contents.
        /// </summary>
        public IList<string> Diagnostics
        {
            get
            {
                return diagnostics;
            }
        }
        
        public IList<string> Warnings
        {
            get
            {
                return warnings;
            }
        }
    }
}
