/*
 * Holds the decimal-number part of a number format: the number element's attributes and its
 * embedded-text children. A reader-based constructor fills it from the XML, and ToString writes it
 * back out as a number:number element. Unset integer and double attributes use -1, and unset
 * string attributes use null, so only values present in the input are written. Clone and
 * CloneNumber give an independent copy in which the embedded-text list is also copied element by
 * element.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
    public class DecimalNumber : Number
    {
        /// <summary>
        /// Null means the decimal-replacement attribute was absent, and ToString then leaves it
        /// out.
        /// </summary>
        private string decimalReplacement;
        /// <summary>
        /// Kept as the raw attribute string from the LibreOffice extension namespace, with no
        /// public accessor, so it is only carried through Parse, Clone and ToString, where it is
        /// written under the loext prefix.
        /// </summary>
        private string minDecimalPlaces;

        /// <summary>
        /// -1 marks "not set"; ToString writes the attribute only when the value is greater than
        /// -1.
        /// </summary>
        private double displayFactor = -1;

        /// <summary>
        /// Both of these use -1 for "not set", the same rule as displayFactor, so a parsed 0 is
        /// still written back.
        /// </summary>
        private int decimalPlaces = -1;
        private int minIntegerDigits = -1;

        /// <summary>
        /// Written only when true, so grouping="false" in the input is not written back out.
        /// </summary>
        private bool grouping;

        /// <summary>
        /// Embedded-text children in the order they appear in the XML.
        /// </summary>
        private IList<NumberEmbeddedText> embeddedTexts = new List<NumberEmbeddedText>();

        public string DecimalReplacement
        {
            get
            {
                return decimalReplacement;
            }

            set
            {
                this.decimalReplacement = value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return this.decimalPlaces;
            }

            set
            {
                this.decimalPlaces = value;
            }
        }

        public int MinIntegerDigits
        {
            get
            {
                return this.minIntegerDigits;
            }

            set
            {
                this.minIntegerDigits = value;
            }
        }

        public double DisplayFactor
        {
            get
            {
                return this.displayFactor;
            }

            set
            {
                this.displayFactor = value;
            }
        }

        public bool Grouping
        {
            get
            {
                return this.grouping;
            }

            set
            {
                this.grouping = value;
            }
        }

        public IList<NumberEmbeddedText> EmbeddedTexts
        {
            get
            {
                return embeddedTexts;
            }
        }

        public DecimalNumber()
            :base()
        {
        }

        internal DecimalNumber(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader to be on the number start element: all attributes are read before the
        /// loop, because the first Read call moves the reader off that element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String tagName = "number";
            String tagNameSpace = Namespace.XlinkDataStyleNamespace;

            decimalReplacement = reader.XmlReader.GetAttribute("decimal-replacement", Namespace.XlinkDataStyleNamespace);
            
            string attDecimalPlaces = reader.XmlReader.GetAttribute("decimal-places", Namespace.XlinkDataStyleNamespace);
            minDecimalPlaces = reader.XmlReader.GetAttribute("min-decimal-places", Namespace.XlinkLibreOfficeNamespace);

            string attMinIntegerDigits = reader.XmlReader.GetAttribute("min-integer-digits", Namespace.XlinkDataStyleNamespace);

            string attDislpayFactor = reader.XmlReader.GetAttribute("display-factor", Namespace.XlinkDataStyleNamespace);

            String attGrouping = reader.XmlReader.GetAttribute("grouping", Namespace.XlinkDataStyleNamespace);

            // A missing or empty attribute leaves the -1 sentinel in place.
            if (attDecimalPlaces != null && attDecimalPlaces.Length > 0)
            {                    
                decimalPlaces = Util.ParseInteger(attDecimalPlaces);
            }

            if ( attMinIntegerDigits != null && attMinIntegerDigits.Length > 0)
            {
                minIntegerDigits = Util.ParseInteger(attMinIntegerDigits);
            }

            if (attDislpayFactor != null && attDislpayFactor.Length > 0)
            {
                // Uses the invariant culture so that "1.5" parses to 1.5 whatever the thread
                // culture is.
                displayFactor = Double.Parse(attDislpayFactor, CultureInfo.InvariantCulture);
            }

            if (attGrouping != null && attGrouping.Length > 0)
            {
                grouping = Util.ParseBoolean(attGrouping);
            }

            // Walks forward node by node until the closing number tag; for an empty number element
            // the stop test succeeds on the first pass.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedded-text" && reader.XmlReader.NamespaceURI == Namespace.XlinkDataStyleNamespace)
                {
                    NumberEmbeddedText numberEmbeddedText = new NumberEmbeddedText(reader);
                    embeddedTexts.Add(numberEmbeddedText);                
                }


                // Only this element's own end tag, or the element itself when it is empty, stops
                // the loop.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each embedded text is cloned through its own Clone method, so later changes to the
        /// copy's list or items do not reach this instance.
        /// </summary>
        public DecimalNumber Clone()
        {
            DecimalNumber cloned = new DecimalNumber();
            cloned.decimalPlaces = this.decimalPlaces;
            cloned.minDecimalPlaces = this.minDecimalPlaces;
            cloned.decimalReplacement = this.decimalReplacement;
            cloned.displayFactor = this.displayFactor;

            foreach (NumberEmbeddedText numberEmbeddedText in embeddedTexts)
            {
                cloned.embeddedTexts.Add(numberEmbeddedText.Clone());
            }

            cloned.grouping = this.grouping;
            cloned.minIntegerDigits = this.minIntegerDigits;

            return cloned;
        }

        /// <summary>
        /// Lets code that holds only a Number get a copy of the right type.
        /// </summary>
        internal override Number CloneNumber()
        {
            return Clone();
        }

        /// <summary>
        /// Example: with decimalPlaces 2, grouping true and everything else unset, the result is
        /// &lt;number:number number:decimal-places="2"
        /// number:grouping="true"&gt;&lt;/number:number&gt;.
        /// </summary>
        public override string ToString()
        {
            String attributes = "";

            if (decimalReplacement != null)
            {
                attributes += " number:decimal-replacement=\"" + Util.EncodeEscapeCharacters(decimalReplacement) + "\"";
            }

            if (this.decimalPlaces > -1)
            {
                attributes += " number:decimal-places=\"" + this.decimalPlaces.ToString() + "\"";
            }

            if (minDecimalPlaces != null)
            {
                attributes += " loext:min-decimal-places=\"" + Util.EncodeEscapeCharacters(minDecimalPlaces) + "\"";
            }

            if (this.minIntegerDigits > -1)
            {
                attributes += " number:min-integer-digits=\"" + this.minIntegerDigits.ToString() + "\"";
            }

            if (this.displayFactor > -1)
            {
                attributes += " number:display-factor=\"" + this.displayFactor.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.grouping)
            {
                attributes += " number:grouping=\"true\"";
            }

            // A separate end tag is always written, even when there are no embedded texts.
            String outerXml = "<number:number" + attributes + ">";

            for (int i = 0; i < embeddedTexts.Count; i++)
            {
                outerXml += embeddedTexts[i].ToString();
            }

            outerXml += "</number:number>";

            return outerXml;
        }
    }
}
