/*
 * Builds a read-only contact record from an XML stream. The internal constructor hands an already
 * positioned XmlTextReader to Parse, which moves forward node by node. It fills name fields, a
 * position, three string lists and nineteen phone and fax fields, and stops at the end tag, or
 * empty form, of the enclosing record element. The public constructor skips parsing, so every
 * string stays null, every list stays empty and Position stays Other. Properties only read the
 * fields back, and ToString picks a label from the three name fields.
 */
namespace Independentsoft.Exchange
{
    public class ContactEntity
    {
        private string personName;

        private string businessName;

        private string displayName;

        /// <summary>
        /// The three lists are created here rather than in Parse, so they are never null, even on
        /// the public constructor path, and Parse only appends to them.
        /// </summary>
        private System.Collections.Generic.IList<string> urls = new System.Collections.Generic.List<string>();

        private System.Collections.Generic.IList<string> emailAddresses = new System.Collections.Generic.List<string>();

        private System.Collections.Generic.IList<string> addresses = new System.Collections.Generic.List<string>();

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

        /// <summary>
        /// Default kept whenever the position element is missing or its text is empty, since Parse
        /// assigns this field only for non-empty text.
        /// </summary>
        private Position position = Independentsoft.Exchange.Position.Other;

        /// <summary>
        /// Creates a record without parsing; having no setters, it keeps these defaults for good
        /// apart from what callers add through the list properties.
        /// </summary>
        public ContactEntity()
        {
        }

        /// <summary>
        /// The reader must already sit on or inside the record element, because Parse reads forward
        /// from its current node and stops at that element's end.
        /// </summary>
        internal ContactEntity(System.Xml.XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Runs one loop over sibling and child nodes: each pass tests the current node against the
        /// known child elements, then checks whether the record's end has been reached, and only
        /// then advances with Read. Elements it does not recognize are stepped over one node at a
        /// time. If the reader starts on an empty record element such as &lt;X/&gt;, the end check
        /// holds on the first pass and nothing is read.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader reader)
        {
            while (true)
            {
                // The value is checked before parsing, so an empty position element leaves the
                // default Other in place instead of passing an empty string to
                // EnumUtil.ParsePosition.
                if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(25308)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    string value = reader.ReadString();
                    if ((value != null) && (value.Length > 0))
                    {
                        position = EnumUtil.ParsePosition(value);
                    }
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(1804)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    // Unlike position, the name fields take any text read, including an empty
                    // string, so an empty element still sets the field to a non-null value, which
                    // affects ToString.
                    personName = reader.ReadString();
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(6391)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    businessName = reader.ReadString();
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(6372)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    displayName = reader.ReadString();
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(6378)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    // Inner loop for a list container: it adds each matching child entry and exits
                    // on the container's end tag or on an empty container, leaving the reader
                    // there for the outer end check.
                    while (true)
                    {
                        if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(20878)) && (reader.NamespaceURI == ch.hgy(27390))))
                        {
                            string entryValue = reader.ReadString();
                            // Entries are added in document order, and duplicates and empty
                            // strings are kept as they are.
                            urls.Add(entryValue);
                        }

                        // On an empty container the reader is still on the container's own start
                        // tag; IsEmptyElement catches this, because no matching end element would
                        // ever follow.
                        if (((reader.LocalName == ch.hgy(6378)) && (reader.NamespaceURI == ch.hgy(27390))) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        // Advances only after the entry and end checks, so a node reached by
                        // ReadString is still tested before it is passed.
                        reader.Read();
                    }
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(373)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    while (true)
                    {
                        if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(6359)) && (reader.NamespaceURI == ch.hgy(27390))))
                        {
                            string entryValue = reader.ReadString();
                            emailAddresses.Add(entryValue);
                        }

