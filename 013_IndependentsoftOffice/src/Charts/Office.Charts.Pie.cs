using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents chart picture options.
    /// </summary>
    public class PictureOptions
    {
        private bool applyToEnd;
        private bool applyToFront;
        private bool applyToSides;
        private PictureFormat format = PictureFormat.None;
        /// <summary>
        /// Minus one marks the stack unit as unset, so ToString leaves out the pictureStackUnit
        /// element until a value of zero or more is assigned.
        /// </summary>
        private double pictureStackUnit = -1;

        /// <summary>
        /// Creates a new PictureOptions instance.
        /// </summary>
        public PictureOptions()
        {
        }

        internal PictureOptions(Xml.Parser parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Reads child elements until the closing pictureOptions tag, or stops at once if the
        /// element is self-closing. The reader is left on that tag, not past it.
        /// </summary>
        private void Parse(Xml.Parser parser)
        {
            while (true)
            {
                if (parser.Reader.LocalName == "applyToEnd" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string bitValue = parser.Reader.GetAttribute("val");

                        // A missing or empty val attribute keeps the current field value, so a
                        // bare element does not reset a default.
                        if (bitValue != null && bitValue.Length > 0)
                        {
                            applyToEnd = Util.ToBool(bitValue);
                        }
                    }
                }
                else if (parser.Reader.LocalName == "applyToFront" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string bitValue = parser.Reader.GetAttribute("val");

                        if (bitValue != null && bitValue.Length > 0)
                        {
                            applyToFront = Util.ToBool(bitValue);
                        }
                    }
                }
                else if (parser.Reader.LocalName == "applyToSides" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string bitValue = parser.Reader.GetAttribute("val");

                        if (bitValue != null && bitValue.Length > 0)
                        {
                            applyToSides = Util.ToBool(bitValue);
                        }
                    }
                }
                else if (parser.Reader.LocalName == "pictureFormat" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string pictureFormatValue = parser.Reader.GetAttribute("val");

                        if (pictureFormatValue != null && pictureFormatValue.Length > 0)
                        {
                            format = Util.ParsePictureFormat(pictureFormatValue);
                        }
                    }
                }
                else if (parser.Reader.LocalName == "pictureStackUnit" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string pictureStackUnitValue = parser.Reader.GetAttribute("val");

                        if (pictureStackUnitValue != null && pictureStackUnitValue.Length > 0)
                        {
                            // The invariant culture makes "1.5" parse the same on every machine.
                            // Input that is not a number throws FormatException and ends the
                            // parse.
                            pictureStackUnit = double.Parse(pictureStackUnitValue, CultureInfo.InvariantCulture);
                        }
                    }
                }

                // This check runs after the branches above, so an empty pictureOptions element
                // ends the loop before Read moves into the next sibling.
                if (parser.Reader.LocalName == "pictureOptions" && parser.Reader.NamespaceURI == Namespace.Chart && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                // Each pass moves ahead one node. If the closing tag never comes, the loop has no
                // other exit.
                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public PictureOptions Clone()
        {
            // Every field is a value type or an enum, so copying the fields gives a full
            // independent copy.
            return new PictureOptions()
            {
                applyToEnd = this.applyToEnd,
                applyToFront = this.applyToFront,
                applyToSides = this.applyToSides,
                format = this.format,
                pictureStackUnit = this.pictureStackUnit
            };
        }

        /// <summary>
        /// Gets the string representation of this object.
        /// </summary>
        /// <returns>The string representation of this object.</returns>
        public override string ToString()
        {
            // The element order here is applyToFront, applyToSides, applyToEnd, pictureFormat,
            // pictureStackUnit. Keep it if elements are added, because chart readers may expect
            // that sequence.
            string retVal = "<c:pictureOptions>";

            // False flags are left out rather than written as val="0", so after a parse and write,
            // a source that held val="0" comes back without that element.
            if (applyToFront)
            {
                retVal += "<c:applyToFront val=\"1\"/>";
            }

            if (applyToSides)
            {
                retVal += "<c:applyToSides val=\"1\"/>";
            }

            if (applyToEnd)
            {
                retVal += "<c:applyToEnd val=\"1\"/>";
            }

            if (format != PictureFormat.None)
            {
                retVal += "<c:pictureFormat val=\"" + Util.ToString(format) + "\"/>";
            }

            // Zero is still written. Any negative value, including -0.5, counts as unset and is
            // dropped.
            if (pictureStackUnit > -1)
            {
                // The invariant culture keeps the decimal point a dot, so 2.5 is written as "2.5"
                // and not "2,5".
                retVal += "<c:pictureStackUnit val=\"" + pictureStackUnit.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }
           
            retVal += "</c:pictureOptions>";

            return retVal;
        }

        /// <summary>
        /// Gets or sets a value that indicates this chart applies picture to end of structures.
        /// </summary>
        public bool ApplyToEnd
        {
            get
            {
                return applyToEnd;
            }
            set
            {
                applyToEnd = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates this chart applies picture to front of structures.
        /// </summary>
        public bool ApplyToFront
        {
            get
            {
                return applyToFront;
            }
            set
            {
                applyToFront = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates this chart applies picture to sides of structures.
        /// </summary>
        public bool ApplyToSides
        {
            get
            {
                return applyToSides;
            }
            set
            {
                applyToSides = value;
            }
        }

        /// <summary>
        ///  Gets or sets a value that represents picture format of the chart.
        /// </summary>
        public PictureFormat Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that represents the chart's picture stack unit.
        /// </summary>
        public double PictureStackUnit
        {
            get
            {
                return pictureStackUnit;
            }
            set
            {
                pictureStackUnit = value;
            }
        }
    }
}
