/*
 * Holds a fraction's type and control properties, reads them from an m:fPr element and writes them
 * back as XML. Parse sets the fields from the type and ctrlPr children until it reaches the
 * closing or empty fPr tag. ToString writes only what differs from the unset defaults, and IsBlank
 * detects the resulting empty wrapper. Clone copies the type and clones the control properties.
 */
using Independentsoft.Office.Word.Tables;
using System;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Contains the properties for a fraction.
    /// </summary>
    public class FractionProperties
    {
        /// <summary>
        /// The value None means no m:type child is written. ToString emits a type only for other
        /// values.
        /// </summary>
        private FractionType fractionType = FractionType.None;
        private ControlProperties controlProperties = new ControlProperties();

        public FractionProperties()
        {
        }

        internal FractionProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            while (!((reader.XmlReader.LocalName == "fPr" && reader.XmlReader.NamespaceURI == Namespace.M) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "type" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string typeString = reader.XmlReader.GetAttribute("val", Namespace.M);

                    // A missing or empty val leaves the type unchanged. An empty string is also
                    // skipped here, not only null.
                    if (typeString != null && typeString.Length > 0)
                    {
                        fractionType = global::WordEnumConverter.ParseFractionType(typeString);
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // Replaces the current instance. With repeated ctrlPr children, only the last
                    // one is kept.
                    controlProperties = new ControlProperties(reader);
                }

                reader.XmlReader.Read();
            }
        }

        public FractionProperties Clone()
        {
            FractionProperties clone = new FractionProperties();

            clone.controlProperties = controlProperties.Clone();
            clone.fractionType = fractionType;

            return clone;
        }

        public override string ToString()
        {
            string outerXml = "<m:fPr>";

            if (fractionType != FractionType.None)
            {
                outerXml += "<m:type m:val=\"" + global::WordEnumConverter.FractionTypeToString(fractionType) + "\"/>";
            }

            string controlPropertiesXml = controlProperties.ToString();

            if (!ControlProperties.IsEmpty(controlPropertiesXml))
            {
                outerXml += controlPropertiesXml;
            }

            outerXml += "</m:fPr>";

            return outerXml;
        }

        /// <summary>
        /// Matches only the exact ToString output of an instance whose type is None and whose
        /// control properties are empty. Any change to the tag text in ToString must be mirrored
        /// here.
        /// </summary>
        internal static bool IsBlank(string outerXml)
        {
            if (outerXml == "<m:fPr></m:fPr>")
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Gets or sets the type of the fraction. If no element exists, the default value is <c>FractionType.Bar</c>.
        /// </summary>
        public FractionType Type
        {
            get
            {
                return fractionType;
            }
            set
            {
                fractionType = value;
            }
        }
        /// <summary>
        /// Gets the control paragraph properties for the mark that ends the fraction.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                return controlProperties;
            }
        }
    }
}
