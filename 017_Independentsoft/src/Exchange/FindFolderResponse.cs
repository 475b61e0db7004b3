/*
 * Reads one FindFolderResponseMessage from a reader the caller has already positioned on that
 * element. It fills in the response class and code, error text, RootFolder paging attributes and a
 * list of folders. Parse moves the shared reader forward node by node through nested loops: one
 * for the message, one for RootFolder and one for Folders, each ending on its own end tag or when
 * its element is empty. Folder, CalendarFolder, ContactsFolder, TasksFolder and SearchFolder
 * elements are each built by their own constructor from the same reader and kept together in one
 * Folder list. On return the reader sits on the message end tag, or on the message element itself
 * if it was empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
	public class FindFolderResponse : Response
	{
        /// <summary>
        /// Raw inner XML of the Value element, kept as markup; null when the reply has none.
        /// </summary>
        internal string errorDetail;
        /// <summary>
        /// Text of the ErrorDescription element; null when absent.
        /// </summary>
        internal string errorDescription;

        /// <summary>
        /// These four values and the total below come from RootFolder attributes; each keeps its
        /// default of 0 or false when its attribute is absent or empty.
        /// </summary>
        private int indexedPagingOffset;
        private int numeratorOffset;
        private int absoluteDenominator;
        private bool includesLastItemInRange;
		private int totalItemsInView;
        /// <summary>
        /// Holds all five folder kinds typed as Folder; a caller can test the runtime type to tell
        /// a CalendarFolder from a plain Folder.
        /// </summary>
        private IList<Folder> folders = new List<Folder>();

		/// <summary>
		/// Being private, this leaves the reader constructor as the only way for other code to
		/// create an instance.
		/// </summary>
		private FindFolderResponse()
		{
		}

		/// <summary>
		/// The reader must already be on the FindFolderResponseMessage start element, because
		/// ResponseClass is read from the current node before any Read.
		/// </summary>
		internal FindFolderResponse(XmlTextReader reader)
		{
            Parse(reader);
		}
        
        private void Parse(XmlTextReader reader)
        {
            String attributeValue;
            // An absent or empty ResponseClass leaves the response class unchanged.
            String responseClass = reader.GetAttribute("ResponseClass");
            if (responseClass != null && responseClass.Length > 0)
            {
                this.responseClass = Enums.GetResponseClass(responseClass);
            }           
            
            // Each pass dispatches on the current node and then moves on with the single Read at
            // the bottom.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    message = Utility.UnescapeXml(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorDescription" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    errorDescription = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // ReadInnerXml returns the child markup unparsed and moves the reader past the
                    // Value end tag.
                    errorDetail = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "RootFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Example: a RootFolder with TotalItemsInView="12" and
                    // IncludesLastItemInRange="true" sets totalItemsInView to 12 and
                    // includesLastItemInRange to true, while the three offsets stay 0 if their
                    // attributes are missing.
                    attributeValue = reader.GetAttribute("IndexedPagingOffset");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        this.indexedPagingOffset = Int32.Parse(attributeValue);
                    }

                    attributeValue = reader.GetAttribute("NumeratorOffset");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        this.numeratorOffset = Int32.Parse(attributeValue);
                    }

                    attributeValue = reader.GetAttribute("AbsoluteDenominator");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        this.absoluteDenominator = Int32.Parse(attributeValue);
                    }

                    attributeValue = reader.GetAttribute("IncludesLastItemInRange");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // Boolean.Parse accepts true or false in any letter case and throws
                        // FormatException for other text such as 1.
                        this.includesLastItemInRange = Boolean.Parse(attributeValue);                            
                    }

                    attributeValue = reader.GetAttribute("TotalItemsInView");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        this.totalItemsInView = Int32.Parse(attributeValue);
                    }

                    // Scans RootFolder's content. The first pass is still on RootFolder itself, so
                    // an empty <RootFolder .../> ends the loop at once with no folders.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Folders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                // Inner scan of Folders: any element other than the five
                                // recognised folder kinds is stepped over and dropped.
                                while (true)
                                {
                                    if (reader.IsStartElement() && reader.LocalName == "Folder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        Folder folder = new Folder(reader);
                                        folders.Add(folder);
                                    }
                                    else if (reader.IsStartElement() && reader.LocalName == "CalendarFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        CalendarFolder folder = new CalendarFolder(reader);
                                        folders.Add(folder);
                                    }
                                    else if (reader.IsStartElement() && reader.LocalName == "ContactsFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        ContactsFolder folder = new ContactsFolder(reader);
                                        folders.Add(folder);
                                    }
                                    else if (reader.IsStartElement() && reader.LocalName == "TasksFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        TasksFolder folder = new TasksFolder(reader);
                                        folders.Add(folder);
                                    }
                                    else if (reader.IsStartElement() && reader.LocalName == "SearchFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        SearchFolder folder = new SearchFolder(reader);
                                        folders.Add(folder);
                                    }

                                    if (reader.LocalName == "Folders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        // Stops on </Folders> or an empty <Folders/>; control
                                        // returns to the RootFolder loop, whose Read moves past
                                        // that node.
                                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }
                        }

                        if (reader.LocalName == "RootFolder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // Outer exit: the closing message tag, or an empty message element when the first
                // pass is still standing on it.
                if (reader.LocalName == "FindFolderResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public int IndexedPagingOffset
        {
            get
            {
                return indexedPagingOffset;
            }
        }

        public int NumeratorOffset
        {
            get
            {
                return numeratorOffset;
            }
        }

        public int AbsoluteDenominator
        {
            get
            {
                return absoluteDenominator;
            }
        }

        public bool IncludesLastItemInRange
        {
            get
            {
                return includesLastItemInRange;
            }
        }

        public int TotalItemsInView
        {
            get
            {
                return totalItemsInView;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes a caller makes show up here
        /// afterward.
        /// </summary>
        public IList<Folder> Folders
        {
            get
            {
                return folders;
            }
        }
	}
}
