/*
 * Models a number:scientific-number element of a data style. Parse copies its numeric and boolean
 * attributes into fields that use -1 or false for "not set", keeps three loext attributes as raw
 * strings, and skips to the end of the element. ToString writes back only the values that are set,
 * in a fixed attribute order. Clone copies all seven fields, and CloneNumber returns that copy
 * through the Number base type.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ScientificNumber : Number
    {
        /// <summary>
        /// -1 marks an absent attribute. ToString writes these three only for values of 0 or more,
        /// so assigning -1 through a property removes the attribute.
        /// </summary>
        private int minExponentDigits = -1;
        private int decimalPlaces = -1;
        private int minIntegerDigits = -1;
        private bool grouping;
        /// <summary>
        /// Stored as the raw attribute text and null when absent. An empty attribute is kept as an
        /// empty string and written back as an empty attribute.
        /// </summary>
        private string minDecimalPlaces;
        private string forcedExponentSign;
        private string exponentInterval;

        public ScientificNumber()
        {
        }

        internal ScientificNumber(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "scientific-number";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            string minExponentDigitsValue = reader.XmlReader.GetAttribute("min-exponent-digits", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string decimalPlacesValue = reader.XmlReader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string minIntegerDigitsValue = reader.XmlReader.GetAttribute("min-integer-digits", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            string groupingValue = reader.XmlReader.GetAttribute("grouping", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            minDecimalPlaces = reader.XmlReader.GetAttribute("min-decimal-places", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            forcedExponentSign = reader.XmlReader.GetAttribute("forced-exponent-sign", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            exponentInterval = reader.XmlReader.GetAttribute("exponent-interval", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            // Empty values count as missing, so the -1 sentinel stays in place.
            if (minExponentDigitsValue != null && minExponentDigitsValue.Length > 0)
            {
                minExponentDigits = Util.ParseInteger(minExponentDigitsValue);
            }

            if (decimalPlacesValue != null && decimalPlacesValue.Length > 0)
            {
                decimalPlaces = Util.ParseInteger(decimalPlacesValue);
            }

            if (minIntegerDigitsValue != null && minIntegerDigitsValue.Length > 0)
            {
                minIntegerDigits = Util.ParseInteger(minIntegerDigitsValue);
            }

            if (groupingValue != null && groupingValue.Length > 0)
            {
                grouping = Util.ParseBoolean(groupingValue);
            }

            // No children are read. The loop advances until the end tag, and stops at once for a
            // self-closing element.
            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ScientificNumber Clone()
        {
            return new ScientificNumber() { decimalPlaces = this.decimalPlaces, minDecimalPlaces = this.minDecimalPlaces, forcedExponentSign = this.forcedExponentSign, exponentInterval = this.exponentInterval, grouping = this.grouping, minExponentDigits = this.minExponentDigits, minIntegerDigits = this.minIntegerDigits };
        }

        internal override Number CloneNumber()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Example: MinExponentDigits 2, DecimalPlaces 3, MinIntegerDigits 1, Grouping true and
            // no loext values give <number:scientific-number number:min-exponent-digits="2"
            // number:decimal-places="3" number:min-integer-digits="1" number:grouping="true"/>.
            string value = "";

            if (minExponentDigits > -1)
            {
                value += " number:min-exponent-digits=\"" + minExponentDigits.ToString() + "\"";
            }

            if (decimalPlaces > -1)
            {
                value += " number:decimal-places=\"" + decimalPlaces.ToString() + "\"";
            }

            // loext values are escaped before they go inside the quotes, because they are copied
            // from the document as text.
            if(minDecimalPlaces!=null)
            {
                value += " loext:min-decimal-places=\"" + Util.EncodeEscapeCharacters(minDecimalPlaces) + "\"";  
            }

            if (forcedExponentSign != null)
            {
                value += " loext:forced-exponent-sign=\"" + Util.EncodeEscapeCharacters(forcedExponentSign) + "\"";
            }

            if (exponentInterval != null)
            {
                value += " loext:exponent-interval=\"" + Util.EncodeEscapeCharacters(exponentInterval) + "\"";
            }

            if (minIntegerDigits > -1)
            {
                value += " number:min-integer-digits=\"" + minIntegerDigits.ToString() + "\"";
            }

            // False cannot be told apart from unset, so number:grouping is only ever written as
            // true.
            if (grouping)
            {
                value += " number:grouping=\"true\"";
            }

            return "<number:scientific-number" + value + "/>";
        }

        public int MinExponentDigits
        {
            get { return minExponentDigits; }
            set { minExponentDigits = value; }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public int MinIntegerDigits
        {
            get { return minIntegerDigits; }
            set { minIntegerDigits = value; }
        }

        public bool Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }
    }
}
