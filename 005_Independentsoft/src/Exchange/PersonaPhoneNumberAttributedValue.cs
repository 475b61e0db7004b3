/*
 * Reads a persona phone number and the attribution strings attached to it from a SOAP XML stream,
 * and exposes both. The internal constructor hands its reader to Parse, which walks forward node
 * by node. It builds the phone number from a Value element and adds the text of each Attribution
 * inside Attributions to the list. An object built with the public constructor has a null Value
 * and an empty list.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{    
    public class PersonaPhoneNumberAttributedValue
    {
        private PersonaPhoneNumber value;
        /// <summary>
        /// Initialised here so Attributions is never null, even when the XML has no Attributions
        /// element.
        /// </summary>
        private IList<string> attributions = new List<string>();

        public PersonaPhoneNumberAttributedValue()
        {
        }
         
        internal PersonaPhoneNumberAttributedValue(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string wrapperName = reader.LocalName;

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    value = new PersonaPhoneNumber(reader, "Value");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attributions" && reader.NamespaceURI == Soap.NamespaceUri)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Attribution" && reader.NamespaceURI == Soap.NamespaceUri)
                        {
                            string item = reader.ReadString();
                            attributions.Add(item);
                        }

                        // The inner loop stops on the Attributions end tag or on an empty
                        // Attributions element, so the outer end check then looks at that same
                        // node.
                        if (reader.LocalName == "Attributions" && reader.NamespaceURI == Soap.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // The caller must start the reader on the wrapper element; the scan stops at the
                // end of the element with that name.
                if (reader.LocalName == wrapperName && reader.NamespaceURI == Soap.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        } 

        /// <summary>
        /// Null unless a Value element was parsed.
        /// </summary>
        public PersonaPhoneNumber Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by a caller show up in this object.
        /// </summary>
        public IList<string> Attributions
        {
            get
            {
                return attributions;
            }
        }
    }
}
