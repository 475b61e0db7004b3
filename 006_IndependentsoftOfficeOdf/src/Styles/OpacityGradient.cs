/*
 * Reads, copies and writes an ODF draw:opacity element, which describes an opacity gradient by
 * style, centre, angle, border and start and end percentages. The numeric fields use sentinels for
 * "not set": -1 for the percentages and int.MinValue for the angle. ToString leaves out any
 * attribute still holding its sentinel. Parse reads only the attributes and then moves the reader
 * to the end of the element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class OpacityGradient
    {
        private string name;
        private string displayName;
        private GradientStyle style;
        /// <summary>
        /// -1 means not set; ToString writes only values of 0 and above, with a percent sign.
        /// </summary>
        private int centerX = -1;
        private int centerY = -1;
        /// <summary>
        /// int.MinValue means not set, so any other angle, including a negative one, is written.
        /// </summary>
        private int angle = int.MinValue;
        private int border = -1;
        private int start = -1;
        private int end = -1;

        public OpacityGradient()
        {

        }

        /// <summary>
        /// Builds the gradient from a reader positioned on a draw:opacity element.
        /// </summary>
        internal OpacityGradient(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "opacity";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            string styleValue = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string cxValue = reader.XmlReader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string cyValue = reader.XmlReader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string angleValue = reader.XmlReader.GetAttribute("angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string borderValue = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string startValue = reader.XmlReader.GetAttribute("start", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string endValue = reader.XmlReader.GetAttribute("end", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (styleValue != null && styleValue.Length > 0)
            {
                style = EnumUtil.ParseGradientStyle(styleValue);
            }
            // A missing or empty attribute keeps its sentinel, so a read-then-write does not add
            // attributes that were absent.
            if (cxValue != null && cxValue.Length > 0)
            {
                centerX = Util.ParseIntegerPercent(cxValue);
            }
            if (cyValue != null && cyValue.Length > 0)
            {
                centerY = Util.ParseIntegerPercent(cyValue);
            }
            if (angleValue != null && angleValue.Length > 0)
            {
                angle = Util.ParseInteger(angleValue);
            }
            if (borderValue != null && borderValue.Length > 0)
            {
                border = Util.ParseIntegerPercent(borderValue);
            }
            if (startValue != null && startValue.Length > 0)
            {
                start = Util.ParseIntegerPercent(startValue);
            }
            if (endValue != null && endValue.Length > 0)
            {
                end = Util.ParseIntegerPercent(endValue);
            }

            // Skips nodes until the end of the element; a self-closing element ends the loop on
            // the first pass.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is a value type or a string, so copying each field gives a copy that shares
        /// nothing mutable.
        /// </summary>
        public OpacityGradient Clone()
        {
            OpacityGradient opacitiy = new OpacityGradient();
            opacitiy.name = this.name;
            opacitiy.displayName = this.displayName;

            opacitiy.style = style;
            opacitiy.centerX = centerX;
            opacitiy.centerY = centerY;
            opacitiy.angle = angle;
            opacitiy.border = border;
            opacitiy.start = start;
            opacitiy.end = end;

            return opacitiy;
        }

        /// <summary>
        /// Always writes a self-closing element, and always includes draw:style.
        /// </summary>
        public override string ToString()
        {
            string attributeString = "";

			// Name and display name are written only when non-null.
			if (name != null)
			{
				attributeString += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (displayName != null)
			{
				attributeString += " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
			}

            // A style left at its default or set to None is written as Linear. So new
            // OpacityGradient() with Start 0 and End 100 writes the Linear style plus
            // draw:start="0%" and draw:end="100%".
            GradientStyle value = style != default(GradientStyle) && style != GradientStyle.None ? style : GradientStyle.Linear;
            attributeString += " draw:style=\"" + EnumUtil.ParseGradientStyle(value) + "\"";

            if (centerX > -1)
            {
                attributeString += " draw:cx=\"" + centerX.ToString() + "%\"";
            }
            if (centerY > -1)
            {
                attributeString += " draw:cy=\"" + centerY.ToString() + "%\"";
            }
            if (angle > int.MinValue)
            {
                attributeString += " draw:angle=\"" + angle.ToString() + "\"";
            }
            if (border > -1)
            {
                attributeString += " draw:border=\"" + border.ToString() + "%\"";
            }
            if (start > -1)
            {
                attributeString += " draw:start=\"" + start.ToString() + "%\"";
            }
            if (end > -1)
            {
                attributeString += " draw:end=\"" + end.ToString() + "%\"";
            } 
            
            return "<draw:opacity" + attributeString + "/>";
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

        public GradientStyle Style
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
        /// Setting a negative value leaves draw:cx out of the output.
        /// </summary>
        public int CenterX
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

        public int CenterY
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

        /// <summary>
        /// Set this to int.MinValue to leave draw:angle out.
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

        /// <summary>
        /// Setting a negative value leaves draw:border out, as with Start and End.
        /// </summary>
        public int Border
        {
            get
            {
                return border;
            }
            set
            {
                border = value;
            }
        }

        public int Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        public int End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
    }
}
