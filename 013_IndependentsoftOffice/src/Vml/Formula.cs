/*
 * Wraps the single equation string of a VML v:f element, read from its eqn attribute and written
 * back as a self-closing v:f tag; FormulaSet builds one for each f child it meets.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class Formula
    {
        private string equation;

        /// <summary>
        /// Initializes a new instance of the Formula class.
        /// </summary>
        public Formula()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Formula class.
        /// </summary>
        ///<param name="equation">Equation string</param>
        public Formula(string equation)
        {
            this.equation = equation;
        }

        /// <summary>
        /// Leaves the reader on the f element's end tag, or on the start tag itself when it is
        /// self-closing, which lets FormulaSet continue past it.
        /// </summary>
        internal Formula(VmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(VmlReader reader)
        {
            equation = reader.XmlReader.GetAttribute("eqn");

            while (true)
            {
                if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public Formula Clone()
        {
            // Strings are immutable, so sharing the reference still gives an independent copy.
            return new Formula() { equation = equation };
        }

        public override string ToString()
        {
            string buffer = "";

            // A null equation yields <v:f/>; an empty string still writes eqn with an empty value.
            if (equation != null)
            {
                buffer = buffer + " eqn=\"" + Converter.ConvertToStringValue(equation) + "\"";
            }

            return "<v:f" + buffer + "/>";
        }

        /// <summary>
        /// Gets or sets an equation string.
        /// </summary>
        public string Equation
        {
            get{return equation;}
            set{equation = value;}
        }
    }
}
