/*
 * Holds an ODF border value, made of a width, a line style and an optional color. It parses that
 * value from its space-separated text form and writes it back in the same form.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public class Border
    {
        private Size width;
        private BorderStyle style = BorderStyle.NotDefined;
        private string color;

        public Border()
        {
        }

        /// <summary>
        /// A null or "none" value keeps the defaults: a null width and NotDefined style. Three
        /// tokens, such as "0.06pt solid #000000", set all three fields. Two tokens leave color
        /// null, and any other count leaves every default in place.
        /// </summary>
        public Border(string border)
        {
            if (border != null && border != "none")
            {
                // Split with no arguments splits on whitespace.
                string[] array = border.Split();

                if (array.Length == 3)
                {
                    width = new Size(array[0]);
                    style = Convert.ToBorderStyle(array[1]);
                    color = array[2];
                }
                else if (array.Length == 2)
                {
                    width = new Size(array[0]);
                    style = Convert.ToBorderStyle(array[1]);
                }
            }
        }

        public Border(Size width, BorderStyle style, string color)
        {
            this.width = width;
            this.style = style;
            this.color = color;
        }

        /// <summary>
        /// The width is cloned, while color is a shared immutable string.
        /// </summary>
        public Border Clone()
        {
            Border border = new Border();
            border.color = color;
            border.style = style;

            if (width != null)
            {
                border.width = width.Clone();
            }

            return border;
        }

        /// <summary>
        /// A null width gives "none", so a Border parsed from "none" writes "none" again. Otherwise
        /// it writes the width and style, followed by the color only when one is set.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            if (width != null)
            {
                result += width.ToString();

                result += " " + Convert.ToString(style);

                if (color != null)
                {
                    result += " " + Convert.ToEscapedXml(color);
                }
            }
            else
            {
                result = "none";
            }

            return result;
        }

        public Size Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        public BorderStyle Style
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

        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }
    }
}
