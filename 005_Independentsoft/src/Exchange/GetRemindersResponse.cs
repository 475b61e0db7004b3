/*
 * Builds a GetReminders result by reading an XML response stream forward, node by node, with an
 * XmlTextReader. The status fields inherited from Response are filled wherever a matching element
 * appears in the stream. Each Reminder inside the Reminders container is parsed into the reminders
 * list. All parsing runs in the internal constructor, so an instance is populated before any
 * caller sees it.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an EWS GetReminders response.
    /// </summary>
    public class GetRemindersResponse : Response
    {
        /// <summary>
        /// Starts empty and stays empty when the response has no Reminders element; the Reminders
        /// property returns this same list instance.
        /// </summary>
        private IList<Reminder> reminders = new List<Reminder>();

        /// <summary>
        /// Private, so code outside the class cannot create an instance without parsing a stream.
        /// </summary>
        private GetRemindersResponse()
        {
        }

        internal GetRemindersResponse(Stream stream)
        {
            ParseResponse(stream);
        }

        private void ParseResponse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, external DTDs or entities referenced by the document are not
            // fetched.
            reader.XmlResolver = null;

            while(reader.Read())
            {
                if(reader.IsStartElement())
                {
                    if (reader.LocalName == XmlElementNames.ServerVersionInfo && reader.NamespaceURI == NamespaceUri.T)
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                        continue;
                    }

                    // Only the attribute is read here; continue lets the outer loop walk into the
                    // children, so the status elements below are matched wherever they occur.
                    if (reader.LocalName == XmlElementNames.GetRemindersResponse && reader.NamespaceURI == NamespaceUri.M)
                    {
                        string type = reader.GetAttribute(XmlAttributeNames.ResponseClass);

                        if (type != null && type.Length > 0)
                        {
                            // Parsing ignores case; an absent or empty attribute keeps the
                            // inherited value, and a value naming no ResponseClass member throws
                            // ArgumentException.
                            responseClass = (ResponseClass)Enum.Parse(typeof(ResponseClass), type, true);
                        }

                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.ResponseCode && reader.NamespaceURI == NamespaceUri.M)
                    {
                        responseCode = reader.ReadString();
                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.MessageText && reader.NamespaceURI == NamespaceUri.M)
                    {
                        messageText = reader.ReadString();
                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.DescriptiveLinkKey && reader.NamespaceURI == NamespaceUri.M)
                    {
                        // Non-numeric text makes Convert.ToInt32 throw FormatException, which
                        // aborts construction.
                        descriptiveLinkKey = Convert.ToInt32(reader.ReadString());
                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.MessageXml && reader.NamespaceURI == NamespaceUri.M)
                    {
                        messageXml = reader.ReadInnerXml();
                        continue;
                    }

                    if (reader.LocalName == XmlElementNames.Reminders && reader.NamespaceURI == NamespaceUri.M)
                    {
                        // Visits each node of the container; for example, two Reminder children
                        // yield two entries, kept in document order.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == XmlElementNames.Reminder && reader.NamespaceURI == NamespaceUri.T)
                            {
                                Reminder reminder = new Reminder(reader);
                                reminders.Add(reminder);
                            }

                            // An empty Reminders element matches here on the first pass, so the
                            // loop ends with no entries; otherwise it ends on the closing tag.
                            if (reader.LocalName == XmlElementNames.Reminders && reader.NamespaceURI == NamespaceUri.M && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets an IList<Reminder> containing information about reminders returned by an agregated request. Each member in the IList has information which matches search criteria specified in a request.
        /// </summary>
        public IList<Reminder> Reminders
        {
            get 
            { 
                return reminders; 
            }
        }
    }
}
