/*
 * Builds a read-only contact record from XML: the internal constructor passes an XmlTextReader to
 * ParseElement, which walks forward node by node and copies the text of recognized elements in the
 * Namespace.XmlNs namespace into private fields. It stops once it reaches the end of the enclosing
 * Contact element. Single-valued elements fill string fields or the Position, three container
 * elements fill string lists, and a Dictionary container is scanned for entries whose Key
 * attribute selects one of the phone and fax fields. The getters offer no way to replace a field,
 * though the lists they return are the live ones. ToString picks the first non-null of the
 * display, personal and business names.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Holds one parsed contact; every field keeps its default unless a matching element with
    /// suitable content is read.
    /// </summary>
    public class ContactEntity
    {
        /// <summary>
        /// Parsing starts at the reader's current node, and the constructor returns only after
        /// ParseElement has stopped on the Contact end tag or on an empty Contact element.
        /// </summary>
        internal ContactEntity(XmlTextReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// Leaves every field at its default: Position.Other, null strings and three empty lists.
        /// </summary>
        public ContactEntity()
        {
        }

        /// <summary>
        /// Reads elements in any order and ignores any element it does not recognize. A later
        /// occurrence of the same single-valued element overwrites the earlier value. The reader is
        /// shared with the caller, so it is left on the Contact end tag or the empty Contact
        /// element, and the caller continues from there.
        /// </summary>
        private void ParseElement(XmlTextReader reader)
        {
            // Each pass tests the current node against the known start elements, then checks
            // whether it closes Contact, and otherwise advances one node.
            while (true)
            {
                // IsStartElement also moves past whitespace and comments to the next content node,
                // so each test sees a real element or end tag.
                if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    string value = reader.ReadString();

                    // An empty Position element is skipped, so position keeps its default of
                    // Position.Other and ParsePosition is never called with an empty string.
                    if (value != null && value.Length > 0)
                    {
                        position = EnumUtil.ParsePosition(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "GivenName" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    // Unlike Position, the name fields take whatever ReadString returns, so an
                    // empty GivenName, CompanyName or DisplayName element stores an empty string
                    // rather than leaving null.
                    personName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "CompanyName" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    businessName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "UrlCollection" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    // The inner loop starts on the UrlCollection start tag itself, which is not a
                    // Url, so nothing is added on the first pass. It then walks the children until
                    // the collection closes.
                    while (true)
                    {
                        // Each Url start element adds its text in document order. Duplicates are
                        // kept and an empty Url adds an empty string.
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Url" && reader.NamespaceURI == Namespace.XmlNs)
                            {
                                string url = reader.ReadString();
                                urls.Add(url);
                            }
                        }
                        // For an empty UrlCollection element the loop ends at once with no reads,
                        // and the list stays empty. Otherwise it ends on the matching end tag,
                        // which the outer Contact check ignores before the outer Read moves past
                        // it.
                        if (reader.LocalName == "UrlCollection" && reader.NamespaceURI == Namespace.XmlNs)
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
                        // Elements other than Url inside the collection are stepped over without
                        // being recorded.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    // Follows the same pattern as UrlCollection, collecting the text of each
                    // EmailAddress child into emailAddresses in document order.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "EmailAddress" && reader.NamespaceURI == Namespace.XmlNs)
                            {
                                string address = reader.ReadString();
                                emailAddresses.Add(address);
                            }
                        }
                        if (reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Namespace.XmlNs)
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
                else if (reader.IsStartElement() && reader.LocalName == "PhysicalAddresses" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    // Follows the same pattern as UrlCollection, collecting the text of each
                    // Address child of PhysicalAddresses into addresses.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Address" && reader.NamespaceURI == Namespace.XmlNs)
                            {
                                string address = reader.ReadString();
                                addresses.Add(address);
                            }
                        }
                        if (reader.LocalName == "PhysicalAddresses" && reader.NamespaceURI == Namespace.XmlNs)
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
                else if (reader.IsStartElement() && reader.LocalName == "Dictionary" && reader.NamespaceURI == Namespace.XmlNs)
                {
                    // Walks the Dictionary children and stops on its end tag, or at once if the
                    // Dictionary element is empty.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "DictionaryEntry" && reader.NamespaceURI == Namespace.XmlNs)
                            {
                                // The Key attribute has to be read before ReadString, because
                                // ReadString moves the reader off the start tag where the
                                // attribute lives.
                                string attribute = reader.GetAttribute("Key");
                                string value = reader.ReadString();

                                // The key is compared as an exact string against a fixed set, each
                                // selecting one field. For example, Key="14951" with text 555 sets
                                // mobilePhone to "555". Unknown keys, a missing Key and empty
                                // values are all ignored, leaving the field null. A repeated key
                                // overwrites the earlier value.
                                if (attribute == "14863" && value != null && value.Length > 0)
                                {
                                    assistantPhone = value;
                                }
                                else if (attribute == "14871" && value != null && value.Length > 0)
                                {
                                    businessFax = value;
                                }
                                else if (attribute == "14879" && value != null && value.Length > 0)
                                {
                                    businessPhone = value;
                                }
                                else if (attribute == "14887" && value != null && value.Length > 0)
                                {
                                    businessPhone2 = value;
                                }
                                else if (attribute == "14895" && value != null && value.Length > 0)
                                {
                                    callbackPhone = value;
                                }
                                else if (attribute == "14903" && value != null && value.Length > 0)
                                {
                                    carPhone = value;
                                }
                                else if (attribute == "14911" && value != null && value.Length > 0)
                                {
                                    companyPhone = value;
                                }
                                else if (attribute == "14919" && value != null && value.Length > 0)
                                {
                                    homeFax = value;
                                }
                                else if (attribute == "14927" && value != null && value.Length > 0)
                                {
                                    homePhone = value;
                                }
                                else if (attribute == "14935" && value != null && value.Length > 0)
                                {
                                    homePhone2 = value;
                                }
                                else if (attribute == "14943" && value != null && value.Length > 0)
                                {
                                    isdn = value;
                                }
                                else if (attribute == "14951" && value != null && value.Length > 0)
                                {
                                    mobilePhone = value;
                                }
                                else if (attribute == "14959" && value != null && value.Length > 0)
                                {
                                    otherFax = value;
                                }
                                else if (attribute == "14967" && value != null && value.Length > 0)
                                {
                                    otherPhone = value;
                                }
                                else if (attribute == "14975" && value != null && value.Length > 0)
                                {
                                    pager = value;
                                }
                                else if (attribute == "14983" && value != null && value.Length > 0)
                                {
                                    primaryPhone = value;
                                }
                                else if (attribute == "14991" && value != null && value.Length > 0)
                                {
                                    radioPhone = value;
                                }
                                else if (attribute == "14999" && value != null && value.Length > 0)
                                {
                                    telex = value;
                                }
                                else if (attribute == "15007" && value != null && value.Length > 0)
                                {
                                    ttyTddPhone = value;
                                }
                            }
                        }
                        // Stops on the Dictionary end tag, or at once for an empty Dictionary
                        // element, just as the other containers do.
                        if (reader.LocalName == "Dictionary" && reader.NamespaceURI == Namespace.XmlNs)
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

                // This is the only exit from the outer loop: the current node must be the Contact
                // end tag or an empty Contact element in Namespace.XmlNs.
                if (reader.LocalName == "Contact" && reader.NamespaceURI == Namespace.XmlNs)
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
                // The reader advances only here and in the inner loops, so each recognized element
                // is handled once before moving on.
                reader.Read();
            }
        }

        /// <summary>
        /// Checks the name fields in a fixed order and returns the first that is not null. For
        /// example, with displayName null, personName "P" and businessName "B", it returns "P".
        /// Because only null is tested, an empty DisplayName yields an empty string rather than
        /// falling through.
        /// </summary>
        public override string ToString()
        {
            if (displayName != null)
            {
                return displayName;
            }

            if (personName != null)
            {
                return personName;
            }

            if (businessName != null)
            {
                return businessName;
            }

            // Reached when no name element was read, as with the parameterless constructor, and
            // falls back to the object's default text.
            return base.ToString();
        }

        /// <summary>
        /// Position.Other is kept when no Position element appears or when the element is empty.
        /// </summary>
        private Position position = Position.Other;
        private string personName;
        private string businessName;
        private string displayName;
        /// <summary>
        /// The three list fields are created eagerly, so their getters never return null, even for
        /// an instance built with the parameterless constructor.
        /// </summary>
        private IList<string> urls = new List<string>();
        private IList<string> emailAddresses = new List<string>();
        private IList<string> addresses = new List<string>();
        /// <summary>
        /// The phone and fax fields below are set only from Dictionary entries with a non-empty
        /// value, so each one is either null or non-empty.
        /// </summary>
        private string assistantPhone;
        private string businessFax;
        private string businessPhone;
        private string businessPhone2;
        private string callbackPhone;
        private string carPhone;
        private string companyPhone;
        private string homeFax;
        private string homePhone;
        private string homePhone2;
        private string isdn;
        private string mobilePhone;
        private string otherFax;
        private string otherPhone;
        private string pager;
        private string primaryPhone;
        private string radioPhone;
        private string telex;
        private string ttyTddPhone;

        public Position Position
        {
            get
            {
                return position;
            }
        }

        public string PersonName
        {
            get
            {
                return personName;
            }
        }

        public string BusinessName
        {
            get
            {
                return businessName;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so changes a caller makes to it are
        /// seen by this object. The same holds for EmailAddresses and Addresses.
        /// </summary>
        public IList<string> Urls
        {
            get
            {
                return urls;
            }
        }

        public IList<string> EmailAddresses
        {
            get
            {
                return emailAddresses;
            }
        }

        public IList<string> Addresses
        {
            get
            {
                return addresses;
            }
        }

        /// <summary>
        /// Returns null unless a Dictionary entry with the matching key and a non-empty value was
        /// read. The same holds for each phone and fax getter that follows.
        /// </summary>
        public string AssistantPhone
        {
            get
            {
                return assistantPhone;
            }
        }

        public string BusinessFax
        {
            get
            {
                return businessFax;
            }
        }

        public string BusinessPhone
        {
            get
            {
                return businessPhone;
            }
        }

        public string BusinessPhone2
        {
            get
            {
                return businessPhone2;
            }
        }

        public string CallbackPhone
        {
            get
            {
                return callbackPhone;
            }
        }

        public string CarPhone
        {
            get
            {
                return carPhone;
            }
        }

        public string CompanyPhone
        {
            get
            {
                return companyPhone;
            }
        }

        public string HomeFax
        {
            get
            {
                return homeFax;
            }
        }

        public string HomePhone
        {
            get
            {
                return homePhone;
            }
        }

        public string HomePhone2
        {
            get
            {
                return homePhone2;
            }
        }

        public string Isdn
        {
            get
            {
                return isdn;
            }
        }

        public string MobilePhone
        {
            get
            {
                return mobilePhone;
            }
        }

        public string OtherFax
        {
            get
            {
                return otherFax;
            }
        }

        public string OtherPhone
        {
            get
            {
                return otherPhone;
            }
        }

        public string Pager
        {
            get
            {
                return pager;
            }
        }

        public string PrimaryPhone
        {
            get
            {
                return primaryPhone;
            }
        }

        public string RadioPhone
        {
            get
            {
                return radioPhone;
            }
        }

        public string Telex
        {
            get
            {
                return telex;
            }
        }

        public string TtyTddPhone
        {
            get
            {
                return ttyTddPhone;
            }
        }
    }
}
