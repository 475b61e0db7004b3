using System;
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Shows the position of a text.
    /// </summary>
    public class TextPosition
    {
        private string verticalPosition;
        /// <summary>
        /// -1 marks an unset height, which ToString leaves out. Zero is a real value and is written
        /// as "0%".
        /// </summary>
        private int fontHeight = -1;

        /// <summary>
        /// Initializes a new instance of the TextPosition class.
        /// </summary>
        public TextPosition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TextPosition class using specified values.
        /// </summary>
        /// <param name="position">String presenting a vertical position.</param>
        public TextPosition(string position)
        {
            // Splits the string at the first space into position and height. For example, "super
            // 58%" gives "super" and 58. A null string leaves both values unset.
            if (position != null)
            {
                int position1 = position.IndexOf(" ");

                // The test is > 0, so a string that starts with a space is kept whole as the
                // vertical position.
                if (position1 > 0)
                {
                    this.verticalPosition = position.Substring(0, position1);

                    string fontHeightValue = position.Substring(position1 + 1);
                    fontHeightValue = fontHeightValue.Replace("%", "");
                    // Invariant culture makes "." the decimal separator, and the cast truncates
                    // toward zero, so "33.3%" gives 33. A height that is not a number throws
                    // FormatException.
                    this.fontHeight = (int)float.Parse(fontHeightValue, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    // Without a space, the whole string is the vertical position and the height
                    // stays -1.
                    this.verticalPosition = position;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the TextPosition class using specified values.
        /// </summary>
        /// <param name="verticalPosition">String specifying a vertical position.</param>
        /// <param name="fontHeight">Integer specifying a font height.</param>
        public TextPosition(string verticalPosition, int fontHeight)
        {
            this.verticalPosition = verticalPosition;
            this.fontHeight = fontHeight;
        }

        /// <summary>
        /// Creates a new TextPosition object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new TextPosition object that is a copy of this instance.</returns>
        public TextPosition Clone()
        {
            TextPosition copy = new TextPosition();
            copy.fontHeight = this.fontHeight;
            copy.verticalPosition = this.verticalPosition;

            return copy;
        }


        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // The result is either "position", "position height%", or " height%" with a leading
            // space when no position is set. An empty string means both are unset.
            string style = "";

            if (verticalPosition != null)
            {
                style = style + Util.EncodeEscapeCharacters(verticalPosition);
            }

            // Only negative values other than -1 are dropped as well, since any height below zero
            // is treated as unset.
            if (fontHeight > -1)
            {
                style = style + " " + fontHeight.ToString() + "%";
            }

            return style;
        }

        /// <summary>
        /// Gets or sets the vertical position of a text.
        /// </summary>
        public string VerticalPosition
        {
            get
            {
                return verticalPosition;
            }
            set
            {
                verticalPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the font height of a text.
        /// </summary>
        public int FontHeight
        {
            get
            {
                return fontHeight;
            }
            set
            {
                fontHeight = value;
            }
        }
    }
}
