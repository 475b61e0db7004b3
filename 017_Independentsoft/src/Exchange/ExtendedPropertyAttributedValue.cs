using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Pairs an extended property with the attribution strings read from a server reply.
    /// </summary>
    public class ExtendedPropertyAttributedValue
    {
        ExtendedProperty value;
        IList<string> attributions = new List<string>();

        /// <summary>
        /// Initializes a new instance of the ExtendedPropertyAttributedValue class.
        /// </summary>
        public ExtendedPropertyAttributedValue()
        {

        }       

        /// <summary>
        /// Returns with the reader on the closing ExtendedPropertyAttributedValue element, or on it if it is empty.
        /// </summary>
        internal ExtendedPropertyAttributedValue(XmlTextReader reader)
        {
            ParseAttributed(reader);
        }

        /// <summary>
        /// Reads the Value child, an extended property under the name Value, and the Attributions
        /// children.
        /// </summary>
        private void ParseAttributed(XmlTextReader reader)
        {
            while (true)
            {
                // ReadInnerXml leaves the reader on the node after Value, which the checks below see.
                if (reader.IsStartElement() && reader.LocalName == Const.Value && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    value = new ExtendedProperty(new XmlTextReader("<ExtendedProperty xmlns=\"" + Const.ExchangeTypesNamespace + "\">" + reader.ReadInnerXml() + "</ExtendedProperty>", XmlNodeType.Element, null));
                }

                if (reader.IsStartElement() && reader.LocalName == Const.Attributions && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == Const.Attribution && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                        {
                            string parsedValue = reader.ReadString();
                            attributions.Add(parsedValue);
                        }

                        // Checked after each ReadString so the inner loop ends on the Attributions
                        // end tag or an empty Attributions element.
                        if (reader.LocalName == Const.Attributions && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                if (reader.LocalName == Constants.ExtendedPropertyAttributedValue && reader.NamespaceURI == Const.ExchangeTypesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    else if (reader.IsEmptyElement == true)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>Gets the extended property.</summary>
        public ExtendedProperty Value
        {
            get { return value; }
        }

        /// <summary>Gets the list of attributions.</summary>
        public IList<string> Attributions
        {
            get { return attributions; }
        }
    }
}
