/*
 * Builds the response to a GetFolder-style operation from an XmlTextReader. The constructor takes
 * the reader plus the name of the enclosing response element. It first reads the ResponseClass
 * attribute, then walks forward through the element's children. Message text, the response code,
 * the link key and the raw message XML go into members inherited from Response. Each recognised
 * folder element inside Folders is handed to its own folder constructor, which reads it from the
 * same reader. Parsing stops at the end of the named response element.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// The FolderInfoResponse class represents the FolderInfoResponse element, which holds information that is returned for a GetFolder operation.
    /// </summary>
    public class FolderInfoResponse : Response
    {
        /// <summary>
        /// Holds Folder and its subclasses (calendar, contacts, tasks and search folders) in
        /// document order.
        /// </summary>
        private IList<Folder> folders = new List<Folder>();

        /// <summary>
        /// Private, so instances come only from the reader constructor below.
        /// </summary>
        private FolderInfoResponse()
        {
        }

        /// <summary>
        /// Because xmlElementName is taken as an argument rather than fixed, the same parser can
        /// serve any response element name.
        /// </summary>
        internal FolderInfoResponse(XmlTextReader reader, string xmlElementName)
        {
            Parse(reader, xmlElementName);
        }

        private void Parse(XmlTextReader reader, string xmlElementName)
        {
            // Must run before the loop moves the reader, because GetAttribute reads from the
            // element the reader is currently on.
            string responseClassName = reader.GetAttribute("ResponseClass");

            // A missing or empty attribute leaves ResponseClass at its default.
            if (responseClassName != null && responseClassName.Length > 0)
            {
                ResponseClass = ResponseClassEnum.Parse(responseClassName);
            }

            while(true)
            {
                if(reader.IsStartElement() && (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                {
                    MessageText = reader.ReadString();
                }
                else if(reader.IsStartElement() && (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                {
                    string value = reader.ReadString();
                    // Unlike ResponseClass, the response code is parsed with no check for empty
                    // text.
                    ResponseCode = ResponseCodeEnum.Parse(value);
                }
                else if(reader.IsStartElement() && (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                {
                    DescriptiveLinkKey = reader.ReadString();
                }
                else if(reader.IsStartElement() && (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                {
                    // ReadInnerXml keeps the child markup as a string instead of parsing it.
                    MessageXml = reader.ReadInnerXml();
                }
                else if(reader.IsStartElement() && (reader.LocalName == "Folders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages"))
                {	
                    // Each folder constructor consumes its own element from the shared reader.
                    // Elements of any other folder type are skipped by the Read below.
                    while (true)
                    {
                        if (reader.IsStartElement() && (reader.LocalName == "Folder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            Folder folder = new Folder(reader);
                            folders.Add(folder);
                        }
                        else if (reader.IsStartElement() && (reader.LocalName == "CalendarFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            CalendarFolder folder = new CalendarFolder(reader);
                            folders.Add(folder);
                        }
                        else if (reader.IsStartElement() && (reader.LocalName == "ContactsFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            ContactsFolder folder = new ContactsFolder(reader);
                            folders.Add(folder);
                        }
                        else if (reader.IsStartElement() && (reader.LocalName == "TasksFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            TasksFolder folder = new TasksFolder(reader);
                            folders.Add(folder);
                        }
                        else if (reader.IsStartElement() && (reader.LocalName == "SearchFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            SearchFolder folder = new SearchFolder(reader);
                            folders.Add(folder);
                        }

                        // Breaks on the end tag of Folders or on a self-closing Folders element.
                        // The outer check at 544 then fails, since the name is Folders, and the
                        // outer Read moves past it.
                        if (reader.LocalName == "Folders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Stops on the end tag of the named response element, or on that element itself if
                // it is empty. The reader is left there for the caller.
                if(reader.LocalName == xmlElementName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        } 

        /// <summary>
        /// Represents the identifiers of the folders to be returned in a GetFolder response.
        /// </summary>
        public IList<Folder> Folders
        {
            // Returns the live list, so callers can change its contents.
            get{return folders;}
        }
    }
}
