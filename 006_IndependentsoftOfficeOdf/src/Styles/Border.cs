/*
 * Converts an ODF border shorthand such as "0.06pt solid #000000" into a width, a style and a
 * color, and back. A missing width stands for no border and is written as "none".
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public class Border
    {
        private Size width;
        private string color;
        /// <summary>
        /// NotDefined marks a style that was neither parsed nor set.
        /// </summary>
        private BorderStyle style = BorderStyle.NotDefined;

        public Border()
        {
        }

        public Border(string border)
        {
            if (border != null && border != "none")
            {
                // Split(null) breaks on each white-space character, so "0.06pt solid #000000"
                // gives three parts, but a run of two spaces adds an empty part and changes the
                // count. Any count other than two or three leaves width null, which ToString turns
                // into "none".
                string[] values = border.Split(null);

                if (values.Length == 3)
                {
                    width = new Size(values[0].ToString());
                    style = EnumUtil.ParseBorderStyle(values[1]);
                    color = values[2].ToString();
                }
                else if (values.Length == 2)
                {
                    // Two parts such as "1pt double" give a width and a style with no color.
                    width = new Size(values[0].ToString());
                    style = EnumUtil.ParseBorderStyle(values[1]);
                }
            }
        }

        public Border(Size width, BorderStyle style, string color)
        {
            this.width = width;
            this.style = style;
            this.color = color;
        }

        public Border Clone()
        {
            Border cloneBorder = new Border();
            cloneBorder.color = color;
            cloneBorder.style = style;

            if (width != null)
            {
                cloneBorder.width = width.Clone();
            }

            return cloneBorder;
        }

        public override string ToString()
        {
            string result = "";

            // Style and color are written only alongside a width, so a border with a null width
            // returns "none".
            if (width != null)
            {
                result += width.ToString();
                result += " ";
                result += EnumUtil.ParseBorderStyle(style);

                if (color != null)
                {
                    result += " ";
                    result += Util.EncodeEscapeCharacters(color);
                }

                return result;
            }

            return "none";
        }

        public Size Width
        {
            get { return width; }
            set { width = value; }
        }

        public BorderStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Color
        {
            get { return color; }
            set { color = value; }
        }
    }
}
