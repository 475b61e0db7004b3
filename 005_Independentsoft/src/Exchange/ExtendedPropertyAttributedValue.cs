using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an array of extended properties that is separable by the attribution by which it is defined, such as who modified the properties or extended properties in an item. 
	/// </summary>
	public class ExtendedPropertyAttributedValue
	{
		private ExtendedProperty value;
		private IList<string> attributions = new List<string>();

		/// <summary>
		/// Creates a new ExtendedPropertyAttributedValue object.
		/// </summary>
		public ExtendedPropertyAttributedValue()
		{

		}

        /// <summary>
        /// Reads one ExtendedPropertyAttributedValue element, leaving the reader on its end tag or
        /// on the element itself when empty.
        /// </summary>
        internal ExtendedPropertyAttributedValue(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                // Value holds an extended property under the name Value; ReadInnerXml leaves the
                // reader on the node after it, which the checks below see.
                if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    value = new ExtendedProperty(new XmlTextReader("<ExtendedProperty xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + reader.ReadInnerXml() + "</ExtendedProperty>", XmlNodeType.Element, null));
                }

                if (reader.IsStartElement() && reader.LocalName == "Attributions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Collects each Attribution child in order until the Attributions end tag; an empty
                    // Attributions adds nothing.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Attribution" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string attribution = reader.ReadString();
                            attributions.Add(attribution);
                        }

                        if (reader.LocalName == "Attributions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // Stops on the end tag or a self-closing element so parsing never runs past this
                // element.
                if (reader.LocalName == "ExtendedPropertyAttributedValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "ExtendedPropertyAttributedValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the extended property. 
        /// </summary>
        public ExtendedProperty Value
		{
			get{return value;}
		}

		/// <summary>
		/// Gets the attributions.
		/// </summary>
		public IList<string> Attributions
		{
			get{return attributions;}
		}
	}
}
