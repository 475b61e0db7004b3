using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a PersonaPostalAddress
	/// </summary>
	public class PersonaPostalAddressAttributedValue
	{
		private PersonaPostalAddress value;
		/// <summary>
		/// Starts empty, so Attributions is never null even when no attribution element is present.
		/// </summary>
		private IList<string> attributions = new List<string>();

        /// <summary>
        /// Initializes a new instance of the PersonaPostalAddressAttributedValue class. 
        /// </summary>
        public PersonaPostalAddressAttributedValue()
		{
		}

        internal PersonaPostalAddressAttributedValue(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads one PostalAddress and its Attributions, stopping at the closing wrapping
        /// element.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            int depth = reader.Depth;

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "PostalAddress" && reader.NamespaceURI == Namespace.T1)
                {
                    // The nested parser consumes up to the inner PostalAddress end tag; the outer
                    // check below ignores it because it lies deeper than the wrapping element.
                    value = new PersonaPostalAddress(reader, "PostalAddress");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Attributions" && reader.NamespaceURI == Namespace.T1)
                {
                    // Collects each Attribution text in document order; duplicates are kept, and
                    // an empty Attributions element ends the inner loop immediately.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Attribution" && reader.NamespaceURI == Namespace.T1)
                        {
                            string attribution = reader.ReadString();
                            attributions.Add(attribution);
                        }

                        if (reader.LocalName == "Attributions" && reader.NamespaceURI == Namespace.T1 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // The stop test uses the depth of the wrapping element, so the loop ends only
                // when that element closes.
                if (reader.Depth == depth && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                
                reader.Read();
            }
        }

        /// <summary>
        /// A persona PostalAddress. 
        /// </summary>
        public PersonaPostalAddress Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// A collection of attributions.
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
