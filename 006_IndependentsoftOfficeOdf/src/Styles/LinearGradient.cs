/*
 * Holds an SVG-compatible linear gradient, reading it from an open XML reader and writing it back
 * as an svg:linearGradient element string. The internal constructor hands the reader, positioned
 * on the gradient's start tag, to Parse. Parse reads the draw and svg attributes first, then walks
 * forward adding each svg:stop child to the stop list until the matching end tag or an empty
 * element is reached. Clone builds a separate copy through each Size's and each stop's own Clone.
 * ToString writes only the fields that are set and returns an empty string when the gradient has
 * no name.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class LinearGradient
    {
        private string name;
        private string displayName;
        /// <summary>
        /// The four vector coordinates stay null when their attribute is missing or empty; Clone
        /// and ToString skip null ones.
        /// </summary>
        private Size x1;
        private Size x2;
        private Size y1;
        private Size y2;
		private string gradientUnits;
        private string gradientTransform;
        /// <summary>
        /// Not explicitly initialized, so it holds the enum's default value until Parse or the
        /// setter assigns one.
        /// </summary>
        private SpreadMethod spreadMethod;

        /// <summary>
        /// Owned list of color stops in document order; the Stops property returns this same list,
        /// so callers add or remove stops through it.
        /// </summary>
        private IList<SvgStop> stops = new List<SvgStop>();
        
        public LinearGradient()
        {
        }

        /// <summary>
        /// Expects the reader on the start tag of svg:linearGradient; on return the reader rests on
        /// that element's end tag or on the empty element itself.
        /// </summary>
        internal LinearGradient(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "linearGradient";
            string svgNamepaceUri = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";
            
            // Attributes are read before the loop because XmlReader.GetAttribute only sees the
            // attributes of the current node, and the first Read moves off it.
            name = reader.XmlReader.GetAttribute("name", Namespace.Drawing);
            displayName = reader.XmlReader.GetAttribute("display-name", Namespace.Drawing);
	        gradientUnits = reader.XmlReader.GetAttribute("gradientUnits", Namespace.Svg);
            gradientTransform = reader.XmlReader.GetAttribute("gradientTransform", Namespace.Svg);

	        string strX1 = reader.XmlReader.GetAttribute("x1", Namespace.Svg);
	        string strX2 = reader.XmlReader.GetAttribute("x2", Namespace.Svg);
	        string strY1 = reader.XmlReader.GetAttribute("y1", Namespace.Svg);
	        string strY2 = reader.XmlReader.GetAttribute("y2", Namespace.Svg);

            string strSpreadMethod = reader.XmlReader.GetAttribute("spreadMethod", Namespace.Svg);

            // A Size is built only from a non-empty value, so an attribute written as x1="" leaves
            // the coordinate null, just like an absent one.
            if (strX1 != null && strX1.Length > 0)
            {
                x1 = new Size(strX1);
            }

            if (strX2 != null && strX2.Length > 0)
            {
                x2 = new Size(strX2);
            }

            if (strY1 != null && strY1.Length > 0)
            {
                y1 = new Size(strY1);
            }

            if (strY2 != null && strY2.Length > 0)
            {
                y2 = new Size(strY2);
            }

            if (strSpreadMethod != null && strSpreadMethod.Length > 0)
            {
                spreadMethod = EnumUtil.ParseSpreadMethod(strSpreadMethod);
            }

            // Walks the subtree one node at a time; start tags other than svg:stop, text and
            // whitespace are passed over by the Read at the bottom.
            while (true)
            {
                if ((reader.XmlReader.IsStartElement()) && (reader.XmlReader.LocalName == "stop" && reader.XmlReader.NamespaceURI == svgNamepaceUri))
                {
                    // SvgStop is given the same reader and parses its own element from it, so the
                    // end check below sees wherever stop parsing left the reader.
                    SvgStop stop = new SvgStop(reader);
                    stops.Add(stop);
                }

                // Ends on the gradient's own end tag, or on the first pass when the gradient was
                // written as an empty element with no stops. Both tests also require the
                // svg-compatible namespace, so a same-named element in another namespace does not
                // end the loop.
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == svgNamepaceUri) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Strings and the enum are assigned directly; coordinates and stops are copied through
        /// their own Clone, so the new stop list is separate from this one.
        /// </summary>
        public LinearGradient Clone()
        {
            LinearGradient cloned = new LinearGradient();

            cloned.name = name;
            cloned.displayName = displayName;

            if (x1 != null)
            {
                cloned.x1 = x1.Clone();
            }

            if (x2 != null)
            {
                cloned.x2 = x2.Clone();
            }

            if (y1 != null)
            {
                cloned.y1 = y1.Clone();
            }

            if (y2 != null)
            {
                cloned.y2 = y2.Clone();
            }

            cloned.gradientUnits = gradientUnits;
            cloned.gradientTransform = gradientTransform;
            cloned.spreadMethod = spreadMethod;


            for (int i = 0; i < stops.Count; i++)
            {
                cloned.stops.Add(stops[i].Clone());
            }

            return cloned;
        }

        public override string ToString()
        {
            // An unnamed gradient produces no markup at all, so nothing is written for it.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string attributesPart = "";

            if (name != null)
            {
                attributesPart = attributesPart + " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (displayName != null)
            {
                attributesPart = attributesPart + " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            // Coordinates are emitted in x1, y1, x2, y2 order, which differs from the field order.
            if (x1 != null)
            {
                attributesPart = attributesPart + " svg:x1=\"" + x1.ToString() + "\"";
            }
            if (y1 != null)
            {
                attributesPart = attributesPart + " svg:y1=\"" + y1.ToString() + "\"";
            }

            if (x2 != null)
            {
                attributesPart = attributesPart + " svg:x2=\"" + x2.ToString() + "\"";
            }

            if (y2 != null)
            {
                attributesPart = attributesPart + " svg:y2=\"" + y2.ToString() + "\"";
            }

            if (gradientUnits != null)
            {
                attributesPart = attributesPart + " svg:gradientUnits=\"" + Util.EncodeEscapeCharacters(gradientUnits) + "\"";
            }

            if (gradientTransform != null)
            {
                attributesPart = attributesPart + " svg:gradientTransform=\"" + Util.EncodeEscapeCharacters(gradientTransform) + "\"";
            }

            // The attribute is written only when the value differs from SpreadMethod.Pad, so a Pad
            // value read from a file is not repeated on output.
            if (spreadMethod != SpreadMethod.Pad)
            {
                attributesPart = attributesPart + " svg:spreadMethod=\"" + EnumUtil.ParseSpreadMethod(spreadMethod) + "\"";
            }

            // The element is always written with an explicit end tag, even when the stop list is
            // empty.
            string contentPart = "<svg:linearGradient" + attributesPart + ">";

            for (int i = 0; i < stops.Count; i++)
            {
                contentPart = contentPart + stops[i].ToString();
            }

            contentPart = contentPart + "</svg:linearGradient>";

            return contentPart;

        }

        /// <summary>
        /// Gets or sets the style's name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the style's display name.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// Gets or sets the X-coordinate of the starting point of the gradient vector.
        /// </summary>
        public Size X1
        {
            get { return x1; }
            set { x1 = value; }
        }

        /// <summary>
        /// Gets or sets the X-coordinate of the ending point of the gradient vector.
        /// </summary>
        public Size X2
        {
            get { return x2; }
            set { x2 = value; }
        }

        /// <summary>
        /// Gets or sets the Y-coordinate of the starting point of the gradient vector.
        /// </summary>
        public Size Y1
        {
            get { return y1; }
            set { y1 = value; }
        }

        /// <summary>
        /// Gets or sets the Y-coordinate of the ending point of the gradient vector.
        /// </summary>
        public Size Y2
        {
            get { return y2; }
            set { y2 = value; }
        }

        /// <summary>
        /// Gets the stops.
        /// </summary>
        public IList<SvgStop> Stops
        {
            // There is no setter, so the list instance stays the same for the object's lifetime.
            get { return stops; }
        }

		/// <summary>
		/// Gets or sets the gradient units.
		/// </summary>
		public string GradientUnits
		{
			get { return gradientUnits; }
			set { gradientUnits = value; }
		}

        /// <summary>
        /// Gets or sets the gradient transform.
        /// </summary>
        public string GradientTransform
        {
            get { return gradientTransform; }
            set { gradientTransform = value; }
        }

        /// <summary>
        /// Gets or sets the spread method. Default value is SpreadMethod.Pad.
        /// </summary>
        public SpreadMethod SpreadMethod
        {
            get { return spreadMethod; }
            set { spreadMethod = value; }
        }      
    }   
}
