/*
 * Reads the attributes of a w:right border element into the inherited border fields, copies those
 * fields in Clone, and writes them back out in ToString as a self-closing w:right element. Parse
 * reads every attribute while the reader sits on the start element, then advances the reader to
 * the element's end. Attributes that are absent or malformed leave the matching field at its
 * existing value. ToString writes an attribute only when its field differs from the value treated
 * as unset.
 */
using System;
using System.Xml;
using System.Runtime;

namespace Independentsoft.Office.Word
{    
    /// <summary>
    /// Represents a object-independent table style border on the right edge of a row of table cells. 
    /// </summary>
    public class RightBorder : Border
    {
        /// <summary>
        /// Creates a new right table border object.
        /// </summary>
        public RightBorder()
        {

        }

        /// <summary>
        /// Creates a new right table border object with specified border style.
        /// </summary>
        /// <param name="style">Border style</param>
        public RightBorder(StandardBorderStyle style)
        {
            // Only the style is set here; every other field keeps its default, so ToString writes
            // just w:val plus any attribute whose default passes its check.
            this.style = style;            
        }   

        internal RightBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }
 
        private void Parse(InternalXmlReader reader)
        {
            // Attributes are read before the loop below, because moving the reader off the start
            // element would make GetAttribute return null.
            string elementName = "right";

            string attributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
            string space = reader.XmlReader.GetAttribute("space", Namespace.W);
            string sizeString = reader.XmlReader.GetAttribute("sz", Namespace.W);
            string colorString = reader.XmlReader.GetAttribute("color", Namespace.W);
            string themeColorString = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
            string themeShadeString = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
            string themeTintString = reader.XmlReader.GetAttribute("themeTint", Namespace.W);
            string shadowString = reader.XmlReader.GetAttribute("shadow", Namespace.W);
            string frameString = reader.XmlReader.GetAttribute("frame", Namespace.W);

            // Unlike the other attributes, an empty val string is still handed to the border style
            // parser.
            if (attributeValue != null)
            {                        
                this.style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(attributeValue);
            }

            if (space != null && space.Length > 0)
            {
                this.space = Util.ParseInt(space);                        
            }

            if (sizeString != null && sizeString.Length > 0)
            {
                this.width = Util.ParseInt(sizeString);                        
            }

            if (colorString != null && colorString.Length > 0)
            {
                color = colorString;
            }

            if (themeColorString != null && themeColorString.Length > 0)
            {
                themeColor = Utils.GetThemeColor(themeColorString);                    
            }

            // Only a value of exactly two characters is parsed, as hexadecimal; for example "BF"
            // gives 191. Other lengths are ignored, and non-hex characters make Convert.ToInt32
            // throw a FormatException.
            if (themeShadeString != null && themeShadeString.Length == 2)
            {
                themeShade = Convert.ToInt32(themeShadeString, 16); 
            }   

            if (themeTintString != null && themeTintString.Length == 2)
            {
                themeTint = Convert.ToInt32(themeTintString, 16); 
            }   

            // Any present value maps to True or Off. Off is kept apart from False so that ToString
            // can write an explicit "false".
            if (shadowString != null)
            {                        
                if (Util.ParseBoolean(shadowString))
                {
                    shadow = ExtendedBoolean.True;
                }
                else                        
                {
                    shadow = ExtendedBoolean.Off;
                }
            }

            if (frameString != null)
            {                        
                if (Util.ParseBoolean(frameString))
                {
                    frame = ExtendedBoolean.True;
                }
                else                        
                {
                    frame = ExtendedBoolean.Off;
                }
            }                    
 
            // Stops on the closing w:right, or at once when the element is empty, because
            // IsEmptyElement is true while the reader is still on that start element.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W)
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
        /// Creates a new right table border object as a copy of the current instance.
        /// </summary>
        /// <returns>RightBorder</returns>
        public RightBorder Clone()
        {
            // Copies the same nine fields that Parse can set, so a cloned border serializes to the
            // same string as its source.
            RightBorder border = new RightBorder();
            border.style = this.style;
            border.frame = frame;
            border.space = this.space;
     
            border.width = this.width;
            border.color = color;
            border.themeColor = themeColor;
            border.themeShade = themeShade;
            border.themeTint = themeTint;            
            border.shadow = shadow;
			
            return border;
        }

        public override string ToString()
        {
            // w:val is always written, even for a border built with the parameterless constructor.
            string returnValue = "<w:right w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(this.style) + "\"";

            // Space and width are written only when above -1; for example, a width of 0 is still
            // written as w:sz="0".
            if (this.space > -1)
            {
                returnValue += " w:space=\"" + this.space.ToString() + "\"";
            }

            if (this.width > -1)
            {
                returnValue += " w:sz=\"" + this.width.ToString() + "\"";
            }

            if (color != null)
            {
                returnValue += " w:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
            }            

            if (themeColor != ThemeColor.None)
            {
                returnValue += " w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\"";
            }

            // Written as two-digit lowercase hex; for example 10 becomes "0a" and 191 becomes
            // "bf".
            if (themeShade > -1 && themeShade < 256)
            {
                returnValue += " w:themeShade=\"" + System.Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
            }

            // As with the shade, values outside 0 to 255 are left out, so a tint of 256 would not
            // produce a three-digit attribute.
            if (themeTint > -1 && themeTint < 256)
            {
                returnValue += " w:themeTint=\"" + System.Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\"";
            }            
            // False writes nothing, True writes "true", and any other value, such as the Off set
            // by Parse, writes "false".
            if (shadow != ExtendedBoolean.False)
            {
                if(shadow == ExtendedBoolean.True)
                {
                    returnValue += " w:shadow=\"true\"";
                }
                else
                {
                    returnValue += " w:shadow=\"false\"";
                }
            }

            if (frame != ExtendedBoolean.False)
            {
                if (frame == ExtendedBoolean.True)
                {
                    returnValue += " w:frame=\"true\"";
                }
                else
                {
                    returnValue += " w:frame=\"false\"";
                }
            }

            returnValue += "/>";
            return returnValue; 
        }
    }
}
