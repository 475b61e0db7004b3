/*
 * Reads and writes the left border of a table cell as a WordprocessingML w:left element. The
 * internal reader constructor fills the inherited border fields from the element's attributes. It
 * then advances the reader to the end of the element, so the caller's parse loop resumes after it.
 * Clone copies the same nine fields one by one. ToString turns them back into a self-closing
 * w:left element and leaves out optional attributes that hold nothing to write.
 */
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

        /// <summary>
        /// Expects the reader to sit on the w:left start element, because Parse reads its
        /// attributes from the current node.
        /// </summary>
        internal LeftBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each attribute is looked up in the w namespace; an absent attribute yields null and
            // leaves the matching field untouched.
            string styleString = reader.XmlReader.GetAttribute("val", Namespace.W);
            string space = reader.XmlReader.GetAttribute("space", Namespace.W);
            string sz = reader.XmlReader.GetAttribute("sz", Namespace.W);
            string color = reader.XmlReader.GetAttribute("color", Namespace.W);
            string themeColor = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
            string themeTint = reader.XmlReader.GetAttribute("themeTint", Namespace.W);
            string themeShade = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
            string shadow = reader.XmlReader.GetAttribute("shadow", Namespace.W);
            string frame = reader.XmlReader.GetAttribute("frame", Namespace.W);

            if(styleString != null)
            {
                style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(styleString);
            }

            // Int32.Parse throws on non-numeric text such as "4pt"; an empty attribute is skipped
            // rather than parsed.
            if(space != null && space.Length > 0)
            {
                this.space = Int32.Parse(space);
            }

            if(sz != null && sz.Length > 0)
            {
                this.width = Int32.Parse(sz);
            }

            if(color != null && color.Length > 0)
            {
                this.color = color;
            }

            if(themeColor != null && themeColor.Length > 0)
            {
                this.themeColor = Utils.GetThemeColor(themeColor);
            }

            // Tint and shade are read only when exactly two characters long and are parsed as hex,
            // so "bf" gives 191 while "f" or "0bf" is ignored; non-hex text such as "zz" throws.
            if(themeTint != null && themeTint.Length == 2)
            {
                this.themeTint = System.Convert.ToInt32(themeTint, 16);
            }

            if(themeShade != null && themeShade.Length == 2)
            {
                this.themeShade = System.Convert.ToInt32(themeShade, 16);
            }

            // Any present value maps to True or Off, never False; ToString writes Off back as
            // "false", while False means the attribute is left out.
            if(shadow != null)
            {
                if(Util.ParseBoolean(shadow))
                {
                    this.shadow = ExtendedBoolean.True;
                }
                else
                {
                    this.shadow = ExtendedBoolean.Off;
                }
            }

            if(frame != null)
            {
                if(Util.ParseBoolean(frame))
                {
                    this.frame = ExtendedBoolean.True;
                }
                else
                {
                    this.frame = ExtendedBoolean.Off;
                }
            }

            // Skips forward until the reader stands on the closing w:left tag, or stays on the
            // start tag when it is self-closing, so any nested content is consumed and the caller
            // continues after this element.
            while(reader.XmlReader.LocalName != "left" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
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
            // Copies every field that Parse and ToString use, so a clone serializes to the same
            // XML as its source.
            LeftBorder copy = new LeftBorder();
            
            copy.color = color;
            copy.frame = this.frame;
            copy.shadow = this.shadow;
            copy.width = this.width;
            copy.style = style;
            copy.themeShade = this.themeShade;
            copy.space = this.space;
            copy.themeColor = this.themeColor;
            copy.themeTint = this.themeTint;

            return copy;
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            // w:val is always written, even when no style was set; every other attribute is
            // appended only when it holds a writable value.
            string xml = "<w:left w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\"";

            // A negative space or width is treated as unset and omitted.
            if(this.space > -1)
            {
                xml += " w:space=\"" + this.space.ToString() + "\"";
            }

            if(this.width > -1)
            {
                xml += " w:sz=\"" + this.width.ToString() + "\"";
            }

            if(color != null)
            {
                // Escape replaces XML special characters such as & and quotes, so the color text
                // cannot break the attribute.
                xml += " w:color=\"" + System.Security.SecurityElement.Escape(color) + "\"";
            }

            if(this.themeColor != ThemeColor.None)
            {
                xml += " w:themeColor=\"" + Utils.GetThemeColorString(this.themeColor) + "\"";
            }

            // Only values from 0 to 255 are written, in two-digit lowercase hex, for example 10 gives "0a" and
            // 191 gives "bf".
            if(this.themeTint > -1 && this.themeTint < 256)
            {
                xml += " w:themeTint=\"" + System.Convert.ToString(this.themeTint, 16).PadLeft(2, '0') + "\"";
            }

            // Shade uses the same 0 to 255 range and two-digit hex padding as tint.
            if(this.themeShade > -1 && this.themeShade < 256)
            {
                xml += " w:themeShade=\"" + System.Convert.ToString(this.themeShade, 16).PadLeft(2, '0') + "\"";
            }

            if(this.shadow != ExtendedBoolean.False)
            {
                if(this.shadow == ExtendedBoolean.True)
                {
                    xml += " w:shadow=\"true\"";
                }
                else
                {
                    xml += " w:shadow=\"false\"";
                }
            }

            // Frame follows the same three-way rule as shadow: False omits the attribute, True
            // writes "true", and any other value writes "false".
            if(this.frame != ExtendedBoolean.False)
            {
                if(this.frame == ExtendedBoolean.True)
                {
                    xml += " w:frame=\"true\"";
                }
                else
                {
                    xml += " w:frame=\"false\"";
                }
            }

            // The element is written as self-closing because a left border has no child content.
            return xml + " />";
        }
    }
}
