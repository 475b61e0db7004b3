/*
 * Reads and writes one x14 sparkline, made of a source formula from an xm:f child and a target
 * reference from an xm:sqref child. Parse takes the reader on the sparkline start tag and stops on
 * its end tag. ToString always writes f before sqref and omits either one when it is null.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14Sparkline
    {
        /// <summary>
        /// Formula text from xm:f; null when absent.
        /// </summary>
        private string formula;
        /// <summary>
        /// Reference text from xm:sqref; null when absent.
        /// </summary>
        private string reference;
        
        public X14Sparkline()
        {

        }

		internal X14Sparkline(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // A self-closing sparkline leaves both fields null.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // If a child repeats, the later one overwrites the earlier value.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    formula = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sqref" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/excel/2006/main")
                {
                    reference = reader.ReadString();
                }

                // Only the sparkline end tag in the 2009/9 main namespace stops the loop.
                if (reader.XmlReader.LocalName == "sparkline" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" &&
                    reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public X14Sparkline Clone()
        {
            X14Sparkline clone = new X14Sparkline();
            clone.formula = formula;
            clone.reference = reference;

            return clone;
        }

        /// <summary>
        /// With formula "B1" and reference "A1", the output is
        /// &lt;x14:sparkline&gt;&lt;xm:f&gt;B1&lt;/xm:f&gt;&lt;xm:sqref&gt;A1&lt;/xm:sqref&gt;&lt;/x14:sparkline&gt;.
        /// The x14 and xm prefixes are not declared here.
        /// </summary>
        public override string ToString()
        {
            string value = "<x14:sparkline>";

            if (formula != null)
            {
                value += "<xm:f>" + Util.EncodeEscapeCharacters(formula) + "</xm:f>";
            }

            if (reference != null)
            {
                value += "<xm:sqref>" + Util.EncodeEscapeCharacters(reference) + "</xm:sqref>";
            }

            value += "</x14:sparkline>";

            return value;
        }

        /// <summary>
        /// Gets or sets the sparkline formula.
        /// </summary>
        public string Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference for the sparkline.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }
    }
}
