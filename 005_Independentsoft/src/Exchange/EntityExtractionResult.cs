/*
 * Gathers the results of entity extraction from XML into seven typed lists: addresses, meeting
 * suggestions, task suggestions, email addresses, contacts, URLs and phone numbers. The internal
 * constructor hands the reader to Parse. Parse recognises each group's container element, builds
 * an entity object from the reader for every matching child and appends it to that group's list.
 * It stops at the end of the EntityExtractionResult element. Read-only properties then expose the
 * lists, which are filled only during parsing within this class.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Independentsoft.Exchange
{
    public class EntityExtractionResult
    {
        /// <summary>
        /// Every list is created when the object is constructed, so no property ever returns null.
        /// A group that is absent from the XML just leaves its list empty.
        /// </summary>
        private IList<AddressEntity>            addresses = new List<AddressEntity>();
        private IList<MeetingSuggestion>        meetingSuggestions = new List<MeetingSuggestion>();
        private IList<TaskSuggestion>           taskSuggestions = new List<TaskSuggestion>();
        private IList<EmailAddressEntity>       emailAddresses = new List<EmailAddressEntity>();
        private IList<ContactEntity>            contacts = new List<ContactEntity>();
        private IList<UrlEntity>                urls = new List<UrlEntity>();
        private IList<PhoneEntity>              phoneNumbers = new List<PhoneEntity>();
          
        public EntityExtractionResult()
        {
        }

        internal EntityExtractionResult(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass of the outer loop handles at most one group container, because the tests form
        /// an else-if chain. When a group's inner loop breaks on the container's closing tag, the
        /// exit test below fails for that tag, and Read moves on to the next sibling. The method
        /// returns once the reader is on the closing EntityExtractionResult tag or on a self-closed
        /// EntityExtractionResult element.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while(true)
            {
                if(reader.IsStartElement() && reader.LocalName == "Addresses" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    // The six groups below follow this same pattern. Each Address start element
                    // becomes an AddressEntity built from the reader and is appended in document
                    // order, with duplicates kept. For a self-closed Addresses element, the first
                    // pass finds no Address, sees IsEmptyElement on the container and breaks at
                    // once, so the list stays empty.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Address" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            AddressEntity item = new AddressEntity(reader);
                            addresses.Add(item);
                        }

                        // Only the container's own name ends the loop, so children with other
                        // names are stepped over. If the Addresses group appears twice, both sets
                        // of items land in the same list.
                        if(reader.LocalName == "Addresses" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "MeetingSuggestions" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    // Same scan as for addresses, keyed on MeetingSuggestions as the container and
                    // MeetingSuggestion as the item.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "MeetingSuggestion" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            MeetingSuggestion item = new MeetingSuggestion(reader);
                            meetingSuggestions.Add(item);
                        }

                        if(reader.LocalName == "MeetingSuggestions" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "TaskSuggestions" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "TaskSuggestion" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            TaskSuggestion item = new TaskSuggestion(reader);
                            taskSuggestions.Add(item);
                        }

                        if(reader.LocalName == "TaskSuggestions" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            EmailAddressEntity item = new EmailAddressEntity(reader);
                            emailAddresses.Add(item);
                        }

                        if(reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "Contacts" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    // Each Contact child is parsed by ContactEntity from the shared reader, and
                    // the scan resumes from wherever that constructor leaves the reader.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            ContactEntity item = new ContactEntity(reader);
                            contacts.Add(item);
                        }

                        if(reader.LocalName == "Contacts" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "Urls" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "Url" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            UrlEntity item = new UrlEntity(reader);
                            urls.Add(item);
                        }

                        if(reader.LocalName == "Urls" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "PhoneNumber" && reader.NamespaceURI == Service.TypesNamespace)
                        {
                            PhoneEntity item = new PhoneEntity(reader);
                            phoneNumbers.Add(item);
                        }

                        if(reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // This test is reached after every pass, including one that has just finished a
                // group, so a closing EntityExtractionResult tag that directly follows the last
                // group still ends parsing.
                if(reader.LocalName == "EntityExtractionResult" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    return;
                }

                // Advances past the node just examined. Without this step the loop would test the
                // same node again forever.
                reader.Read();
            }
        }
        
        /// <summary>
        /// All seven properties hand out the internal lists themselves rather than copies, so items
        /// a caller adds or removes change this result directly.
        /// </summary>
        public IList<AddressEntity> Addresses
        {
            get
            {
                return addresses;
            }
        }

        public IList<MeetingSuggestion> MeetingSuggestions
        {
            get
            {
                return meetingSuggestions;
            }
        }

        public IList<TaskSuggestion> TaskSuggestions
        {
            get
            {
                return taskSuggestions;
            }
        }

        public IList<EmailAddressEntity> EmailAddresses
        {
            get
            {
                return emailAddresses;
            }
        }

        public IList<ContactEntity> Contacts
        {
            get
            {
                return contacts;
            }
        }

        public IList<UrlEntity> Urls
        {
            get
            {
                return urls;
            }
        }

        public IList<PhoneEntity> PhoneNumbers
        {
            get
            {
                return phoneNumbers;
            }
        }
    }
}
