using System;

namespace Independentsoft.Office.Word
{
    /// <summary>
    ///Represents the color of the run text.
    ///The color can be specified using either one of the predefined color names or some other color. 
    ///If the specified color is automatic then the color is determined by the document host. 
    ///The color can also be specified using one of the theme's colors with optional shade added.
    /// </summary>
    public class RunContentColor
    {
        private string value;
        /// <summary>
        /// ThemeColor.None marks that no theme colour is applied, and ToString writes no themeColor
        /// attribute for it.
        /// </summary>
        private ThemeColor themeColor = Word.ThemeColor.None;
        /// <summary>
        /// -1 means the shade is not set. Only 0 to 255 are serialized.
        /// </summary>
        private int themeShade = -1;
        private int themeTint = -1;

        /// <summary>
        ///Initializes a new instance of the RunContentColor class.
        /// </summary>
        public RunContentColor()
        {
        }

        /// <summary>
        ///Initializes a new instance of the RunContentColor class with the specified color value. 
        /// </summary>
        /// <param name="color">Color value in  RRGGBB format. Use 'auto' if this color specifies automatic color.</param>
        public RunContentColor(string color)
        {
            this.value = color;
        }

        /// <summary>
        ///Initializes a new instance of the RunContentColor class with the specified color value and theme color value. 
        /// </summary>
        /// <param name="color">Color value in  RRGGBB format. Use 'auto' if this color specifies automatic color.</param>
        /// <param name="themeColor">Specifies the theme color to apply.</param>
        public RunContentColor(string color, ThemeColor themeColor)
        {
            this.value = color;
            this.themeColor = themeColor;
        }

        /// <summary>
        ///Initializes a new instance of the RunContentColor class with the specified color value, theme color value and theme shade value. 
        /// </summary>
        /// <param name="color">Color value in  RRGGBB format. Use 'auto' if this color specifies automatic color.</param>
        /// <param name="themeColor">Specifies the theme color to apply.</param>
        /// <param name="themeShade">Specifies a shading modification to be applied to the color defined by theme attribute. The value must be between 7.62% and 100%.</param>
        public RunContentColor(string color, ThemeColor themeColor, int themeShade)
        {
            this.value = color;
            this.themeColor = themeColor;
            this.themeShade = themeShade;
        }

        /// <summary>
        ///Initializes a new instance of the RunContentColor class with the specified color value, theme color value, theme shade value and theme tint value. 
        /// </summary>
        /// <param name="color">Color value in  RRGGBB format. Use 'auto' if this color specifies automatic color.</param>
        /// <param name="themeColor">Specifies the theme color to apply.</param>
        /// <param name="themeShade">Specifies a shading modification to be applied to the color defined by theme attribute. The value must be between 7.62% and 100%.</param>
        /// <param name="themeTint">Specifies the tint value to be applied to the specified color.The value must be between 0.02% and 100% </param>
        public RunContentColor(string color, ThemeColor themeColor, int themeShade, int themeTint)
        {
            this.value = color;
            this.themeColor = themeColor;
            this.themeShade = themeShade;
            this.themeTint = themeTint;
        }

        /// <summary>
        /// The reader in props must be positioned on a w:color start element. Parsing consumes the
        /// reader up to the end of that element.
        /// </summary>
        internal RunContentColor(InternalXmlReader props)
        {
            Parser(props);
        }

        void Parser(InternalXmlReader props)
        {
            string elementName = "color";
            string elementValue = props.XmlReader.GetAttribute("val", Namespace.W);
            string elementView = props.XmlReader.GetAttribute("themeColor", Namespace.W);
            string elementUI = props.XmlReader.GetAttribute("themeShade", Namespace.W);
            string elementMsg = props.XmlReader.GetAttribute("themeTint", Namespace.W);

            // An attribute that is missing or empty keeps the field's default instead of
            // overwriting it with an empty value.
            if (elementValue != null && elementValue.Length > 0)
            {
                this.value = elementValue;
            }

            // The theme name is mapped through EnumHelper, and ThemeColor.None stays in place when
            // no attribute is present.
            if (elementView != null && elementView.Length > 0)
            {
                this.themeColor = Utils.GetThemeColor(elementView);
            }

            // Only an attribute of exactly two characters is parsed, as hexadecimal, for example
            // "BF" becomes 191. Any other length leaves the shade at -1. Two non-hex characters
            // make Convert.ToInt32 throw a FormatException.
            if (elementUI != null && elementUI.Length == 2)
            {
                this.themeShade = Convert.ToInt32(elementUI, 16);
            }

            // Tint follows the same two-character hex rule as shade, for example "33" becomes 51.
            if (elementMsg != null && elementMsg.Length == 2)
            {
                this.themeTint = Convert.ToInt32(elementMsg, 16);
            }
            // Advance the reader until it sits on the end of this w:color element, or on the
            // element itself when it is self-closing, so the caller resumes after it. The
            // attributes must be read first, because GetAttribute only sees them while the reader
            // is on the start element.
            while (!(props.XmlReader.LocalName == elementName && props.XmlReader.NamespaceURI == Namespace.W && (props.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || props.XmlReader.IsEmptyElement)))
            {
                props.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new RunContentColor that is a copy of the current instance. 
        /// </summary>
        ///<returns>A new RunContentColor that is a copy of this instance.</returns>
        public RunContentColor Clone()
        {
            // A field-by-field copy. The colour string can be shared because strings are
            // immutable.
            return new RunContentColor() { value = value, themeColor = themeColor, themeShade = themeShade, themeTint = themeTint };
        }

        /// <summary>
        ///Returns a string that represents this RunContentColor object.
        /// </summary>
        public override string ToString()
        {
            string innerXml = "";

            // A null colour omits w:val. If nothing else is set, the result is an element with no
            // attributes.
            if (value != null)
            {
                // The colour text goes through StringHelper.Transform before it is placed inside
                // the quoted attribute.
                innerXml = innerXml + "w:val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (themeColor != Office.Word.ThemeColor.None)
            {
                innerXml = innerXml + "w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\"";
            }

            // A shade is written only when it is between 0 and 255. It is written as lowercase
            // hex, for example 191 becomes "bf". The unset value -1 and anything above 255 are
            // omitted.
            if (themeShade > -1 && themeShade < 256)
            {
                innerXml = innerXml + "w:themeShade=\"" + Convert.ToString(themeShade, 16) + "\"";
            }

            // A tint is emitted only in the range 0 to 255, and -1 means it is not set.
            if (themeTint > -1)
            {
                if (themeTint < 256)
                {
                    innerXml = innerXml + "w:themeTint=\"" + Convert.ToString(themeTint, 16) + "\"";
                }
            }

            return "<w:color " + innerXml + " />";
        }

        /// <summary>
        ///Gets and sets color value. Format is RRGGBB.
        /// </summary>
        public string Color
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets and sets theme color value. Theme color value is one of the enamurted ThemeColor
        /// </summary>
        public ThemeColor ThemeColor
        {
            get { return themeColor; }
            set { themeColor = value; }
        }

        /// <summary>
        ///Gets and sets a shading modification to be applied to the color defined by theme attribute
        /// </summary>
        public int ThemeShade
        {
            get { return themeShade; }
            set { themeShade = value; }
        }

        /// <summary>
        ///Gets and sets the tint value to be applied to the specified color.
        /// </summary>
        public int ThemeTint
        {
            get { return themeTint; }
            set { themeTint = value; }
        }
    }
}
