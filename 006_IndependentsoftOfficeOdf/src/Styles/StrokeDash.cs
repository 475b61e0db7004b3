/*
 * Holds one draw:stroke-dash definition (name, display name, dash style and the dots1,
 * dots1-length, dots2, dots2-length and distance sizes) and moves it between ODF XML and objects.
 * The internal reader constructor fills the fields from the attributes of the element the reader
 * is on. Clone copies them into a new instance. ToString rebuilds a self-closing element that
 * carries only the attributes that are set. A null Size or a zero style means the attribute is
 * absent: parsing leaves it that way when the attribute is missing or empty, and writing skips it.
 */
using Independentsoft.Office.Odf.Enums;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a stroke dash.
    /// </summary>
    public class StrokeDash
    {
        /// <summary>
        /// Null here and in the Size fields below means the attribute is not set. Parse leaves them
        /// null for missing or empty attributes, and ToString omits them.
        /// </summary>
        private string name;
        private string displayName;
        private DashStyle style;
        private Size dots1;
        private Size dots1Length;
        private Size dots2;
        private Size dots2Length;
        private Size distance;

        /// <summary>
        /// Initializes a new instance of the StrokeDash class.
        /// </summary>
        public StrokeDash()
        {
        }

        /// <summary>
        /// Used while loading a document. The reader must already be positioned on the
        /// draw:stroke-dash start element, because Parse reads the attributes from the current
        /// node.
        /// </summary>
        internal StrokeDash(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads all attributes first, while the reader is still on the start element, and only
        /// then moves the reader. After the loop the reader rests on the element's own end tag, or
        /// on the element itself if it was self-closing, so the caller continues from there.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string text = "stroke-dash";
            string uri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string style_string = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string dots1_string = reader.XmlReader.GetAttribute("dots1", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string dots1_length_string = reader.XmlReader.GetAttribute("dots1-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string dots2_string = reader.XmlReader.GetAttribute("dots2", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string dots2_length_string = reader.XmlReader.GetAttribute("dots2-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string distance_string = reader.XmlReader.GetAttribute("distance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");


            // Each optional attribute is converted only when it is present and non-empty. An empty
            // value such as draw:dots1="" therefore leaves the field at its default instead of
            // being passed to Size or EnumUtil.
            if (style_string != null && style_string.Length > 0)
            {
                style = EnumUtil.ParseDashStyle(style_string);
            }

            if (dots1_string != null && dots1_string.Length > 0)
            {
                dots1 = new Size(dots1_string);
            }

            if (dots1_length_string != null && dots1_length_string.Length > 0)
            {
                dots1Length = new Size(dots1_length_string);
            }

            if (dots2_string != null && dots2_string.Length > 0)
            {
                dots2 = new Size(dots2_string);
            }

            if (dots2_length_string != null && dots2_length_string.Length > 0)
            {
                dots2Length = new Size(dots2_length_string);
            }

            if (distance_string != null && distance_string.Length > 0)
            {
                distance = new Size(distance_string);
            }

            // Skips any child content without interpreting it. It stops when the current node is
            // the draw:stroke-dash end tag, or the same element written as self-closing. In the
            // self-closing case no Read is done at all.
            while (true)
            {
                if ((reader.XmlReader.LocalName == text && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public StrokeDash Clone()
        {
            // The new instance is built with the public constructor, so it starts with every field
            // unset. Only the values present on this instance are carried over.
            StrokeDash clone = new StrokeDash();

            clone.name = name;
            clone.displayName = displayName;
            clone.style = style;

            if (dots1 != null)
            {
                clone.dots1 = dots1.Clone();
            }

            if (dots1Length != null)
            {
                clone.dots1Length = dots1Length.Clone();
            }

            if (dots2 != null)
            {
                clone.dots2 = dots2.Clone();
            }

            if (dots2Length != null)
            {
                clone.dots2Length = dots2Length.Clone();
            }

            if (distance != null)
            {
                clone.distance = distance;
            }

            return clone;
        }

        /// <summary>
        /// Converts this object to XML string.
        /// </summary>
        /// <returns>XML representation of this object.</returns>
        public override string ToString()
        {
            // Without a name no element is produced, not even an empty tag. An unnamed or
            // blank-named dash therefore disappears from the output.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            string s = "";

            s += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";

            if (displayName != null)
            {
                s += " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            // Zero is the enum's default and stands for "not set". A dash whose style was never
            // parsed or assigned writes no draw:style attribute.
            if (style != 0)
            {
                s += " draw:style=\"" + EnumUtil.ParseDashStyle(style) + "\"";
            }

            if (dots1 != null)
            {
                s += " draw:dots1=\"" + dots1.ToString() + "\"";
            }

            if (dots1Length != null)
            {
                s += " draw:dots1-length=\"" + dots1Length.ToString() + "\"";
            }

            if (dots2 != null)
            {
                s += " draw:dots2=\"" + dots2.ToString() + "\"";
            }

            if (dots2Length != null)
            {
                s += " draw:dots2-length=\"" + dots2Length.ToString() + "\"";
            }

            if (distance != null)
            {
                s += " draw:distance=\"" + distance.ToString() + "\"";
            }

            // The name and display name are escaped, while Size values are inserted through their
            // own ToString. For example, a dash with only Name "Fine" and Dots1 set yields
            // <draw:stroke-dash draw:name="Fine" draw:dots1="…"/>.
            return "<draw:stroke-dash" + s + "/>";
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the dash style.
        /// </summary>
        public DashStyle Style
        {
            get
            {
                return style;
            }

            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets the first dots size.
        /// </summary>
        public Size Dots1
        {
            get
            {
                return dots1;
            }

            set
            {
                dots1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the first dots length.
        /// </summary>
        public Size Dots1Length
        {
            get
            {
                return dots1Length;
            }

            set
            {
                dots1Length = value;
            }
        }

        /// <summary>
        /// Gets or sets the second dots size.
        /// </summary>
        public Size Dots2
        {
            get
            {
                return dots2;
            }

            set
            {
                dots2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the second dots length.
        /// </summary>
        public Size Dots2Length
        {
            get
            {
                return dots2Length;
            }

            set
            {
                dots2Length = value;
            }
        }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        public Size Distance
        {
            get
            {
                return distance;
            }

            set
            {
                distance = value;
            }
        }
    }
}
