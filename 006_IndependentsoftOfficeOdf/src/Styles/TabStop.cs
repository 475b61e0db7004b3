using System;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Specifies a position where writers are expected to align text to a tab at this position.
    /// </summary>
    public class TabStop
    {
        private string position;
        private TabStopType type;
        private string delimiter;
        private LineType leaderLineType;
        private LineStyle leaderLineStyle;
        private string leaderLineWidth;
        private string leaderLineColor;
        private string leaderText;
        private string leaderTextStyle;

        /// <summary>
        /// Initializes a new instance of the TabStop class.
        /// </summary>
        public TabStop()
        {
        }

        /// <summary>
        /// Creates a new TabStop object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new TabStop object that is a copy of this instance.</returns>
        public TabStop Clone()
        {
            // Every field is a string or an enum value, so copying the fields one by one gives a
            // fully independent copy.
            TabStop copy = new TabStop();
            copy.delimiter = this.delimiter;
            copy.leaderLineColor = this.leaderLineColor;
            copy.leaderLineStyle = this.leaderLineStyle;
            copy.leaderLineType = this.leaderLineType;
            copy.leaderLineWidth = this.leaderLineWidth;
            copy.leaderText = this.leaderText;
            copy.leaderTextStyle = this.leaderTextStyle;
            copy.position = this.position;
            copy.type = this.type;

            return copy;
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // The output is a single self-closing tab-stop element. Its attributes always appear
            // in this fixed order.
            string xml = "";

            // The position is always written. A null position falls back to "0cm", so the element
            // never lacks it.
            xml += " style:position=\"" + (position != null ? Util.EncodeEscapeCharacters(position) : "0cm") + "\"";

            // NotSet and None mean the attribute is left out, not written as a value.
            if (type != TabStopType.NotSet && type != TabStopType.None)
            {
                xml += " style:type=\"" + EnumUtil.ParseTabStopType(type) + "\"";
            }
            // A null value leaves the attribute out. An empty string still writes it as an empty
            // attribute.
            if (delimiter != null)
            {
                xml += " style:char=\"" + Util.EncodeEscapeCharacters(delimiter) + "\"";
            }
            // The leader type and style enums use NotSet and None to mean the attribute is
            // omitted, in the same way as Type.
            if (leaderLineType != LineType.NotSet && leaderLineType != LineType.None)
            {
                xml += " style:leader-type=\"" + EnumUtil.ParseLineType(leaderLineType) + "\"";
            }
            if (leaderLineStyle != LineStyle.NotSet && leaderLineStyle != LineStyle.None)
            {
                xml += " style:leader-style=\"" + EnumUtil.ParseLineStyle(leaderLineStyle) + "\"";
            }
            if (leaderLineWidth != null)
            {
                xml += " style:leader-width=\"" + Util.EncodeEscapeCharacters(leaderLineWidth) + "\"";
            }
            if (leaderLineColor != null)
            {
                xml += " style:leader-color=\"" + Util.EncodeEscapeCharacters(leaderLineColor) + "\"";
            }
            if (leaderText != null)
            {
                xml += " style:leader-text=\"" + Util.EncodeEscapeCharacters(leaderText) + "\"";
            }
            if (leaderTextStyle != null)
            {
                xml += " style:leader-text-style=\"" + Util.EncodeEscapeCharacters(leaderTextStyle) + "\"";
            }

            xml = "<style:tab-stop" + xml + "/>";
            return xml;
        }

        /// <summary>
        /// Gets or sets a value specifying the position where a tab will be set.
        /// </summary>
        public string Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying the type of the tab stop.
        /// </summary>
        public TabStopType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying the character which shall be used to align text to a delimiter character.
        /// </summary>
        public string Delimiter
        {
            get
            {
                return delimiter;
            }
            set
            {
                delimiter = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying the line style of a leader - character tab stop.
        /// </summary>
        public LineType LeaderLineType
        {
            get
            {
                return leaderLineType;
            }
            set
            {
                leaderLineType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying the line style of a leader - character tab stop.
        /// </summary>
        public LineStyle LeaderLineStyle
        {
            get
            {
                return leaderLineStyle;
            }
            set
            {
                leaderLineStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying the line width of a leader - character tab stop.
        /// </summary>
        public string LeaderLineWidth
        {
            get
            {
                return leaderLineWidth;
            }
            set
            {
                leaderLineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying a shading color of leader character tab stop.
        /// </summary>
        public string LeaderLineColor
        {
            get
            {
                return leaderLineColor;
            }
            set
            {
                leaderLineColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying a custom character.
        /// </summary>
        public string LeaderText
        {
            get
            {
                return leaderText;
            }
            set
            {
                leaderText = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying a font style.
        /// </summary>
        public string LeaderTextStyle
        {
            get
            {
                return leaderTextStyle;
            }
            set
            {
                leaderTextStyle = value;
            }
        }
    }
}
