/*
 * Parses a phone number and its type as two plain strings from a SOAP reader. It stops at the end
 * or self-closing element named by tagName, so the caller chooses the wrapper, such as Value in
 * PersonaPhoneNumberAttributedValue.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{    
    public class PersonaPhoneNumber
    {
        private string number;
        private string type;

        public PersonaPhoneNumber()
        {
        }
         
        internal PersonaPhoneNumber(XmlTextReader reader, string tagName)
        {
            Parse(reader, tagName);
        }

        private void Parse(XmlTextReader reader, string tagName)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Number" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    number = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Type" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    // Type is kept as raw text, with no conversion or check against a fixed set of
                    // values.
                    type = reader.ReadString();
                }

                // Only an element in the SOAP namespace ends the loop, so a tagName element in
                // another namespace does not stop it.
                if (reader.LocalName == tagName && reader.NamespaceURI == Soap.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }
         
        public string Number
        {
            get
            {
                return number;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
        }
    }
}