                        if (((reader.LocalName == ch.hgy(373)) && (reader.NamespaceURI == ch.hgy(27390))) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(6340)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    while (true)
                    {
                        if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(25285)) && (reader.NamespaceURI == ch.hgy(27390))))
                        {
                            string entryValue = reader.ReadString();
                            addresses.Add(entryValue);
                        }

                        if (((reader.LocalName == ch.hgy(6340)) && (reader.NamespaceURI == ch.hgy(27390))) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(3638)) && (reader.NamespaceURI == ch.hgy(27390))))
                {
                    // Phone numbers all share one entry element and are told apart by an
                    // attribute. For example, two entries with the same attribute value and texts
                    // "111" and "222" leave the matching field as "222", because each later match
                    // overwrites the earlier one.
                    while (true)
                    {
                        if ((reader.IsStartElement() == true) && ((reader.LocalName == ch.hgy(3643)) && (reader.NamespaceURI == ch.hgy(27390))))
                        {
                            // The attribute is read before ReadString, which moves the reader off
                            // the start tag where the attribute is available.
                            string type = reader.GetAttribute(ch.hgy(3617));
                            string value = reader.ReadString();
                            // Each branch also requires non-empty text, so an empty entry never
                            // clears a value set earlier; an entry whose attribute matches none of
                            // these values is dropped.
                            if ((type == ch.hgy(3629)) && (value != null) && (value.Length > 0))
                            {
                                assistantPhone = value;
                            }
                            else if ((type == ch.hgy(3612)) && (value != null) && (value.Length > 0))
                            {
                                businessFax = value;
                            }
                            else if ((type == ch.hgy(3584)) && (value != null) && (value.Length > 0))
                            {
                                businessPhone = value;
                            }
                            else if ((type == ch.hgy(4086)) && (value != null) && (value.Length > 0))
                            {
                                businessPhone2 = value;
                            }
                            else if ((type == ch.hgy(4069)) && (value != null) && (value.Length > 0))
                            {
                                callbackPhone = value;
                            }
                            else if ((type == ch.hgy(4078)) && (value != null) && (value.Length > 0))
                            {
                                carPhone = value;
                            }
                            else if ((type == ch.hgy(4055)) && (value != null) && (value.Length > 0))
                            {
                                companyPhone = value;
                            }
                            else if ((type == ch.hgy(4032)) && (value != null) && (value.Length > 0))
                            {
                                homeFax = value;
                            }
                            else if ((type == ch.hgy(4040)) && (value != null) && (value.Length > 0))
                            {
                                homePhone = value;
                            }
                            else if ((type == ch.hgy(4018)) && (value != null) && (value.Length > 0))
                            {
                                homePhone2 = value;
                            }
                            else if ((type == ch.hgy(4005)) && (value != null) && (value.Length > 0))
                            {
                                isdn = value;
                            }
                            else if ((type == ch.hgy(4002)) && (value != null) && (value.Length > 0))
                            {
                                mobilePhone = value;
                            }
                            else if ((type == ch.hgy(3990)) && (value != null) && (value.Length > 0))
                            {
                                otherFax = value;
                            }
                            else if ((type == ch.hgy(3999)) && (value != null) && (value.Length > 0))
                            {
                                otherPhone = value;
                            }
                            else if ((type == ch.hgy(3982)) && (value != null) && (value.Length > 0))
                            {
                                pager = value;
                            }
                            else if ((type == ch.hgy(3956)) && (value != null) && (value.Length > 0))
                            {
                                primaryPhone = value;
                            }
                            else if ((type == ch.hgy(3961)) && (value != null) && (value.Length > 0))
                            {
                                radioPhone = value;
                            }
                            else if ((type == ch.hgy(3948)) && (value != null) && (value.Length > 0))
                            {
                                telex = value;
                            }
                            else if ((type == ch.hgy(3946)) && (value != null) && (value.Length > 0))
                            {
                                ttyTddPhone = value;
                            }
                        }

                        // Same exit rule as the list containers: the container's end tag, or the
                        // container itself written as an empty element.
                        if (((reader.LocalName == ch.hgy(3638)) && (reader.NamespaceURI == ch.hgy(27390))) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement == true)))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Only the record element's own end tag, or its empty form, ends parsing; end tags
                // of the nested containers reached after the inner loops have other names, so the
                // loop goes on.
                if (((reader.LocalName == ch.hgy(334)) && (reader.NamespaceURI == ch.hgy(27390))) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.IsEmptyElement == true)))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Picks the first non-null of display name, person name and business name; for example, if
        /// the display name was read as "" and a person name exists, the result is still "", since
        /// only null is skipped.
        /// </summary>
        public override string ToString()
        {
            if ((displayName != null))
            {
                return displayName;
            }
            else if ((personName != null))
            {
                return personName;
            }
            else if ((businessName != null))
            {
                return businessName;
            }

            // Reached only when none of the three names was set, as after the public constructor;
            // falls back to the object's default text.
            return base.ToString();
        }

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
        /// Returns the live list rather than a copy, so callers can add or remove URLs despite the
        /// absence of a setter; the same holds for EmailAddresses and Addresses.
        /// </summary>
        public System.Collections.Generic.IList<string> Urls
        {
            get
            {
                return urls;
            }
        }

        public System.Collections.Generic.IList<string> EmailAddresses
        {
            get
            {
                return emailAddresses;
            }
        }

        public System.Collections.Generic.IList<string> Addresses
        {
            get
            {
                return addresses;
            }
        }

        /// <summary>
        /// The phone and fax getters return null when Parse found no non-empty entry with the
        /// matching attribute value.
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
