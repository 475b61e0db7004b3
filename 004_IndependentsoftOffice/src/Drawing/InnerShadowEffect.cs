/*
 * Models the DrawingML innerShdw effect: a shadow color plus blur radius, direction and distance,
 * read from XML and written back to it. Parse takes the three attributes from the start tag, then
 * scans the children for a color element. ToString writes the attributes and the color back, and
 * Clone copies every part into new objects. A null Unit, a null color and a direction of -1 each
 * mean the value is absent, and that value is left out of the XML.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies an inner shadow effect.
    /// </summary>
    public class InnerShadowEffect
    {
        /// <summary>
        /// Null until a color element is parsed or a caller sets one; it is serialised as the only
        /// child of innerShdw.
        /// </summary>
        private ColorChoice colorChoice;
        private Unit blurRadius; //in english metric units;
        /// <summary>
        /// -1 marks the direction as not set. ToString writes dir only for values above -1, so 0 is
        /// written.
        /// </summary>
        private int direction = -1;
        private Unit distance;  //in english metric units;

        /// <summary>
        /// Initializes a new instance of the InnerShadowEffect class.
        /// </summary>
        public InnerShadowEffect()
        {

        }

        internal InnerShadowEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "innerShdw";
            // All three attributes are read while the reader is still on innerShdw itself, before
            // the loop moves it to the children.
            string blurRadius = reader.XmlReader.GetAttribute("blurRad");
            string direction = reader.XmlReader.GetAttribute("dir");
            string distance = reader.XmlReader.GetAttribute("dist");

            if (blurRadius != null && blurRadius.Length > 0)
            {
                // The raw attribute text goes to the Unit constructor, which decides how that text
                // is interpreted.
                this.blurRadius = new Unit(blurRadius);
            }

            if (direction != null && direction.Length > 0)
            {
                // Int32.Parse throws on text that is not an integer or does not fit in an int,
                // which stops the parse.
                this.direction = Int32.Parse(direction);
            }

            if (distance != null && distance.Length > 0)
            {
                this.distance = new Unit(distance);
            }

            // Color elements are matched as in HyperlinkColor. Each constructor reads its own
            // element, a later color replaces an earlier one, and other children are skipped by
            // Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new HslColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new PresetColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new SchemeColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbHexColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new SystemColor(reader);
                    }
                }

                // Stops on the closing innerShdw tag, or at once if the element is empty, in which
                // case colorChoice stays null.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this InnerShadowEffect object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public InnerShadowEffect Clone()
        {
            InnerShadowEffect clone = new InnerShadowEffect();

            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            // Unit.Clone gives the copy its own Unit objects, so changing one effect's radius or
            // distance does not affect the other.
            if (blurRadius != null)
            {
                clone.blurRadius = blurRadius.Clone();
            }

            clone.direction = direction;

            if (distance != null)
            {
                clone.distance = distance.Clone();
            }

            return clone;
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            string attributes = "";

            // Both lengths are converted with ToEnglishMetricUnit before writing, whatever unit a
            // caller used to build the Unit.
            if (blurRadius != null)
            {
                attributes += " blurRad=\"" + blurRadius.ToEnglishMetricUnit().ToString()  + "\"";
            }

            if (distance != null)
            {
                attributes += " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
            }

            // Attributes are written in the order blurRad, dist, dir, which differs from the order
            // Parse reads them; XML attribute order carries no meaning.
            if (direction > -1)
            {
                attributes += " dir=\"" + direction.ToString() + "\"";
            }

            // Always writes a start and end tag pair; with no color the result is an innerShdw
            // element with no content.
            string xml = "<a:innerShdw" + attributes + ">";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:innerShdw>";

            return xml;
        }


        /// <summary>
        /// Specifies the shadow color.
        /// </summary>

        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }

        /// <summary>
        /// Specifies the shadow blur radius.
        /// </summary>

        public Unit BlurRadius
        {
            get
            {
                return blurRadius;
            }
            set
            {
                blurRadius = value;
            }
        }

        /// <summary>
        /// Specifies the shadow direction.
        /// </summary>

        public int Direction
        {
            get
            {
                return direction;
            }
            // Any int is accepted, and ToString drops every negative value from the output, not
            // only -1.
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Specifies the shadow distance.
        /// </summary>

        public Unit Distance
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
