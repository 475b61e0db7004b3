/*
 * Holds one period read from the Bias, Name and Id attributes of a Period element, and writes it
 * back as a self-closing t:Period element. Parse takes a reader positioned on the Period start tag
 * and copies the attributes. It then advances to the end of the element, so the caller resumes
 * after it.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a period of time.
    /// </summary>
    public class Period
    {
        private Duration bias;
        private string name;
        private string id;

        internal Period()
        {
        }

        internal Period(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string biasAttribute = reader.GetAttribute("Bias");

            // A missing or empty Bias leaves bias null, and ToString then omits it.
            if (biasAttribute != null && biasAttribute.Length > 0)
            {
                bias = Duration.Parse(biasAttribute);
            }

            string nameAttribute = reader.GetAttribute("Name");       

            // Name and Id are kept exactly as read: an absent attribute gives null, and an empty
            // one gives an empty string, which ToString still writes.
            name = nameAttribute;

            string idAttribute = reader.GetAttribute("Id");

            id = idAttribute;

            // Skips any child content up to the Period end tag; a self-closing Period has no end
            // tag, so the check inside breaks out at once.
            while (!(reader.LocalName == "Period" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.LocalName == "Period" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }                
                reader.Read();
            }
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        public override string ToString()
        {
            // Null attributes are left out, so name Standard and id X with no bias give <t:Period
            // Name="Standard" Id="X" />. Name and Id pass through Util.EscapeXml, while the bias
            // text is inserted as produced.
            string value = "<t:Period ";

            if (bias != null)
            {
                value = value + "Bias=\"" + bias.ToString() + "\" ";
            }

            if (name != null)
            {
                value = value + "Name=\"" + Util.EscapeXml(name) + "\" ";
            }

            if (id != null)
            {
                value = value + "Id=\"" + Util.EscapeXml(id) + "\" ";
            }

            value = value + "/>";

            return value;
        }

        /// <summary>
        /// Gets the bias time duration. 
        /// </summary>
        public Duration Bias
        {
            get { return bias; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public string Id
        {
            get { return id; }
        }
    }
}
