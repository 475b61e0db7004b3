/*
 * Represents a DrawingML preset shadow, the a:prstShdw element. It holds a preset shadow value, a
 * distance, a direction, and one color choice kept in the colorChoice field inherited from Color.
 * Parse reads the three attributes from the start element, then takes the color from whichever
 * recognised color child appears; if there are several, the last one wins. ToString writes only
 * the attributes that are set, in the order prst, dist, dir, followed by the color.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class PresetShadow : Color
    {
        /// <summary>
        /// Null means there is no dist attribute. On output the distance is converted with
        /// ToEnglishMetricUnit before it is written.
        /// </summary>
        private Unit distance;
        /// <summary>
        /// -1 marks an unset direction. Any value of 0 or more is written, so 0 produces dir="0",
        /// while a negative value set through the property is left out.
        /// </summary>
        private int direction = -1;
        private PresetShadowValue val = PresetShadowValue.None;

        #region Constructors

        public PresetShadow()
        {
        }

        /// <summary>
        /// Expects the reader on the prstShdw start element, because all three attributes are read
        /// from the current node before any Read.
        /// </summary>
        internal PresetShadow(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #endregion

        #region Methods

        private void Parse(InternalXmlReader reader)
        {
            string name = "prstShdw";

            string directionString = reader.XmlReader.GetAttribute("dir");
            string distanceString = reader.XmlReader.GetAttribute("dist");
            string valString = reader.XmlReader.GetAttribute("prst");

            if (directionString != null && directionString.Length > 0)
            {
                // Int32.Parse throws on text that is not a whole number or lies outside the Int32
                // range, and the throw aborts the whole parse.
                direction = Int32.Parse(directionString);
            }

            if (distanceString != null && distanceString.Length > 0)
            {
                distance = new Unit(distanceString);
            }

            if (valString != null && valString.Length > 0)
            {
                val = DrawingEnumUtil.ParsePresetShadowValue(valString);
            }

            while (true)
            {
                // Each color element replaces colorChoice, so when several appear only the last
                // one is kept.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // Only prstShdw in the main namespace stops the loop, either as an end tag or as
                // an empty element. Other nodes are skipped by Read.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The color is copied through CloneColorChoice so its concrete type is kept. A null color
        /// or distance stays null in the copy.
        /// </summary>
        public PresetShadow Clone()
        {
            PresetShadow presetShadow = new PresetShadow();

            if (colorChoice != null)
            {
                presetShadow.colorChoice = colorChoice.CloneColorChoice();
            }

            presetShadow.direction = direction;

            if (distance != null)
            {
                presetShadow.distance = distance.Clone();
            }

            presetShadow.val = val;

            return presetShadow;
        }

        public override string ToString()
        {
            string valString = "";

            if (val != PresetShadowValue.None)
            {
                valString = valString + " prst=\"" + DrawingEnumUtil.ParsePresetShadowValue(val) + "\"";
            }

            if (distance != null)
            {
                valString = valString + " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (direction > -1)
            {
                valString = valString + " dir=\"" + direction.ToString() + "\"";
            }

            string xml = "<a:prstShdw" + valString + ">";

            // With no color set, the element is written with its attributes and nothing between
            // the tags.
            if (colorChoice != null)
            {
                xml = xml + colorChoice.ToString();
            }

            xml = xml + "</a:prstShdw>";

            return xml;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter accepts any int and checks no range. Only values above -1 reach the output.
        /// </summary>
        public int Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public Unit Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        public PresetShadowValue Value
        {
            get { return val; }
            set { val = value; }
        }

        #endregion
    }
}
