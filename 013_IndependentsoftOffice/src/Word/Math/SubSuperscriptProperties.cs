/*
 * Holds the script-alignment flag and control properties of a sub-superscript math object, fills
 * them by reading from a shared reader positioned inside sSubSupPr, and writes them back as markup
 * text. Parse advances the reader until the closing or self-closing sSubSupPr tag. ToString writes
 * only non-default children, and IsEmptyXml recognizes the output that has none.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// The contents of this element specify properties that are to be associated with this script
    /// side-by-side object.
    /// </summary>
    public class SubSuperscriptProperties
    {
        /// <summary>
        /// Three states matter here: False means no alnScr element is written, True writes a bare
        /// element, and Off writes it with val off.
        /// </summary>
        private ExtendedBoolean alignScripts = ExtendedBoolean.False;
        private ControlProperties properties = new ControlProperties();

        /// <summary>
        /// Creates a new instance of the SubSuperscriptProperties class.
        /// </summary>
        public SubSuperscriptProperties()
        {
        }

        internal SubSuperscriptProperties(InternalXmlReader parser)
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            while (true)
            {
                if (parser.XmlReader.LocalName == "alnScr" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    string val = parser.XmlReader.GetAttribute("val", Namespace.M);
                    if (val != null)
                    {
                        if (Util.ParseBoolean(val))
                        {
                            alignScripts = ExtendedBoolean.True;
                        }
                        else
                        {
                            // A false val is stored as Off rather than False, so ToString writes
                            // the explicit off value back out instead of dropping the element.
                            alignScripts = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        // An alnScr element without a val attribute counts as on.
                        alignScripts = ExtendedBoolean.True;
                    }
                }
                else if ((parser.XmlReader.LocalName == "ctrlPr" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement()))
                {
                    // The shared reader is handed to ControlProperties, and this loop continues
                    // from whatever node that constructor leaves current.
                    properties = new ControlProperties(parser);
                }

                // The exit test also runs on the same pass as a match, and IsEmptyElement covers a
                // self-closing sSubSupPr, which produces no separate end element.
                if (parser.XmlReader.LocalName == "sSubSupPr" && parser.XmlReader.NamespaceURI == Namespace.M && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new instance of the SubSuperscriptProperties class as a copy of the current object
        /// </summary>
        public SubSuperscriptProperties Clone()
        {
            // The control properties are cloned rather than shared, so edits to the copy do not
            // reach the original.
            return new SubSuperscriptProperties() { alignScripts = this.alignScripts, properties = this.properties.Clone() };
        }

        /// <summary>
        /// Returns the XML presentation of the SubSuperscriptProperties object
        /// </summary>
        public override string ToString()
        {
            string xml = "<math:sSubSupPr>";

            if (alignScripts != ExtendedBoolean.False)
            {
                if (alignScripts == ExtendedBoolean.True)
                {
                    xml += @"<math:alnScr/>";
                }
                else
                {
                    // Reached only for Off or any other value besides True and False.
                    xml += @"<math:alnScr math:val=""off""/>";
                }
            }

            string propertiesXml = properties.ToString();
            // The ctrlPr markup is left out when ControlProperties reports it empty.
            if (ControlProperties.IsEmpty(propertiesXml) == false)
            {
                xml += propertiesXml;
            }

            xml += "</math:sSubSupPr>";

            return xml;
        }

        internal static bool IsEmptyXml(string xml)
        {
            // This is an exact text match against ToString output, true only when the flag is
            // False and no control properties were written.
            if (xml == "<math:sSubSupPr></math:sSubSupPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Specifies whether subscript and superscript pairs are to be vertically aligned.
        /// </summary>
        public ExtendedBoolean AlignScripts
        {
            get
            {
                return alignScripts;
            }
            set
            {
                alignScripts = value;
            }
        }

        public ControlProperties ControlProperties
        {
            get
            {
                return properties;
            }
        }
    }
}
