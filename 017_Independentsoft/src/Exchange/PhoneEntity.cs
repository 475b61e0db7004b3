/*
 * Represents one phone entry read from XML: the XmlTextReader constructor walks forward through
 * the entry, copying the text of the Position, OriginalPhoneString, PhoneString and Type child
 * elements in the T namespace into private fields. It stops at the end of the element named by
 * Element.PhoneEntry. The public constructor leaves every field unset except position, which
 * starts as Position.Other. All properties are read-only, and ToString returns the best phone text
 * available.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class PhoneEntity
    {
        private Position position = Position.Other;
        private string originalPhone;
        private string phone;
        private string type;

        public PhoneEntity()
        {
        }

        internal PhoneEntity(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse (XmlTextReader xmlTextReader)
        {
            while (true)
            {
                if (xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == "Position" && xmlTextReader.NamespaceURI == Namespace.T)
                    {
                        string positionValue = xmlTextReader.ReadString();

                        // An empty Position element keeps the Other default instead of being
                        // passed to EnumUtil.ParsePosition.
                        if (positionValue != null && positionValue.Length > 0)
                        {
                            position = EnumUtil.ParsePosition(positionValue);
                        }
                    }
                    else if (xmlTextReader.LocalName == "OriginalPhoneString" && xmlTextReader.NamespaceURI == Namespace.T)
                    {
                        originalPhone = xmlTextReader.ReadString();
                    }
                    else if (xmlTextReader.LocalName == "PhoneString" && xmlTextReader.NamespaceURI == Namespace.T)
                    {
                        phone = xmlTextReader.ReadString();
                    }
                    else if (xmlTextReader.LocalName == "Type" && xmlTextReader.NamespaceURI == Namespace.T)
                    {
                        type = xmlTextReader.ReadString();
                    }
                }

                // Two exits: the closing PhoneEntry tag, or a self-closing PhoneEntry, which has
                // no end tag; for an empty PhoneEntry the first pass matches no child element and
                // leaves through the second test with all fields at their defaults.
                if (xmlTextReader.LocalName == Element.PhoneEntry && xmlTextReader.NamespaceURI == Namespace.T && xmlTextReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (xmlTextReader.LocalName == Element.PhoneEntry && xmlTextReader.NamespaceURI == Namespace.T && xmlTextReader.IsEmptyElement)
                {
                    break;
                }
                
                xmlTextReader.Read();
            }
        }

        public override string ToString()
        {
            // Prefers PhoneString, then OriginalPhoneString; if neither was read, it falls back to
            // object.ToString, which gives the type name.
            if (phone != null)
            {
                return phone;
            }
            
            if (originalPhone != null)
            {
                return originalPhone;
            }

            return base.ToString();
        }

        public Position Position
        {
            get { return position; }
        }

        public string OriginalPhone
        {
            get { return originalPhone; }
        }

        public string Phone
        {
            get { return phone; }
        }

        public string Type
        {
            get { return type; }
        }                
    }
}
