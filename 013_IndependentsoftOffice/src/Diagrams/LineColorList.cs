/*
 * Reads and writes the line color list of a diagram style. Load reads the list from an XML reader,
 * Clone copies it, and ToString writes it back as dgm:linClrLst markup. Load takes the optional
 * hueDir and meth attributes. It then adds each DrawingML color child, in document order, to the
 * inherited colors list. All three methods share the fields colors, hueDirection and
 * colorApplicationMethod, which come from ColorList.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
    /// Represents a list of line colors.
	/// </summary>
    public class LineColorList : ColorList
	{
        /// <summary>
        /// Initializes a new instance of the LineColorList class.
        /// </summary>
        public LineColorList()
        {
        }

        /// <summary>
        /// The reader must be positioned on the linClrLst start element, because Load reads the
        /// attributes from the current node before it moves on.
        /// </summary>
        internal LineColorList(AttributeReader reader)
        {
            Load(reader);
        }

        private void Load(AttributeReader reader)
        {
            string elementName = "linClrLst";
            // The attributes are read here because after the first Read call the reader is no
            // longer on the list element.
            string hue = reader.XmlReader.GetAttribute("hueDir");
            string meth = reader.XmlReader.GetAttribute("meth");

            // If an attribute is missing or empty, the field keeps the value it already had.
            if (hue != null && hue.Length > 0)
            {
                hueDirection = EnumConverter.ParseHueDirection(hue);
            }

            if (meth != null && meth.Length > 0)
            {
                colorApplicationMethod = EnumConverter.ParseColorApplicationMethod(meth);
            }

            // Each pass looks at the current node, then moves to the next one. The loop stops on
            // the linClrLst end tag in the diagram namespace. It also stops on the first pass when
            // the list element is self-closing, so an empty list leaves colors unchanged.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    // Only start tags create a color, so a closing color tag with the same name
                    // adds nothing.
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.HslColor hslColor = new Independentsoft.Office.Drawing.HslColor(reader);
                        colors.Add(hslColor);
                    }
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.PresetColor presetColor = new Independentsoft.Office.Drawing.PresetColor(reader);
                        colors.Add(presetColor);
                    }
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.SchemeColor schemeColor = new Independentsoft.Office.Drawing.SchemeColor(reader);
                        colors.Add(schemeColor);
                    }
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.RgbColor rgbColor = new Independentsoft.Office.Drawing.RgbColor(reader);
                        colors.Add(rgbColor);
                    }
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    // The scrgbClr and srgbClr names differ by one letter, so they map to
                    // different color types.
                    if (reader.XmlReader.IsStartElement())
                    {
                        // An srgbClr element is loaded as RgbHexColor, and scrgbClr as RgbColor.
                        Independentsoft.Office.Drawing.RgbHexColor rgbHexColor = new Independentsoft.Office.Drawing.RgbHexColor(reader);
                        colors.Add(rgbHexColor);
                    }
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.SystemColor systemColor = new Independentsoft.Office.Drawing.SystemColor(reader);
                        colors.Add(systemColor);
                    }
                }

                // The end check runs after the color branches and before Read. Because of this,
                // the loop stops without reading past the list's closing tag.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the LineColorList
        /// </summary>
        /// <returns>A copy of the LineColorList</returns>
        public LineColorList Clone()
        {
            LineColorList copy = new LineColorList();

            // Each color is cloned rather than shared, so editing a color in the copy does not
            // change the original list.
            foreach (ColorChoice color in colors)
            {
                copy.colors.Add(color.Clone());
            }

            copy.hueDirection = hueDirection;
            copy.colorApplicationMethod = colorApplicationMethod;

            return copy;
        }

        /// <summary>
        /// Returns the XML representation of the LineColorList element.
        /// </summary>
        /// <returns>XML representation of the LineColorList element</returns>
        public override string ToString()
        {
            string attributes = "";

            // An attribute is written only when it differs from Close or None. For example, with
            // Close and None the output opens as a bare <dgm:linClrLst> tag.
            if (hueDirection != HueDirection.Close)
            {
                attributes = attributes + " hueDir=\"" + EnumConverter.ParseHueDirection(hueDirection) + "\"";
            }

            if (colorApplicationMethod != ColorApplicationMethod.None)
            {
                attributes = attributes + " meth=\"" + EnumConverter.ParseColorApplicationMethod(colorApplicationMethod) + "\"";
            }

            string stringValue = " <dgm:linClrLst" + attributes + ">";

            // Colors are written in list order, each through its own ToString. An empty list gives
            // only the opening and closing tags.
            for (int i = 0; i < colors.Count; i++)
            {
                stringValue += colors[i].ToString();
            }

            stringValue += " </dgm:linClrLst>";

            return stringValue;
        }
	}
}
