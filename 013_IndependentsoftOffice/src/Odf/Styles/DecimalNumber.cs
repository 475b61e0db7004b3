/*
 * Models a number:number element of an ODF number style: its decimal, integer-digit,
 * display-factor and grouping attributes plus any number:embedded-text children. The internal
 * constructor reads the attributes from the current element of a StyleReader, then walks the XML
 * until that element ends, collecting embedded texts. Numeric fields use -1 to mean "not set", and
 * ToString writes only attributes that are set, so an unset value is never written back. Clone
 * copies the fields and clones each embedded text into a new list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DecimalNumber : Number
    {
        private string                  decimalReplacement;
        /// <summary>
        /// -1 means the attribute was absent; ToString skips any value of -1 or below.
        /// </summary>
        private int                     decimalPlaces       = -1;
        private int                     minIntegerDigits    = -1;
        /// <summary>
        /// Any negative display factor, not just -1, is left out of the output.
        /// </summary>
        private double                  displayFactor       = -1;
        /// <summary>
        /// Only true is ever written; false and absent both produce no attribute.
        /// </summary>
        private bool                    grouping;        
        private IList<NumberEmbeddedText> embeddedTexts = new List<NumberEmbeddedText>();

        public DecimalNumber()
        {
        }

        /// <summary>
        /// Attributes are read with GetAttribute, so the reader must be on the number:number start
        /// element, or every field keeps its default.
        /// </summary>
        internal DecimalNumber(StyleReader reader)
        {
            Read(reader);
        }

        private void Read(StyleReader reader)
        {            
            decimalReplacement          = reader.XmlReader.GetAttribute("decimal-replacement", OdfNamespaces.NUMBER);
            string     decimalPlacesString  = reader.XmlReader.GetAttribute("decimal-places", OdfNamespaces.NUMBER);
            string     minIntegerDigitsStrinig  = reader.XmlReader.GetAttribute("min-integer-digits", OdfNamespaces.NUMBER);
            string     displayFactorString  = reader.XmlReader.GetAttribute("display-factor", OdfNamespaces.NUMBER);
            string     groupingString  = reader.XmlReader.GetAttribute("grouping", OdfNamespaces.NUMBER);

            // A missing or empty attribute leaves the -1 default in place.
            if (decimalPlacesString != null && decimalPlacesString.Length > 0)
            {
                decimalPlaces = StyleUtil.ParseInt(decimalPlacesString);
            }

            if (minIntegerDigitsStrinig != null && minIntegerDigitsStrinig.Length > 0)
            {
                minIntegerDigits = StyleUtil.ParseInt(minIntegerDigitsStrinig);
            }

            if (displayFactorString != null && displayFactorString.Length > 0)
            {
                // Invariant culture makes "0.5" parse the same on every locale; text that is not a
                // number makes double.Parse throw.
                displayFactor = double.Parse(displayFactorString, CultureInfo.InvariantCulture);
            }            

            if (groupingString != null && groupingString.Length > 0)
            {
                grouping = StyleUtil.ParseBool(groupingString);
            }

            // Moves forward one node at a time until the closing number:number tag, picking up
            // embedded-text children on the way.
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == OdfNamespaces.NUMBER))
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedded-text" && reader.XmlReader.NamespaceURI == OdfNamespaces.NUMBER)
                {
                    NumberEmbeddedText embeddedText = new NumberEmbeddedText(reader);
                    embeddedTexts.Add(embeddedText);
                }

                if (reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == OdfNamespaces.NUMBER && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                
                // A self-closing <number:number .../> has no end tag, so without this break the
                // loop would read on into the following elements.
                if (reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == OdfNamespaces.NUMBER && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        /// <summary>
        /// The new object gets its own list, so adding or removing items on the copy leaves this
        /// instance's list unchanged.
        /// </summary>
        public DecimalNumber Clone()
        {
            DecimalNumber decimalNumber = new DecimalNumber();
            decimalNumber.decimalReplacement = decimalReplacement;
            decimalNumber.decimalPlaces      = decimalPlaces;
            decimalNumber.minIntegerDigits   = minIntegerDigits;            
            decimalNumber.displayFactor      = displayFactor;
            decimalNumber.grouping           = grouping;

            foreach(NumberEmbeddedText item in embeddedTexts)
            {
                decimalNumber.embeddedTexts.Add(item.Clone());
            }
            return decimalNumber;
        }

        /// <summary>
        /// Lets code holding the base Number type copy an element without knowing its concrete
        /// subtype.
        /// </summary>
        internal override Number CloneNumber()
        {
            return Clone();
        }

        /// <summary>
        /// Example: decimalPlaces 2, grouping true and no embedded texts gives &lt;number:number
        /// number:decimal-places="2" number:grouping="true"&gt;&lt;/number:number&gt;; an explicit
        /// end tag is always written.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (decimalReplacement != null)
            {
                // The replacement text goes inside a quoted attribute, so it is escaped first.
                xml += " " + "number:decimal-replacement" + "=" + "\"" +  StyleUtil.EncodeEscapeCharacters(decimalReplacement) + "\"";
            }

            if (decimalPlaces > -1 )
            {
                xml += " " + "number:decimal-places" + "=" + "\"" + decimalPlaces.ToString() + "\"";
            }

            if (minIntegerDigits > -1 )
            {
                xml += " " + "number:min-integer-digits" + "=" + "\"" + minIntegerDigits.ToString() + "\"";
            }

            if (displayFactor > -1)
            {
                // Invariant culture writes a factor of 0.5 as "0.5", never "0,5".
                xml += " " + "number:display-factor" + "=" + "\"" + displayFactor.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (grouping)
            {
                xml += " " + "number:grouping" + "=" + "\"" + "true" + "\"";
            }

            xml = "<number:number" + xml + ">";

            for(int i = 0; i < embeddedTexts.Count; i++)
            {
                xml += embeddedTexts[i].ToString();
            }

            xml = xml + "</number:number>";

            return xml;
        }

        public string DecimalReplacement
        {
            get { return decimalReplacement; }
            set { decimalReplacement = value; }
        }

        /// <summary>
        /// Setting -1 removes the attribute from the output.
        /// </summary>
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

        public double DisplayFactor
        {
            get { return displayFactor; }
            set { displayFactor = value; }
        }

        public bool Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }

        /// <summary>
        /// There is no setter, so the list is never null; callers change it in place.
        /// </summary>
        public IList<NumberEmbeddedText> EmbeddedTexts
        {
            get { return embeddedTexts; }
        }
    }
}
