/*
 * Holds the settings of a math delimiter's dPr element: opening, separator and closing characters,
 * a grow flag, a shape and nested control properties. The reader constructor walks the dPr markup
 * once and fills the fields. The properties let callers change those fields. ToString writes them
 * back as dPr markup and leaves out every field still at its default. IsEmpty compares markup
 * against that default output, so an enclosing writer can drop a dPr that carries nothing.
 */
using System;

namespace Independentsoft.Office.Word.Math
{
    public class DelimiterProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == new DelimiterProperties().ToString();
        }

        /// <summary>
        /// A value of zero ('\0') means no character is set, and ToString writes the matching
        /// element only for non-zero values.
        /// </summary>
        private char beginningCharacter;
        private char endingCharacter;
        private char separatorCharacter;
        /// <summary>
        /// False here means the grow element was absent. Parsing sets True or Off instead, and
        /// ToString writes those two differently.
        /// </summary>
        private ExtendedBoolean grow = ExtendedBoolean.False;
        private DelimiterShape shape = DelimiterShape.None;
        private ControlProperties controlProperties = new ControlProperties();

        public DelimiterProperties()
        {

        }

        internal DelimiterProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each pass inspects the current node and then reads one node further. Child elements
            // may come in any order, and a later duplicate overwrites an earlier value.
            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.LocalName == "begChr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.M);

                        if (val != null && val.Length > 0)
                        {
                            // Convert.ToChar needs a string of exactly one character, so a value
                            // such as "ab" throws FormatException. An empty or missing value
                            // leaves the field unchanged.
                            beginningCharacter = Convert.ToChar(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "endChr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.M);

                        if (val != null && val.Length > 0)
                        {
                            endingCharacter = Convert.ToChar(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "sepChr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.M);

                        if (val != null && val.Length > 0)
                        {
                            separatorCharacter = Convert.ToChar(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "shp" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.M);

                        if (val != null && val.Length > 0)
                        {
                            shape = global::WordEnumConverter.ParseDelimiterShape(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "grow" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // A grow element without a val attribute counts as on. With one,
                        // Util.ParseBoolean picks True or Off, so a parsed grow element never
                        // leaves the field at False.
                        string val = reader.XmlReader.GetAttribute("val", Namespace.M);

                        if (val != null)
                        {
                            if (Util.ParseBoolean(val))
                            {
                                grow = ExtendedBoolean.True;
                            }
                            else
                            {
                                grow = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            grow = ExtendedBoolean.True;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        controlProperties = new ControlProperties(reader);
                    }
                }

                // This check runs on the same node after the child handling above. An empty
                // <m:dPr/> therefore ends the loop before any Read, and the reader is left on the
                // closing or empty dPr node.
                if (reader.XmlReader.LocalName == "dPr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public DelimiterProperties Clone()
        {
            DelimiterProperties clone = new DelimiterProperties();
            clone.beginningCharacter = beginningCharacter;
            // controlProperties is the only field copied through its own Clone instead of being
            // assigned directly; the char fields are copied by value.
            clone.controlProperties = controlProperties.Clone();
            clone.endingCharacter = endingCharacter;
            clone.grow = grow;
            clone.separatorCharacter = separatorCharacter;
            clone.shape = shape;

            return clone;
        }

        /// <summary>
        /// This builds the dPr element. A zero character, a False grow and a None shape are each
        /// left out, so an instance with no settings gives an empty dPr element. Characters are
        /// escaped for the attribute value.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // A comparison with zero is the unset test. SecurityElement.Escape turns characters
            // such as '<' or '"' into &lt; or &quot;, so the attribute value stays well formed.
            if (beginningCharacter > 0)
            {
                xml += "<m:begChr m:val=\"" + System.Security.SecurityElement.Escape(beginningCharacter.ToString()) + "\"/>";
            }

            if (separatorCharacter > 0)
            {
                xml += "<m:sepChr m:val=\"" + System.Security.SecurityElement.Escape(separatorCharacter.ToString()) + "\"/>";
            }

            if (endingCharacter > 0)
            {
                xml += "<m:endChr m:val=\"" + System.Security.SecurityElement.Escape(endingCharacter.ToString()) + "\"/>";
            }

            // A grow parsed from <m:grow/> is True and is written back as <m:grow/>. One parsed as
            // false is written back as <m:grow m:val="off"/>, whatever the original val text was.
            if (grow != ExtendedBoolean.False)
            {
                if (grow == ExtendedBoolean.True)
                {
                    xml += "<m:grow/>";
                }
                else
                {
                    xml += "<m:grow m:val=\"off\"/>";
                }
            }

            if (shape != DelimiterShape.None)
            {
                xml += "<m:shp m:val=\"" + global::WordEnumConverter.DelimiterShapeToString(shape) + "\"/>";
            }

            string controlPropertiesXml = controlProperties.ToString();

            // Control properties are appended only when ControlProperties.IsEmpty rejects their
            // markup, so nothing is added for markup it counts as empty.
            if (!ControlProperties.IsEmpty(controlPropertiesXml))
            {
                xml += controlPropertiesXml;
            }

            xml = "<m:dPr>" + xml + "</m:dPr>";

            return xml;
        }

        /// <summary>
        /// Only the exact lowercase text "on" gives true, so "On", "true" or "1" all give false.
        /// </summary>
        internal static bool IsTrue(string val)
        {
            if (val == "on")
            {
                return true;
            }

            return false;
        }

        public char BeginningCharacter { get { return beginningCharacter; } set { beginningCharacter = value; } }

        public char SeparatorCharacter { get { return separatorCharacter; } set { separatorCharacter = value; } }

        public char EndingCharacter { get { return endingCharacter; } set { endingCharacter = value; } }

        public DelimiterShape Shape { get { return shape; } set { shape = value; } }

        public ExtendedBoolean Grow { get { return grow; } set { grow = value; } }

        /// <summary>
        /// There is no setter, so callers change control properties through the returned object
        /// itself.
        /// </summary>
        public ControlProperties ControlProperties { get { return controlProperties; } }
    }
}
