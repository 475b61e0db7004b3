/*
 * Holds a text position value made of a vertical position keyword and an optional percentage font
 * height, and converts it from and back to the space-separated text form.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
    public class TextPosition
    {
        private string verticalPosition;
        /// <summary>
        /// -1 marks the height as absent, and ToString omits it for any negative value.
        /// </summary>
        private int fontHeight = -1;

        public TextPosition()
        {            
        }

        /// <summary>
        /// Splits at the first space. "super 58%" gives verticalPosition "super" and fontHeight 58,
        /// and a remainder of "33.3%" becomes 33 because the parsed float is truncated. Text
        /// without a space, or with a space only at the start, is kept whole as the vertical
        /// position. A non-numeric remainder makes float.Parse throw.
        /// </summary>
        public TextPosition(string position)
        {
            if (position != null)
            {
                int index = position.IndexOf(" ");

                if (index > 0)
                {
                    verticalPosition = position.Substring(0, index);

                    string height = position.Substring(index + 1);
                    height = height.Replace("%", "");
                    fontHeight = (int)float.Parse(height, CultureInfo.InvariantCulture);
                }
                else
                {
                    verticalPosition = position;
                }
            }
        }

        public TextPosition(string verticalPosition, int fontHeight)
        {          
            this.verticalPosition = verticalPosition;
            this.fontHeight = fontHeight;
        }

        public TextPosition Clone()
        {
            TextPosition textPosition = new TextPosition();
            textPosition.fontHeight = this.fontHeight;
            textPosition.verticalPosition = this.verticalPosition;
            return textPosition;
        }

        public override string ToString()
        {
            string position = "";

            if (verticalPosition != null)
            {
                position = position + Conversion.Remove(verticalPosition);
            }

            // A height of 0 is still written, as " 0%".
            if (fontHeight > -1)
            {
                position = position + " " + fontHeight.ToString() + "%";
            }

            return position;
        }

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
