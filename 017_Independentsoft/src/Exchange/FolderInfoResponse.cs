/*
 * Reads one folder response message from an XmlTextReader into the inherited Response fields and a
 * list of folders. ParseResponse takes the response class from the current element's attribute. It
 * then walks forward collecting the message text, response code, descriptive link key and raw
 * message XML, and descends into Folders to build a typed folder object for each recognized child.
 * Parsing ends at the closing tag of the element whose name is passed in as responseClass.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class FolderInfoResponse : Response
    {
        /// <summary>
        /// Folders are kept in document order; an entry may be a CalendarFolder, ContactsFolder,
        /// TasksFolder or SearchFolder as well as a plain Folder.
        /// </summary>
        private IList<Folder> folders = new List<Folder>();

        private FolderInfoResponse(){
		}

        /// <summary>
        /// The reader must sit on the response message start element, and responseClass must be
        /// that element's local name, since it is the stop condition.
        /// </summary>
        internal FolderInfoResponse(XmlTextReader reader, string responseClass)
        {
            ParseResponse(reader, responseClass);
        }

        private void ParseResponse(XmlTextReader reader, string responseClass)
        {
            string xmlResponseCode = null;
            string attribute = reader.GetAttribute("ResponseClass");

            if(attribute != null && attribute.Length > 0)
            {			
		        // The field this.responseClass receives the parsed enum value, while the string
		        // parameter of the same name is used only to find the closing tag.
		        this.responseClass = Enums.GetResponseClass(attribute);
            }

            while (true)
            {		
                if(reader.IsStartElement())
                {							
	                if(reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
		            {
			            message = reader.ReadString();
		            }
		            else if(reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        xmlResponseCode = reader.ReadString();
                        responseCode = EnumUtil.ParseResponseCode(xmlResponseCode);
                    }	
	                else if(reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
		            {
			            descriptiveLinkKey = reader.ReadString();			
		            }
		            else if(reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // ReadInnerXml keeps the child markup as a string and moves the reader
                        // past the whole MessageXml element.
                        xmlMessage = reader.ReadInnerXml();
                    }
		            else if(reader.LocalName == "Folders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
		            {					
			            // The inner loop covers the Folders subtree; children other than the five
			            // folder kinds are passed over by the Read at its bottom.
			            while (true)
                        {
				            if(reader.IsStartElement())
				            {	
					            // Each folder constructor is handed the reader while it sits on
					            // that folder's start element.
					            if(reader.LocalName == "Folder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					            {
                                    Folder folder = new Folder(reader);
						            folders.Add(folder);
					            }
					            else if(reader.LocalName == "CalendarFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					            {
						            CalendarFolder folder = new CalendarFolder(reader);
						            folders.Add(folder);
					            }
					            else if(reader.LocalName == "ContactsFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					            {
						            ContactsFolder folder = new ContactsFolder(reader);
						            folders.Add(folder);
					            }
					            else if(reader.LocalName == "TasksFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					            {
						            TasksFolder folder = new TasksFolder(reader);
						            folders.Add(folder);
					            }
					            else if(reader.LocalName == "SearchFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					            {
						            SearchFolder folder = new SearchFolder(reader);
						            folders.Add(folder);
					            }
				            }

				            // An empty Folders element breaks at once with no folders added;
				            // otherwise the loop leaves at the closing Folders tag and the outer
				            // loop carries on from there.
				            if (reader.LocalName == "Folders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				            {
					            break;
				            }

				            reader.Read();
			            }
                    }
                }	

		        // Matching the passed element name lets the parser stop at whichever response
		        // element it started on; an empty one ends parsing immediately.
		        if (reader.LocalName == responseClass && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
		        {
			        break;
		        }

		        reader.Read();
            }
        }

        /// <summary>
        /// Gets folders.
        /// </summary>
        public IList<Folder> Folders
        {
            get { return folders;}
        }
    }
}
