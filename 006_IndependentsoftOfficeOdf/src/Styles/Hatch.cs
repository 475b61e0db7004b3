/*
 * Models a draw:hatch fill definition. The reader constructor takes name, display name, style,
 * color, distance and rotation from the element's attributes, then skips to the element's end.
 * ToString writes a self-closing draw:hatch, filling in a default style, and returns an empty
 * string for an unnamed hatch. Clone copies the fields and clones the distance.
 */
using System;
using System.Xml;


namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Specifies a hatch for drawing.
	/// </summary>
    public class Hatch
    {
        private String name;
        private String displayName;
        private HatchStyle style;
        private String color;
        private Size distance;
        /// <summary>
        /// int.MinValue marks the angle as unset. ToString writes draw:rotation only for other
        /// values, so setting Angle to int.MinValue removes the attribute.
        /// </summary>
        private int angle = int.MinValue;

        public Hatch()
        {
        }

        internal Hatch(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "hatch";
            string endNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // Attributes are read from the current node, so the reader must be on the draw:hatch
            // start element. Name and display name are kept as read and are null when absent.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            string attValue = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string attValue2 = reader.XmlReader.GetAttribute("color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string attValue3 = reader.XmlReader.GetAttribute("distance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string attValue4 = reader.XmlReader.GetAttribute("rotation", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");


            // An absent or empty attribute leaves its field unchanged: style keeps the enum
            // default, color and distance stay null, and angle keeps its sentinel.
            if (attValue != null && attValue.Length > 0)
            {
                this.style = EnumUtil.ParseHatchStyle(attValue);
            }

            if (attValue2 != null && attValue2.Length > 0)
            {
                this.color = attValue2;
            }

            if (attValue3 != null && attValue3.Length > 0)
            {
                this.distance = new Size(attValue3);
            }

            if (attValue4 != null && attValue4.Length > 0)
            {
                this.angle = Util.ParseInteger(attValue4);
            }

            // Child content is not kept. The loop only advances to the hatch's end tag, or stops
            // at once when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == endNamespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();

            }

        }

        /// <summary>
        /// Makes a copy of the current object.
        /// </summary>
        /// <returns>
        /// A copy of the current object.
        /// </returns>
        public Hatch Clone()
        {
            Hatch clone = new Hatch();

            clone.name = this.name;
            clone.displayName = this.displayName;

            clone.style = this.style;
            clone.color = this.color;

            // Distance is cloned only when set, so an unset distance stays null in the copy.
            if (this.distance != null)
            {
                clone.distance = this.distance.Clone();
            }

            clone.angle = this.angle;

            return clone;
        }

        /// <summary>
        /// Converts the value of the current object to its equivalent string representation.
        /// </summary>
        /// <returns>
        /// A string representation of the current object.
        /// </returns>
        public override String ToString()
        {
            // Without a name no XML is produced, so an unnamed hatch is dropped from the output
            // entirely.
            if (name == null || name.Length == 0)
            {
                return "";
            }

            String xml = "";

            xml += " draw:name=\"" + Util.EncodeEscapeCharacters(this.name) + "\"";

            if (displayName != null)
            {
                xml += " draw:display-name=\"" + Util.EncodeEscapeCharacters(this.displayName) + "\"";
            }


            // None and NotSet both fall back to Single, so draw:style is always written. For
            // example, Style = NotSet serializes as the Single value.
            HatchStyle aStyle = HatchStyle.Single;

            if (style != HatchStyle.None && style != HatchStyle.NotSet)
            {
                aStyle = style;
            }

            xml += " draw:style=\"" + EnumUtil.ParseHatchStyle(aStyle) + "\"";

            // Color is stored as read and escaped only on output.
            if (color != null)
            {
                xml += " draw:color=\"" + Util.EncodeEscapeCharacters(this.color) + "\"";
            }

            if (distance != null)
            {
                xml += " draw:distance=\"" + distance.ToString() + "\"";
            }

            if (angle > int.MinValue)
            {
                xml += " draw:rotation=\"" + angle.ToString() + "\"";
            }

            // Written as an empty element, which matches Parse discarding any children.
            return "<draw:hatch" + xml + "/>";
        }

        /// <summary>
        /// Specifies the name of a hatch.
        /// </summary>
        public String Name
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
        /// Specifies the display name of a hatch.
        /// </summary>
        public String DisplayName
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
        /// Specifies the style of a hatch.
        /// </summary>
        public HatchStyle Style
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
        /// Specifies the colour of a hatch is defined using the "color" attribute. 
        /// </summary>
        public String Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Represents the distance between lines in the hatch.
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

        /// <summary>
        /// Specifies the angle of the hatch lines, in hundredths of a degree.
        /// </summary>
        public int Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }
    }
}
