/*
 * Holds the shading settings for text or a table cell: a pattern, a pattern colour and a fill
 * colour as raw strings, a theme colour and a background theme colour, and four shade/tint bytes.
 * An instance comes from a public constructor, or from the internal constructor, which reads the
 * attributes of a w:shd element at the reader's current position and then moves the reader to that
 * element's end. Unset values are marked by null, ThemeColor.None or -1, and ToString prints only
 * the settings that are set, apart from the pattern.
 */
using System;

namespace Independentsoft.Office.Word
{
    /// <summary>  
    /// Represents shading (background) formatting for text, table-cell.  
    /// </summary>  
    public class Shading
    {
        private string patternColor         = null;
        private string backgroundColor      = null;
        private ShadingPattern pattern      = ShadingPattern.None;
        private ThemeColor themeColor       = ThemeColor.None;
        private ThemeColor backgroundThemeColor = ThemeColor.None;
        /// <summary>
        /// The four shade and tint fields use -1 for "not set". Parsing only stores values from 0
        /// to 255, because each comes from exactly two hex digits.
        /// </summary>
        private int backgroundThemeColorShade = -1;
        private int backgroundThemeColorTint  = -1;
        private int themeColorShade = -1;
        private int themeColorTint  = -1;

        /// <summary>
        /// Initializes a new instance of the Shading class.
        /// </summary>
        public Shading()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Shading class.
        /// </summary>
        /// <param name="pattern">The pattern.</param> 
        public Shading(ShadingPattern pattern)
        {
            this.pattern = pattern;
        }

        /// <summary>
        /// The reader must be on the w:shd start element, since GetAttribute reads the attributes
        /// of the current node. When this returns, the reader is on the matching end element, or on
        /// the element itself if it is self-closing.
        /// </summary>
        internal Shading(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "shd";

            // A missing or empty attribute leaves the field at its default, so a bare <w:shd/>
            // gives pattern None and all other values unset.
            string value = reader.XmlReader.GetAttribute("type", Namespace.W);

            if (value != null && value.Length > 0)
            {
                pattern = WordEnumUtil.ParseShadingPattern(value);
            }

            string patternColorValue = reader.XmlReader.GetAttribute("color", Namespace.W);

            if (patternColorValue != null && patternColorValue.Length > 0)
            {
                patternColor = patternColorValue;
            }

            string backgroundColorValue = reader.XmlReader.GetAttribute("fill", Namespace.W);

            if (backgroundColorValue != null && backgroundColorValue.Length > 0)
            {
                backgroundColor = backgroundColorValue;
            }

            string themeColorValue = reader.XmlReader.GetAttribute("themeColor", Namespace.W);

            if (themeColorValue != null && themeColorValue.Length > 0)
            {
                themeColor = Utils.GetThemeColor(themeColorValue);
            }

            string backgroundThemeColorValue = reader.XmlReader.GetAttribute("themeFill", Namespace.W);

            if (backgroundThemeColorValue != null && backgroundThemeColorValue.Length > 0)
            {
                backgroundThemeColor = Utils.GetThemeColor(backgroundThemeColorValue);
            }

            string backgroundThemeColorShadeValue = reader.XmlReader.GetAttribute("themeFillShade", Namespace.W);

            // Only a value of exactly two characters is parsed, as hex. For example, "BF" becomes
            // 191. "F" or "0BF" is ignored and the shade stays -1. Two characters that are not hex
            // make Convert.ToInt32 throw a FormatException.
            if (backgroundThemeColorShadeValue != null && backgroundThemeColorShadeValue.Length == 2)
            {
                backgroundThemeColorShade = Convert.ToInt32(backgroundThemeColorShadeValue, 16);
            }

            string backgroundThemeColorTintValue = reader.XmlReader.GetAttribute("themeFillTint", Namespace.W);

            if (backgroundThemeColorTintValue != null && backgroundThemeColorTintValue.Length == 2)
            {
                backgroundThemeColorTint = Convert.ToInt32(backgroundThemeColorTintValue, 16);
            }

            string themeColorShadeValue = reader.XmlReader.GetAttribute("themeShade", Namespace.W);

            if (themeColorShadeValue != null && themeColorShadeValue.Length == 2)
            {
                themeColorShade = Convert.ToInt32(themeColorShadeValue, 16);
            }

            string themeColorTintValue = reader.XmlReader.GetAttribute("themeTint", Namespace.W);

            if (themeColorTintValue != null && themeColorTintValue.Length == 2)
            {
                themeColorTint = Convert.ToInt32(themeColorTintValue, 16);
            }

            // Skips any child nodes until the closing w:shd tag, so the caller can continue with
            // the next sibling. The namespace check means an element with the same local name from
            // another namespace does not end the loop.
            while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != Namespace.W || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                // A self-closing element has no EndElement node. Without this break, the loop
                // would read past the element into the following content.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
       
        /// <summary>
        /// Returns a deep copy of the Shading object.
        /// </summary>
        /// <returns></returns>
        public Shading Clone()
		{
            // The object initializer can set the private fields directly because it runs inside
            // the class. Every field is a string, an enum or an int, and the setters only replace
            // values, so changing the copy never changes the original.
            return new Shading() { backgroundColor = this.backgroundColor, backgroundThemeColor = this.backgroundThemeColor, backgroundThemeColorShade = this.backgroundThemeColorShade, backgroundThemeColorTint = this.backgroundThemeColorTint, pattern = this.pattern, patternColor = this.patternColor, themeColor = this.themeColor, themeColorShade = this.themeColorShade, themeColorTint = this.themeColorTint };
		}

        /// <summary>        
        /// Convert to string representation for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			// The pattern is always written, even when it is None. The attribute names used here
			// (patternColor, backgroundColor) differ from the XML names (color, fill), so this
			// text cannot be parsed back.
			string element =  "<shading pattern=\"" + JavaConversions.toString(pattern) + "\"";
			
			if (patternColor != null)
			{
				element = element + " patternColor=\"" + Util.EncodeEscapeCharacters(patternColor) + "\"";
			}
			
			if (backgroundColor != null)
			{
				element = element + " backgroundColor=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
			}
			
			// ThemeColor.None is the "unset" marker, so a theme colour is written only after it
			// has been parsed or assigned.
			if (themeColor != ThemeColor.None)
			{
				element = element + " themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\"";
			}
			
			if (backgroundThemeColor != ThemeColor.None)
			{
				element = element + " backgroundThemeColor=\"" + Utils.GetThemeColorString(backgroundThemeColor) + "\"";
			}
			
			// The range check leaves out the -1 sentinel, and also any value outside 0–255 that
			// was set through the property.
			if ((backgroundThemeColorShade > -1) && (backgroundThemeColorShade < 256))
			{
				// Convert.ToString with base 16 gives lowercase hex with no padding. For example,
				// 191 prints as "bf", and 5 prints as "5" rather than the parsed input "05".
				element = element + " backgroundThemeColorShade=\"" + Convert.ToString(backgroundThemeColorShade, 16) + "\"";
			}
			
			if ((backgroundThemeColorTint > -1) && (backgroundThemeColorTint < 256))
			{
				element = element + " backgroundThemeColorTint=\"" + Convert.ToString(backgroundThemeColorTint, 16) + "\"";
			}
			
			if ((themeColorShade > -1) && (themeColorShade < 256))
			{
				element = element + " themeColorShade=\"" + Convert.ToString(themeColorShade, 16) + "\"";
			}
			
			if ((themeColorTint > -1) && (themeColorTint < 256))
			{
				element = element + " themeColorTint=\"" + Convert.ToString(themeColorTint, 16) + "\"";
			}
			
			// The result is a single self-closing pseudo-element, with attributes in a fixed order
			// whatever order they were set in.
			element += "/>";

			return element;
        }

