using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Handle of a shape where adjustments are displayed.
    /// </summary>    
    public class Handle
    {
        private bool invertXPosition;
        private bool invertYPosition;
        private string coordinateMapping;
        private string polarCenter;
        private string position;
        private string polarRadiusRange;
        private bool enableInversion;
        private string xPositionRange;
        private string yPositionRange;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Handle()
        {

        }
        internal Handle(AttributeParser xmlParser)
        {
            Parse(xmlParser);
        }

        /// <summary>
        /// Reads every attribute while the reader is still on the start tag, then advances until it
        /// rests on this element's end tag or on the empty element itself. The caller's next Read
        /// moves past it.
        /// </summary>
        private void Parse(AttributeParser xmlParser)
        {
            string elementName = "h";

            CoordinateMapping = xmlParser.Reader.GetAttribute("map");

            // An absent or empty attribute leaves the flag false. ToString writes only true
            // values, so a missing flag and a false flag produce the same markup.
            string invertXPositionString = xmlParser.Reader.GetAttribute("invx");
            if (invertXPositionString != null && invertXPositionString.Length > 0)
            {
                this.invertXPosition = XmlHelper.ToBoolean(invertXPositionString);
            }

            string invertYPositionString = xmlParser.Reader.GetAttribute("invy");
            if (invertYPositionString != null && invertYPositionString.Length > 0)
            {
                this.invertYPosition = XmlHelper.ToBoolean(invertYPositionString);
            }

            Position = xmlParser.Reader.GetAttribute("position");
            PolarCenter = xmlParser.Reader.GetAttribute("polar");
            PolarRadiusRange = xmlParser.Reader.GetAttribute("radiusrange");

            string enableInversionString = xmlParser.Reader.GetAttribute("switch");
            if (enableInversionString != null && enableInversionString.Length > 0)
            {
                this.enableInversion = XmlHelper.ToBoolean(enableInversionString);
            }

            XPositionRange = xmlParser.Reader.GetAttribute("xrange");
            YPositionRange = xmlParser.Reader.GetAttribute("yrange");

            while (true)
            {
                // Only an "h" element in the VML namespace ends the loop. Any nested elements are
                // read past and discarded.
                if (xmlParser.Reader.LocalName == elementName && xmlParser.Reader.NamespaceURI == Namespace.Vml)
                {
                    if (xmlParser.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    // A self-closing element has no end tag. Without this break the loop would
                    // keep reading into the sibling handles.
                    if (xmlParser.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                xmlParser.Reader.Read();
            }
        }

        /// <summary>
        /// Clones this object.
        /// </summary>        
        public Handle Clone()
        {
            // Strings are immutable, so copying the references gives a fully independent copy.
            Handle newHandle = new Handle();
            newHandle.coordinateMapping = coordinateMapping;
            newHandle.enableInversion = enableInversion;
            newHandle.invertXPosition = invertXPosition;
            newHandle.invertYPosition = invertYPosition;
            newHandle.polarCenter = polarCenter;
            newHandle.polarRadiusRange = polarRadiusRange;
            newHandle.position = position;
            newHandle.xPositionRange = xPositionRange;
            newHandle.yPositionRange = yPositionRange;

            return newHandle;
        }

        /// <summary>
        /// Returns the markup of the current element.
        /// </summary>
        public override string ToString()
        {
            // Attributes are written in a fixed order that differs from the parse order. A null
            // value is left out, but an empty string is still written, e.g. position="".
            string attributes = "";

            if (position != null)
            {
                attributes += " position=\"" + Util.EncodeEscapeCharacters(position) + "\"";
            }

            if (polarCenter != null)
            {
                attributes += " polar=\"" + Util.EncodeEscapeCharacters(polarCenter) + "\"";
            }

            if (coordinateMapping != null)
            {
                attributes += " map=\"" + Util.EncodeEscapeCharacters(coordinateMapping) + "\"";
            }

            // Only true flags are written, so setting a flag back to false removes the attribute
            // from the output.
            if (invertXPosition)
            {
                attributes += " invx=\"true\"";
            }

            if (invertYPosition)
            {
                attributes += " invy=\"true\"";
            }

            if (enableInversion)
            {
                attributes += " switch=\"true\"";
            }

            if (xPositionRange != null)
            {
                attributes += " xrange=\"" + Util.EncodeEscapeCharacters(xPositionRange) + "\"";
            }

            if (yPositionRange != null)
            {
                attributes += " yrange=\"" + Util.EncodeEscapeCharacters(yPositionRange) + "\"";
            }

            if (polarRadiusRange != null)
            {
                attributes += " radiusrange=\"" + Util.EncodeEscapeCharacters(polarRadiusRange) + "\"";
            }

            // Always written self-closing, because a handle carries no child content.
            return "<v:h" + attributes + "/>";
        }

        /// <summary>
        /// Specifies whether the x axis of the adjustable point is inverted.
        /// </summary>   
        public bool InvertXPosition
        {
            get { return invertXPosition; }
            set { invertXPosition = value; }
        }

        /// <summary>
        /// Specifies whether the y axis of the adjustable point is inverted.
        /// </summary>   
        public bool InvertYPosition
        {
            get { return invertYPosition; }
            set { invertYPosition = value; }
        }

        /// <summary>
        /// Gets or sets coordinate mapping, one pair of values for each axis on the shape.
        /// </summary>   
        public string CoordinateMapping
        {
            get { return coordinateMapping; }
            set { coordinateMapping = value; }
        }

        /// <summary>
        /// Gets or sets the center that all polar range calculations are based from. 
        /// </summary>
        public string PolarCenter
        {
            get { return polarCenter; }
            set { polarCenter = value; }
        }

        /// <summary>
        /// Gets or sets the position of the handle. 
        /// </summary>
        public string Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Gets or sets r-axis range for polar position adjusts.
        /// </summary>   
        public string PolarRadiusRange
        {
            get { return polarRadiusRange; }
            set { polarRadiusRange = value; }
        }

        /// <summary>
        /// Specifies whether inversion is enabled for positions outside the specified shape range.
        /// </summary>   
        public bool EnableInversion
        {
            get { return enableInversion; }
            set { enableInversion = value; }
        }

        /// <summary>
        /// Gets or sets the valid range for the x-axis position of the handle.
        /// </summary>   
        public string XPositionRange
        {
            get { return xPositionRange; }
            set { xPositionRange = value; }
        }

        /// <summary>
        /// Gets or sets the valid range for the y-axis position of the handle.
        /// </summary>   
        public string YPositionRange
        {
            get { return yPositionRange; }
            set { yPositionRange = value; }
        }

    }
}
