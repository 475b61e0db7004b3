using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents a delimiter object.
    /// </summary>
    public class Delimiter : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        private Base @base;
        /// <summary>
        /// The properties field starts out as an empty object so that the property accessors and
        /// ToString work even when no properties element was read.
        /// </summary>
        private DelimiterProperties properties = new DelimiterProperties();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Delimiter()
        {

        }

        internal Delimiter(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop ends only on the closing "d" tag or on an empty "d" element. Nested "d"
            // elements are consumed by their own Delimiter constructor, so this loop does not stop
            // on their end tags.
            while(!(reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M) || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                if(reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // Only direct math-namespace children named after the base or the delimiter
                    // properties element are kept. Any later occurrence replaces an earlier one.
                    if(reader.XmlReader.LocalName == "e")
                    {
                        @base = new Base(reader);
                    }
                    else if(reader.XmlReader.LocalName == "dPr")
                    {
                        properties = new DelimiterProperties(reader);
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a list of content elements of this delimiter. The list is always empty.
        /// </summary>
        /// <returns>Empty list of IContentElement instances.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A new empty list is returned on every call, so adding items to it has no effect on
            // this delimiter.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>Copy of the Delimiter instance.</returns>
        public Delimiter Clone()
        {
            Delimiter tmp = new Delimiter();

            if(@base != null)
            {
                // The base is optional. A missing base stays null in the copy instead of being
                // cloned.
                tmp.@base = @base.Clone();
            }

            tmp.properties = properties.Clone();

            return tmp;
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Converts this instance to its equivalent string representation.
        /// </summary>
        /// <returns>String representation of this instance.</returns>
        public override string ToString()
        {
            string tmp = "";
            tmp += "<m:d>";

            string properties = this.properties.ToString();

            // The properties are written before the base and only when their markup is not empty.
            // A delimiter without a base is written as <m:d></m:d> or with properties only.
            if(!DelimiterProperties.IsEmpty(properties))
            {
                tmp += properties;
            }

            if(@base != null)
            {
                tmp += @base.ToString();
            }

            tmp += "</m:d>";

            return tmp;
        }

        /// <summary>
        /// Represents the beginning character to be rendered for a delimiter.
        /// </summary>
        public char BeginningCharacter
        {
            get
            {
                return properties.BeginningCharacter;
            }
            set
            {
                properties.BeginningCharacter = value;
            }
        }

        /// <summary>
        /// Represents the separator character to be rendered for a delimiter.
        /// </summary>
        public char SeparatorCharacter
        {
            get
            {
                return properties.SeparatorCharacter;
            }
            set
            {
                properties.SeparatorCharacter = value;
            }
        }

        /// <summary>
        /// Represents the ending character to be rendered for a delimiter.
        /// </summary>
        public char EndingCharacter
        {
            get
            {
                return properties.EndingCharacter;
            }
            set
            {
                properties.EndingCharacter = value;
            }
        }

        /// <summary>
        /// Represents the shape of this delimiter.
        /// </summary>
        public DelimiterShape Shape
        {
            get
            {
                return properties.Shape;
            }
            set
            {
                properties.Shape = value;
            }
        }

        /// <summary>
        /// Represents whether the size of this delimiter shall be determined by the height of its contents.
        /// </summary>
        public ExtendedBoolean Grow
        {
            get
            {
                return properties.Grow;
            }
            set
            {
                properties.Grow = value;
            }
        }

        /// <summary>
        /// Represents the control properties of this delimiter.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                // This has no setter. Changes are made by modifying the returned object, which
                // belongs to the current properties instance.
                return properties.ControlProperties;
            }
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }
    }
}
