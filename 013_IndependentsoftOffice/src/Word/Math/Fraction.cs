/*
 * Models an Office Math fraction as an optional numerator, an optional denominator and a
 * FractionProperties object, and converts between that model and the m:f element. The parse
 * constructor consumes the shared reader through the closing f and hands each num, den and fPr
 * child to its own parser. ToString writes the properties, the numerator and the denominator in
 * that fixed order. It leaves out any part that is null, and it drops the properties when
 * FractionProperties.IsBlank recognizes their XML as empty.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Specifies fraction.
    /// </summary>
    public class Fraction : IMathMathElement
    {
        private Numerator numerator;
        private Denominator denominator;
        /// <summary>
        /// Initialized here and only replaced by a parsed or cloned instance, so Type and
        /// ControlProperties can delegate without a null check.
        /// </summary>
        private FractionProperties properties = new FractionProperties();

        public Fraction()
        {
        }

        /// <summary>
        /// Stores the given objects by reference, so later changes to them show up in this
        /// fraction; either may be null, and ToString then omits that part.
        /// </summary>
        public Fraction(Numerator numerator, Denominator denominator)
        {
            this.numerator = numerator;
            this.denominator = denominator;
        }
 
        internal Fraction(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Children may arrive in any order; if one appears twice, the later one replaces the
            // earlier.
            while (!((reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "den" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    denominator = new Denominator(reader);
                }
                else if (reader.XmlReader.LocalName == "num" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    numerator = new Numerator(reader);
                }
                else if (reader.XmlReader.LocalName == "fPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    properties = new FractionProperties(reader);
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on every call, so adding to it has no effect on the fraction.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public Fraction Clone()
        {
            // The clone starts with default properties that are then replaced by a copy of this
            // instance's; parts that are null here stay null.
            Fraction clone = new Fraction();

            if (numerator != null)
            {
                clone.numerator = numerator.Clone();
            }

            if (denominator != null)
            {
                clone.denominator = denominator.Clone();
            }

            clone.properties = properties.Clone();

            return clone;
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outerXml = "<m:f>";

            // When IsBlank returns true for the properties XML, the output is just <m:f>, the
            // numerator XML, the denominator XML and </m:f>.
            if (!FractionProperties.IsBlank(properties.ToString()))
            {
                outerXml += properties.ToString();
            }

            if (numerator != null)
            {
                outerXml += numerator.ToString();
            }

            if (denominator != null)
            {
                outerXml += denominator.ToString();
            }

            outerXml += "</m:f>";

            return outerXml;
        }
        /// <summary>
        /// Gets or sets the numerator content.
        /// </summary>
        public Numerator Numerator
        {
            get
            {
                return numerator;
            }
            set
            {
                numerator = value;
            }
        }
        /// <summary>
        /// Gets or sets the denominator content.
        /// </summary>
        public Denominator Denominator
        {
            get
            {
                return denominator;
            }
            set
            {
                denominator = value;
            }
        }
        /// <summary>
        /// Gets or sets the type of the fraction. If no element exists, the default value is <c>FractionType.Bar</c>.
        /// </summary>
        public FractionType Type
        {
            get
            {
                return properties.Type;
            }
            set
            {
                properties.Type = value;
            }
        }
        /// <summary>
        /// Gets the control paragraph properties for the mark that ends the fraction.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                return properties.ControlProperties;
            }
        }
    }
}
