/*
 * Models a number:fraction element inside a number style, as a subclass of Number. Integer fields
 * use -1 to mean "not set". The two LibreOffice extension attributes are kept as raw strings, with
 * null meaning absent, and have no public properties, so they are only carried through a parse,
 * clone and write. Parse reads the attributes on the start tag and then skips to the element end.
 * ToString writes back only the attributes that are set. CloneNumber lets code that holds a Number
 * get a typed copy through Clone.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class Fraction : Number
    {
        /// <summary>
        /// ToString writes these only when they are greater than -1. Setting any negative value
        /// through a property therefore drops the attribute, while 0 is still written.
        /// </summary>
        private int minNumeratorDigits = -1;
        private int minDenominatorDigits = -1;
        private int denominatorValue = -1;
        private int minIntegerDigits = -1;
        /// <summary>
        /// False by default and written only when true, so an explicit grouping="false" is read but
        /// not written back.
        /// </summary>
        private bool grouping;
        /// <summary>
        /// Stored as unparsed text from the LibreOffice namespace.
        /// </summary>
        private string maxNumeratorDigits;
        private string maxDenominatorValue;

        public Fraction()
        {
        }

        internal Fraction(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "fraction";
            string nameSpace = Namespace.Number;

            string minNumeratorDigitsValue = reader.XmlReader.GetAttribute("min-numerator-digits", Namespace.Number);
            string minDenominatorDigitsValue = reader.XmlReader.GetAttribute("min-denominator-digits", Namespace.Number);
            string denominatorValueValue = reader.XmlReader.GetAttribute("denominator-value", Namespace.Number);
            string minIntegerDigitsValue = reader.XmlReader.GetAttribute("min-integer-digits", Namespace.Number);
            string groupingValue = reader.XmlReader.GetAttribute("grouping", Namespace.Number);
            // GetAttribute returns null when the attribute is missing, so absent stays absent.
            // Unlike the integer attributes, an empty value is kept as "" and ToString writes it
            // back as an empty attribute.
            maxNumeratorDigits = reader.XmlReader.GetAttribute("max-numerator-digits", Namespace.LibreLO);
            maxDenominatorValue = reader.XmlReader.GetAttribute("max-denominator-value", Namespace.LibreLO);


            if (minNumeratorDigitsValue != null && minNumeratorDigitsValue.Length > 0)
            {
                minNumeratorDigits = Util.ParseInteger(minNumeratorDigitsValue);
            }

            if (minDenominatorDigitsValue != null && minDenominatorDigitsValue.Length > 0)
            {
                minDenominatorDigits = Util.ParseInteger(minDenominatorDigitsValue);
            }

            if (denominatorValueValue != null && denominatorValueValue.Length > 0)
            {
                denominatorValue = Util.ParseInteger(denominatorValueValue);
            }

            if (minIntegerDigitsValue != null && minIntegerDigitsValue.Length > 0)
            {
                minIntegerDigits = Util.ParseInteger(minIntegerDigitsValue);
            }

            if (groupingValue != null && groupingValue.Length > 0)
            {
                grouping = Util.ParseBoolean(groupingValue);
            }

            // Any content of the element is skipped. The loop stops on the end tag, or on the
            // start tag if the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Fraction Clone()
        {
            Fraction copy = new Fraction();
            copy.denominatorValue = denominatorValue;
            copy.grouping = grouping;
            copy.minDenominatorDigits = minDenominatorDigits;
            copy.minIntegerDigits = minIntegerDigits;
            copy.minNumeratorDigits = minNumeratorDigits;
            copy.maxNumeratorDigits = maxNumeratorDigits;
            copy.maxDenominatorValue = maxDenominatorValue;

            return copy;
        }

        /// <summary>
        /// Overrides the Number hook by returning a Fraction clone, so callers working with the
        /// base type get a full copy.
        /// </summary>
        internal override Number CloneNumber()
        {
            return Clone();
        }

        /// <summary>
        /// Example: with MinIntegerDigits 0 and DenominatorValue 16 and nothing else set, both pass
        /// the "&gt; -1" test and the result is "&lt;number:fraction number:denominator-value="16"
        /// number:min-integer-digits="0"/&gt;".
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (minNumeratorDigits > -1)
            {
                value += " number:min-numerator-digits=\"" + minNumeratorDigits.ToString() + "\"";
            }

            if (maxNumeratorDigits != null)
            {
                value += " loext:max-numerator-digits=\"" + Util.EncodeEscapeCharacters(maxNumeratorDigits) + "\"";
            }

            if (maxDenominatorValue != null)
            {
                value += " loext:max-denominator-value=\"" + Util.EncodeEscapeCharacters(maxDenominatorValue) + "\"";
            }

            if (minDenominatorDigits > -1)
            {
                value += " number:min-denominator-digits=\"" + minDenominatorDigits.ToString() + "\"";
            }

            if (denominatorValue > -1)
            {
                value += " number:denominator-value=\"" + denominatorValue.ToString() + "\"";
            }

            if (minIntegerDigits > -1)
            {
                value += " number:min-integer-digits=\"" + minIntegerDigits.ToString() + "\"";
            }

            if (grouping)
            {
                value += " number:grouping=\"true\"";
            }

            return "<number:fraction" + value + "/>";
        }

        public int MinNumeratorDigits
        {
            get { return minNumeratorDigits; }
            set { minNumeratorDigits = value; }
        }

        public int MinDenominatorDigits
        {
            get { return minDenominatorDigits; }
            set { minDenominatorDigits = value; }
        }

        public int DenominatorValue
        {
            get { return denominatorValue; }
            set { denominatorValue = value; }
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
