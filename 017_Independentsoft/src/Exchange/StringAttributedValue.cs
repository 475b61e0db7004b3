using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A string value that is attributed to an authority like an application, user, or endpoint. The value may be historical and does not represent the current state of the system.
	/// </summary>
	public class StringAttributedValue
    {
		private string value;
		private IList<string> attributions = new List<string>();

        /// <summary>
        /// Create a new StringAttributedValue.
        /// </summary>
		public StringAttributedValue()
        {

        }

        internal StringAttributedValue(XmlTextReader reader)
        {
			Parse(reader);
        }

		/// <summary>
		/// Reads Value and Attributions until the end of the StringAttributedValue element; a
		/// self-closing element ends at once with Value null and no attributions.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString returns an empty string for an empty Value element, so Value is
					// null only when the element is absent.
					value = reader.ReadString();
				}				
				else if (reader.IsStartElement() && reader.LocalName == "Attributions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Attribution" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string attribution = reader.ReadString();
							attributions.Add(attribution);
						}

						// A self-closing Attributions element ends this loop on its own start tag
						// through IsEmptyElement.
						if (reader.LocalName == "Attributions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}			
				
				if (reader.LocalName == "StringAttributedValue" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
            }

		}

        /// <summary>
        /// String value.
        /// </summary>
        public string Value
        {
            get
            {
				return value;
            }
        }

        /// <summary>
        /// Application, user, or endpoint that provided the value.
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
