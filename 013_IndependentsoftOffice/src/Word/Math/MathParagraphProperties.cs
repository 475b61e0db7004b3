/*
 * Represents the m:oMathParaPr block of a math paragraph, whose only setting here is
 * justification. Parsing reads the val attribute of an m:jc child through WordEnumConverter, and
 * ToString writes it back through the same converter. Justification.None marks the value as unset.
 * It is the starting value, it remains when a jc has a missing or empty val, and it causes
 * ToString to leave out the jc element.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class MathParagraphProperties
    {
        private Justification justification = Justification.None;

        public MathParagraphProperties()
        {
        }

        internal MathParagraphProperties(InternalXmlReader tokenStream)
        {
            Parse(tokenStream);
        }

        private void Parse(InternalXmlReader tokenStream)
        {
            while (true)
            {
                if (tokenStream.XmlReader.LocalName == "jc" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    // The attribute is looked up in the math namespace, so a val attribute outside
                    // that namespace is not found and justification stays unchanged.
                    string valueString = tokenStream.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (valueString != null && valueString.Length > 0)
                    {
                        justification = global::WordEnumConverter.ParseJustification(valueString);
                    }
                }

                if (tokenStream.XmlReader.LocalName == "oMathParaPr" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (tokenStream.XmlReader.IsEmptyElement)
                {
                    break;
                }

                tokenStream.XmlReader.Read();
            }
        }

        public MathParagraphProperties Clone()
        {
            MathParagraphProperties properties = new MathParagraphProperties();
            properties.justification = justification;
            return properties;
        }

        public override string ToString()
        {
            string outputXML = "<m:oMathParaPr>";

            // With None the result is exactly <m:oMathParaPr></m:oMathParaPr>. Any other value
            // adds a single self-closing m:jc with the converted string in m:val.
            if (Justification != Justification.None)
            {
                outputXML += "<m:jc m:val=\"" + global::WordEnumConverter.JustificationToString(justification) + "\"/>";
            }

            outputXML += "</m:oMathParaPr>";

            return outputXML;
        }

        internal static bool IsDefault(string s)
        {
            // An exact comparison against the self-closing form alone.
            if (s == "<m:oMathParaPr />")
            {
                return true;
            }

            return false;
        }

        public Justification Justification
        {
            get { return justification; }
            set { justification = value; }
        }
    }
}
