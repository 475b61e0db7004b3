using System;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies the left border that is displayed between the parent cell and the cell to the left of it.
    /// </summary>
    public class LeftBorder : Border
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LeftBorder()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="style">define the line and frame style of a border</param>
        public LeftBorder(StandardBorderStyle style)
        {
            this.style = style;
        }

        internal LeftBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the w:left attributes. Absent or empty attributes leave the inherited defaults in
        /// place.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string styleString = reader.XmlReader.GetAttribute("val", Namespace.Word);
            string space = reader.XmlReader.GetAttribute("space", Namespace.Word);
            string sz = reader.XmlReader.GetAttribute("sz", Namespace.Word);
            string color = reader.XmlReader.GetAttribute("color", Namespace.Word);
            string themeColor = reader.XmlReader.GetAttribute("themeColor", Namespace.Word);
            string themeTint = reader.XmlReader.GetAttribute("themeTint", Namespace.Word);
            string themeShade = reader.XmlReader.GetAttribute("themeShade", Namespace.Word);
            string shadow = reader.XmlReader.GetAttribute("shadow", Namespace.Word);
            string frame = reader.XmlReader.GetAttribute("frame", Namespace.Word);

            if(styleString != null)
            {
                style = StandardBorderStyleConverter.Convert(styleString);
            }

            // Int32.Parse throws on non-numeric text instead of skipping the attribute.
            if(space != null && space.Length > 0)
            {
                spacing = Int32.Parse(space);
            }

            if(sz != null && sz.Length > 0)
            {
                size = Int32.Parse(sz);
            }

            if(color != null && color.Length > 0)
            {
                this.color = color;
            }

            if(themeColor != null && themeColor.Length > 0)
            {
                tColor = ThemeColorConverter.Convert(themeColor);
            }

            // Tint and shade are read only as two hex digits, for example "BF" gives 191. Any
            // other length is ignored.
            if(themeTint != null && themeTint.Length == 2)
            {
                tint = System.Convert.ToInt32(themeTint, 16);
            }

            if(themeShade != null && themeShade.Length == 2)
            {
                shade = System.Convert.ToInt32(themeShade, 16);
            }

            // Any present value, true or false, is kept as True or Off. False means not specified,
            // and ToString omits it.
            if(shadow != null)
            {
                if(Convert.ToOnOffValue(shadow))
                {
                    hasShadow = ExtendedBoolean.True;
                }
                else
                {
                    hasShadow = ExtendedBoolean.Off;
                }
            }

            if(frame != null)
            {
                if(Convert.ToOnOffValue(frame))
                {
                    hasFrame = ExtendedBoolean.True;
                }
                else
                {
                    hasFrame = ExtendedBoolean.Off;
                }
            }

            // Consumes through the end of w:left, or stops on the element itself when it is
            // self-closing.
            while(reader.XmlReader.LocalName != "left" || reader.XmlReader.NamespaceURI != Namespace.Word || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public LeftBorder Clone()
        {
            LeftBorder copy = new LeftBorder();
            
            copy.color = color;
            copy.hasFrame = hasFrame;
            copy.hasShadow = hasShadow;
            copy.size = size;
            copy.style = style;
            copy.shade = shade;
            copy.spacing = spacing;
            copy.tColor = tColor;
            copy.tint = tint;

            return copy;
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            // w:val is always written, because style has no "unset" value here.
            string xml = "<w:left w:val=\"" + StandardBorderStyleConverter.Convert(style) + "\"";

            // A value of -1 or lower means unset, so the attribute is left out.
            if(spacing > -1)
            {
                xml += " w:space=\"" + spacing.ToString() + "\"";
            }

            if(size > -1)
            {
                xml += " w:sz=\"" + size.ToString() + "\"";
            }

            if(color != null)
            {
                xml += " w:color=\"" + System.Security.SecurityElement.Escape(color) + "\"";
            }

            if(tColor != ThemeColor.None)
            {
                xml += " w:themeColor=\"" + ThemeColorConverter.Convert(tColor) + "\"";
            }

            // Only values from 0 to 255 are written, in lowercase hex without padding, for example
            // 191 gives "bf".
            if(tint > -1 && tint < 256)
            {
                xml += " w:themeTint=\"" + System.Convert.ToString(tint, 16) + "\"";
            }

            if(shade > -1 && shade < 256)
            {
                xml += " w:themeShade=\"" + System.Convert.ToString(shade, 16) + "\"";
            }

            // Only True writes "true". Off is written explicitly as "false", and False writes
            // nothing.
            if(hasShadow != ExtendedBoolean.False)
            {
                if(hasShadow == ExtendedBoolean.True)
                {
                    xml += " w:shadow=\"true\"";
                }
                else
                {
                    xml += " w:shadow=\"false\"";
                }
            }

            if(hasFrame != ExtendedBoolean.False)
            {
                if(hasFrame == ExtendedBoolean.True)
                {
                    xml += " w:frame=\"true\"";
                }
                else
                {
                    xml += " w:frame=\"false\"";
                }
            }

            return xml + " />";
        }
    }
}
