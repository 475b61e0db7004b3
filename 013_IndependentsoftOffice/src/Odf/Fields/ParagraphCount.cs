/*
 * Holds a text:paragraph-count field as a number format and its shown text, read from an XML
 * reader and written back as a markup string. Read takes the attribute and the inner text and then
 * moves the reader to the element's closing node. ToString builds the element from the two private
 * fields, and Clone copies them for the base Field type, which reaches the copy via Clone_.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class ParagraphCount : Field
    {
        /// <summary>
        /// Null leaves the scoffice:num-format attribute out of ToString's output.
        /// </summary>
        private string numberFormat;
        private string val;
       

        public ParagraphCount()
        {
           
        }

        internal ParagraphCount(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private  void Read(XmlReaderWrapper reader)
        {
            const string numberFormatLocalName = "paragraph-count";

            NumberFormat = reader.Reader.GetAttribute("scoffice:num-format", OdfName.SCOFFICE_NAMESPACE);
            Value = reader.ReadInnerXmlAsString();

            // Advances the reader node by node until it sits on a text-namespace paragraph-count
            // end tag or empty element, leaving it there.
            while (true)
            {
                if (reader.Reader.LocalName == numberFormatLocalName && reader.Reader.NamespaceURI == OdfName.TEXT_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }


        /// <summary>
        /// Returns a freshly allocated empty list each time, because a paragraph count holds no
        /// child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// The clone gets the same format and text strings but is a separate object.
        /// </summary>
        public ParagraphCount Clone()
        {
            ParagraphCount clone = new ParagraphCount();
            clone.numberFormat = numberFormat;
            clone.val = val;

            return clone;
        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string output = "";

            if (numberFormat != null)
            {
                output += " scoffice:num-format=\"" + Util.ToEscapeString(numberFormat) + "\"";
            }


            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            // The closing tag is always appended, so a field with neither member set gives
            // <text:paragraph-count></text:paragraph-count>.
            outputValue += "</text:paragraph-count>";

            return "<text:paragraph-count" + output + ">" + outputValue;
        }


        public string NumberFormat
        {
            get
            {
                return numberFormat;
            }
            set
            {
                numberFormat = value;
            }
        }


        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
