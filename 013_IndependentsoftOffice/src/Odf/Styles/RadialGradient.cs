/*
 * Holds an ODF radial gradient: name, display name, centre, focal point, radius, units, transform,
 * spread method and an ordered list of SvgStop colour stops. The internal constructor fills the
 * fields from an XmlReaderWrapper. It reads the current element's attributes first, then walks
 * forward to collect stop children. ToString writes the same data back as a draw:radial-gradient
 * element with the stops nested in list order. Clone builds a copy with its own Size objects and
 * stop list. Values that are not set stay null or SpreadMethod.None and are left out of the
 * output.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class RadialGradient
    {
        private string name;
        private string displayName;
        private Size centerX;
        private Size centerY;
        private Size focalX;
        private Size focalY;
        private Size radius;
        /// <summary>
        /// Created once and exposed only through the Stops getter, so callers change stops on this
        /// live list; ToString emits them in list order.
        /// </summary>
        private IList<SvgStop> stops = new List<SvgStop>();
        private string gradientUnits;
        private string gradientTransform;
        /// <summary>
        /// None means not set. ToString omits svg:spreadMethod in that case, and Parse keeps None
        /// when the attribute is missing or empty.
        /// </summary>
        private SpreadMethod spreadMethod = SpreadMethod.None;

        public RadialGradient()
        {
        }

        /// <summary>
        /// Parse takes attributes from the reader's current node before moving on, so the reader
        /// must sit on the gradient's start element.
        /// </summary>
        internal RadialGradient(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            displayName = reader.Reader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            gradientUnits = reader.Reader.GetAttribute("gradientUnits", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            gradientTransform = reader.Reader.GetAttribute("gradientTransform", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            string cx = reader.Reader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string cy = reader.Reader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string fx = reader.Reader.GetAttribute("fx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string fy = reader.Reader.GetAttribute("fy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string r = reader.Reader.GetAttribute("r", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string spreadMethodValue = reader.Reader.GetAttribute("spreadMethod", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");


            // Empty strings for the geometry and spread attributes are treated like absent ones
            // and leave the field unset. Name, display name, units and transform are stored as
            // read, so an empty value survives and is written back as an empty attribute.
            if (cx != null && cx.Length > 0)
            {
                this.centerX = new Size(cx);
            }

            if (cy != null && cy.Length > 0)
            {
                this.centerY = new Size(cy);
            }

            if (fx != null && fx.Length > 0)
            {
                this.focalX = new Size(fx);
            }

            if (fy != null && fy.Length > 0)
            {
                this.focalY = new Size(fy);
            }

            if (r != null && r.Length > 0)
            {
                this.radius = new Size(r);
            }

            if (spreadMethodValue != null && spreadMethodValue.Length > 0)
            {
                this.spreadMethod = Enums.ParseSpreadMethod(spreadMethodValue);
            }

            // Walks node by node from the gradient element. Each start element named stop in the
            // svg-compatible namespace is handed to SvgStop, which reads it from the shared
            // reader. Any other child is passed over.
            while (true)
            {
                if (reader.Reader.IsStartElement())
                {
                    if (reader.Reader.LocalName == "stop")
                    {
                        if (reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                        {
                            SvgStop stop = new SvgStop(reader);
                            stops.Add(stop);
                        }
                    }
                }

                // Returns once the reader is on a radial-gradient node in the svg-compatible
                // namespace that is either an end tag or self-closing. For a self-closing element
                // of that name, this ends the method on the first pass without reading further.
                if (reader.Reader.LocalName == "radial-gradient" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                // Each pass that did not return moves forward exactly one node.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Strings and the enum are assigned directly. Each non-null Size and each stop goes
        /// through its own Clone into the copy's fresh list, so adding or removing stops on one
        /// object does not change the other.
        /// </summary>
        public RadialGradient Clone()
        {
            RadialGradient RadialGradient = new RadialGradient();

            RadialGradient.name = name;

            if (displayName != null)
            {
                RadialGradient.displayName = displayName;
            }

            if (centerX != null)
            {
                RadialGradient.centerX = centerX.Clone();
            }

            if (centerY != null)
            {
                RadialGradient.centerY = centerY.Clone();
            }

            if (focalX != null)
            {
                RadialGradient.focalX = focalX.Clone();
            }

            if (focalY != null)
            {
                RadialGradient.focalY = focalY.Clone();
            }

            if (radius != null)
            {
                RadialGradient.radius = radius.Clone();
            }

            RadialGradient.gradientUnits = gradientUnits;
            RadialGradient.gradientTransform = gradientTransform;
            RadialGradient.spreadMethod = spreadMethod;

            foreach (SvgStop stop in stops)
            {
                RadialGradient.stops.Add(stop.Clone());
            }

            return RadialGradient;
        }

        /// <summary>
        /// Attributes are appended in a fixed order, each only when set. Text values go through
        /// Encoder.Encode, and Size values use their own ToString. With only Name set, the result
        /// is the opening tag holding one draw:name attribute, followed directly by the closing
        /// tag.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (name != null)
            {
                value = value + " draw:name=\"" + Encoder.Encode(name) + "\"";
            }

            if (displayName != null)
            {
                value = value + " draw:display-name=\"" + Encoder.Encode(displayName) + "\"";
            }

            if (centerX != null)
            {
                value = value + " svg:cx=\"" + centerX.ToString() + "\"";
            }

            if (centerY != null)
            {
                value = value + " svg:cy=\"" + centerY.ToString() + "\"";
            }

            if (focalX != null)
            {
                value = value + " svg:fx=\"" + focalX.ToString() + "\"";
            }

            if (focalY != null)
            {
                value = value + " svg:fy=\"" + focalY.ToString() + "\"";
            }

            if (radius != null)
            {
                value = value + " svg:r=\"" + radius.ToString() + "\"";
            }

            if (gradientUnits != null)
            {
                value = value + " svg:gradientUnits=\"" + Encoder.Encode(gradientUnits) + "\"";
            }

            if (gradientTransform != null)
            {
                value = value + " svg:gradientTransform=\"" + Encoder.Encode(gradientTransform) + "\"";
            }

            if (spreadMethod != SpreadMethod.None)
            {
                value = value + " svg:spreadMethod=\"" + Enums.ToString(spreadMethod) + "\"";
            }

            // Each attribute in value begins with a space, so it joins straight onto the element
            // name. With nothing set, this is just the bare opening tag.
            string valueTemp = "<draw:radial-gradient" + value + ">";

            for (int i = 0; i < stops.Count; i++)
            {
                valueTemp += stops[i].ToString();
            }

            valueTemp += "</draw:radial-gradient>";

            return valueTemp;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public Size CenterX
        {
            get
            {
                return centerX;
            }
            set
            {
                centerX = value;
            }
        }

        public Size CenterY
        {
            get
            {
                return centerY;
            }
            set
            {
                centerY = value;
            }
        }

        public Size FocalX
        {
            get
            {
                return focalX;
            }
            set
            {
                focalX = value;
            }
        }

        public Size FocalY
        {
            get
            {
                return focalY;
            }
            set
            {
                focalY = value;
            }
        }

        public Size Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        /// <summary>
        /// No setter: the list instance is fixed for the object's life, and Clone fills the copy's
        /// own list instead of sharing this one.
        /// </summary>
        public IList<SvgStop> Stops
        {
            get
            {
                return stops;
            }
        }

        public string GradientUnits
        {
            get
            {
                return gradientUnits;
            }
            set
            {
                gradientUnits = value;
            }
        }

        public string GradientTransform
        {
            get
            {
                return gradientTransform;
            }
            set
            {
                gradientTransform = value;
            }
        }

        public SpreadMethod SpreadMethod
        {
            get
            {
                return spreadMethod;
            }
            set
            {
                spreadMethod = value;
            }
        }
    }
}