        /// <summary>
        /// Gets or sets the foreground (pattern) color for the shading (background).
        /// </summary>
        public string PatternColor
        {
            get
            {
                return patternColor;
            }
            set
            {
                // Assigning null marks the pattern colour as unset, so ToString then leaves it
                // out. An empty string is kept and printed as an empty attribute.
                patternColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color for the shading (background).
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                // Unlike parsing, which skips empty attributes, the setter stores any string as
                // given, including an empty one.
                backgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme color.
        /// </summary>
        public ThemeColor ThemeColor
        {
            get
            {
                return themeColor;
            }
            set
            {
                // Assigning ThemeColor.None clears the theme colour, because None is the value
                // ToString treats as absent.
                themeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the background theme color.
        /// </summary>
        public ThemeColor BackgroundThemeColor
        {
            get
            {
                return backgroundThemeColor;
            }
            set
            {
                backgroundThemeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the background theme color shade.
        /// </summary>
        public int BackgroundThemeColorShade
        {
            get
            {
                return  backgroundThemeColorShade;
            }
            set
            {
                // The setter accepts any int without a check. Use -1 to clear the value. Values
                // outside 0–255 are stored but left out of ToString.
                backgroundThemeColorShade = value;
            }
        }

        /// <summary>
        /// Gets or sets the background theme color tint.
        /// </summary>
        public int BackgroundThemeColorTint
        {
            get
            {
                return backgroundThemeColorTint;
            }
            set
            {
                // Same rules as the shade: -1 means unset, and only 0–255 appears in ToString
                // output.
                backgroundThemeColorTint = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme color shade.
        /// </summary>
        public int ThemeColorShade
        {
            get
            {
                return themeColorShade;
            }
            set
            {
                // Parsed from themeShade. It follows the same -1 sentinel and two-hex-digit rule
                // as the fill shade.
                themeColorShade = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme color tint.
        /// </summary>
        public int ThemeColorTint
        {
            get
            {
                return themeColorTint;
            }
            set
            {
                // Parsed from themeTint. It uses the same sentinel and range rules as the other
                // shade and tint values.
                themeColorTint = value;
            }
        }

        /// <summary>
        /// Gets or sets the shading pattern.
        /// </summary>
        public ShadingPattern Pattern
        {
            get
            {
                return pattern;
            }
            set
            {
                // No value marks the pattern as unset, so ToString prints whatever is stored,
                // including None.
                pattern = value;
            }
        }
    }
}
