/*
 * Models a draw:gradient definition: its name, style, centre, colours, intensities, angle and
 * border. Parse reads the attributes on the start tag, then keeps each child element word for word
 * as an outer-XML string. ToString writes the attributes back and emits those strings inside the
 * element, so unknown content survives a round trip. The angle is stored both as a parsed integer
 * and as its original text; the text wins on output, and setting Angle discards it. Unset values
 * are -1 for percentages and border, int.MinValue for angle, and null for strings. Clone copies
 * every field and builds a new list holding the same strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class Gradient
    {
        private string name;
        private string displayName;
        private GradientStyle style;
        /// <summary>
        /// Stored as whole percentages from ParseIntegerPercent and written back with a "%" suffix,
        /// so a value of 50 is written as "50%".
        /// </summary>
        private int centerX = -1;
        private int centerY = -1;
        private string startColor;
        private string endColor;
        private int startIntensity = -1;
        private int endIntensity = -1;
        /// <summary>
        /// int.MinValue, rather than -1, marks an unset angle, so any value above it, including 0
        /// and negative values, is written.
        /// </summary>
        private int angle = int.MinValue;
        /// <summary>
        /// Holds the angle text exactly as read. ToString prefers it to the parsed integer, so the
        /// attribute is written back unchanged.
        /// </summary>
        private string angleString;
        private int border = -1;

        /// <summary>
        /// Holds the raw outer XML of each child element, in document order.
        /// </summary>
        private List<string> childElements = new List<string>();

        public Gradient()
        {
        }

        internal Gradient(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "gradient";
            string nameSpace = Namespace.Drawing;

            // Name and display name are stored as read; unlike the other attributes, an empty
            // string is kept and later written.
            this.name = reader.XmlReader.GetAttribute("name", Namespace.Drawing);
            displayName = reader.XmlReader.GetAttribute("display-name", Namespace.Drawing);

            string styleValue = reader.XmlReader.GetAttribute("style", Namespace.Drawing);
            string cxValue = reader.XmlReader.GetAttribute("cx", Namespace.Drawing);
            string cyValue = reader.XmlReader.GetAttribute("cy", Namespace.Drawing);
            string startColorValue = reader.XmlReader.GetAttribute("start-color", Namespace.Drawing);
            string endColorValue = reader.XmlReader.GetAttribute("end-color", Namespace.Drawing);
            string startIntensityValue = reader.XmlReader.GetAttribute("start-intensity", Namespace.Drawing);
            string endIntensityValue = reader.XmlReader.GetAttribute("end-intensity", Namespace.Drawing);
            string angleValue = reader.XmlReader.GetAttribute("angle", Namespace.Drawing);
            string borderValue = reader.XmlReader.GetAttribute("border", Namespace.Drawing);

            if (styleValue != null && styleValue.Length > 0)
            {
                // Only a non-empty style value is parsed; otherwise the style keeps its default
                // value.
                style = EnumUtil.ParseGradientStyle(styleValue);
            }

            if (cxValue != null && cxValue.Length > 0)
            {
                centerX = Util.ParseIntegerPercent(cxValue);
            }

            if (cyValue != null && cyValue.Length > 0)
            {
                centerY = Util.ParseIntegerPercent(cyValue);
            }

            if (startColorValue != null && startColorValue.Length > 0)
            {
                startColor = startColorValue;
            }

            if (endColorValue != null && endColorValue.Length > 0)
            {
                endColor = endColorValue;
            }

            if (startIntensityValue != null && startIntensityValue.Length > 0)
            {
                startIntensity = Util.ParseIntegerPercent(startIntensityValue);
            }

            if (endIntensityValue != null && endIntensityValue.Length > 0)
            {
                endIntensity = Util.ParseIntegerPercent(endIntensityValue);
            }

            if (angleValue != null && angleValue.Length > 0)
            {
                angle = Util.ParseInteger(angleValue);
                angleString = angleValue;
            }

            if (borderValue != null && borderValue.Length > 0)
            {
                border = Util.ParseIntegerPercent(borderValue);
            }

            // There are three cases on each pass. The gradient's end, or a self-closing gradient,
            // stops the loop. Any other start element is captured whole. Every other node,
            // including the gradient's own start tag, is simply read past.
            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName != name || reader.XmlReader.NamespaceURI != nameSpace))
                {
                    // ReadOuterXml consumes the whole child subtree and leaves the reader on the
                    // node after it, so no Read follows in this case.
                    childElements.Add(reader.XmlReader.ReadOuterXml());
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// The list is new, so adding children to the copy does not change the original; the
        /// strings themselves are shared.
        /// </summary>
        public Gradient Clone()
        {
            Gradient copy = new Gradient();

            copy.name = name;
            copy.displayName = displayName;
            copy.style = style;
            copy.centerX = centerX;
            copy.centerY = centerY;
            copy.startColor = startColor;
            copy.endColor = endColor;
            copy.startIntensity = startIntensity;
            copy.endIntensity = endIntensity;
            copy.angle = angle;
            copy.angleString = angleString;
            copy.border = border;

            foreach (string element in childElements)
            {
                copy.childElements.Add(element);
            }

            return copy;
        }

        public override string ToString()
        {
            string value = "";

            if (name != null)
            {
                value += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (displayName != null)
            {
                value += " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            // A style of None or NotSet falls back to Linear, so draw:style is always written. A
            // new Gradient with only Name set still gets Linear's style text.
            GradientStyle styleTemp = style != GradientStyle.None && style != GradientStyle.NotSet ? style : GradientStyle.Linear;

            value += " draw:style=\"" + EnumUtil.ParseGradientStyle(styleTemp) + "\"";


            if (centerX > -1)
            {
                value += " draw:cx=\"" + centerX.ToString() + "%\"";
            }

            if (centerY > -1)
            {
                value += " draw:cy=\"" + centerY.ToString() + "%\"";
            }

            if (startColor != null)
            {
                value += " draw:start-color=\"" + Util.EncodeEscapeCharacters(startColor) + "\"";
            }

            if (endColor != null)
            {
                value += " draw:end-color=\"" + Util.EncodeEscapeCharacters(endColor) + "\"";
            }

            if (startIntensity > -1)
            {
                value += " draw:start-intensity=\"" + startIntensity.ToString() + "%\"";
            }

            if (endIntensity > -1)
            {
                value += " draw:end-intensity=\"" + endIntensity.ToString() + "%\"";
            }

            // The stored text takes priority over the integer, so a parsed angle is written
            // exactly as it appeared. Setting Angle clears the text, which makes the integer
            // branch apply.
            if (angleString != null)
            {
                value += " draw:angle=\"" + Util.EncodeEscapeCharacters(angleString) + "\"";
            }
            else if (angle > Int32.MinValue)
            {
                value += " draw:angle=\"" + angle.ToString() + "\"";
            }

            if (border > -1)
            {
                value += " draw:border=\"" + border.ToString() + "%\"";
            }

            string xml;

            // If there are captured children, the element gets separate open and close tags around
            // them; otherwise it is written self-closing.
            if (childElements.Count > 0)
            {
                xml = "<draw:gradient" + value + ">";
                for (int i = 0; i < childElements.Count; i++)
                {
                    xml += childElements[i];
                }
                xml += "</draw:gradient>";
            }
            else
            {
                xml = "<draw:gradient" + value + "/>";
            }

            return xml;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public GradientStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public int CenterX
        {
            get { return centerX; }
            set { centerX = value; }
        }

        public int CenterY
        {
            get { return centerY; }
            set { centerY = value; }
        }

        public string StartColor
        {
            get { return startColor; }
            set { startColor = value; }
        }

        public string EndColor
        {
            get { return endColor; }
            set { endColor = value; }
        }

        public int StartIntensity
        {
            get { return startIntensity; }
            set { startIntensity = value; }
        }

        public int EndIntensity
        {
            get { return endIntensity; }
            set { endIntensity = value; }
        }

        public int Angle
        {
            get { return angle; }
            // Clearing angleString makes ToString write the new integer instead of the text from
            // parsing.
            set
            {
                angle = value;
                angleString = null;
            }
        }

        public int Border
        {
            get { return border; }
            set { border = value; }
        }
    }
}
