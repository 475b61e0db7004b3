/*
 * Holds a Period entry read from the Bias, Name and Id attributes of a Period XML element.
 * LoadFromXml then moves the reader past that element. ToString writes the same three attributes
 * back as a self-closing n1:Period element and leaves out any that are null.
 */
namespace Independentsoft.Exchange
{
    using System.Xml;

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
            LoadFromXml(reader);
        }

        public Duration Bias
        {
            get
            {
                return bias;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Id
        {
            get
            {
                return id;
            }
        }

        private void LoadFromXml(XmlTextReader reader)
        {
            string biasString = reader.GetAttribute("Bias");
            string name = reader.GetAttribute("Name");
            string id = reader.GetAttribute("Id");
            
            // A missing or empty Bias attribute leaves bias null, so ToString then omits it.
            if (biasString != null && biasString.Length > 0)
            {
                bias = Duration.Parse(biasString);
            }

            this.name = name;
            this.id = id;

            // Moves the reader to the end of this Period so the caller resumes after it: an empty
            // element stops at once, otherwise reading continues until the Period end tag.
            while (true)
            {
                if (reader.LocalName == "Period" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            // The n1 prefix is fixed, so the enclosing XML has to declare n1 for this fragment to
            // be valid.
            string xmlns = "n1:";

            string output = "";

            if (bias != null)
            {
                output = output + " Bias=\"" + bias.ToString() + "\"";
            }

            if (name != null)
            {
                // Name and Id pass through Utility.XmlEncode before going inside the quoted
                // attribute, while bias is written as its own ToString result without encoding.
                output = output + " Name=\"" + Utility.XmlEncode(name) + "\"";
            }

            if (id != null)
            {
                output = output + " Id=\"" + Utility.XmlEncode(id) + "\"";
            }
            
            string element = "<" + xmlns + "Period" + output + "/>";

            return element;
        }
    }
}
