/*
 * Holds the three sizes of a double border line: the inner line width, the gap between the lines
 * and the outer line width. It reads and writes them as three space-separated values.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class BorderLineWidth
	{
        private Size innerLineWidth;
        private Size distance;
        private Size outerLineWidth;

        public BorderLineWidth()
        {
        }

        public BorderLineWidth(Size innerLineWidth, Size distance, Size outerLineWidth)
        {
            this.innerLineWidth = innerLineWidth;
            this.distance = distance;
            this.outerLineWidth = outerLineWidth;
        }

        /// <summary>
        /// Only input with exactly three tokens is parsed, such as "0.02cm 0.03cm 0.02cm", which
        /// gives inner, distance and outer in that order. Any other input leaves all three fields
        /// null.
        /// </summary>
        public BorderLineWidth(string borderLintWidth)
        {
            if (borderLintWidth != null)
            {
                string[] array = borderLintWidth.Split();

                if (array.Length == 3)
                {
                    innerLineWidth = new Size(array[0]);
                    distance = new Size(array[1]);
                    outerLineWidth = new Size(array[2]);
                }
            }
        }

        /// <summary>
        /// Each non-null size is cloned, and nulls stay null, so a partly filled instance is copied
        /// as it is.
        /// </summary>
        public BorderLineWidth Clone()
        {
            BorderLineWidth borderLineWidth = new BorderLineWidth();

            if (distance != null)
            {
                borderLineWidth.distance = distance.Clone();
            }

            if (innerLineWidth != null)
            {
                borderLineWidth.innerLineWidth = innerLineWidth.Clone();
            }

            if (outerLineWidth != null)
            {
                borderLineWidth.outerLineWidth = outerLineWidth.Clone();
            }

            return borderLineWidth;
        }

        /// <summary>
        /// Writes nothing unless all three sizes are set, because the value is only meaningful as a
        /// complete triple.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            if (innerLineWidth != null && distance != null && outerLineWidth != null)
            {
                result += innerLineWidth.ToString();
                result += " " + distance.ToString();
                result += " " + outerLineWidth.ToString();
            }

            return result;
        }

        public Size InnerLineWidth
        {
            get
            {
                return innerLineWidth;
            }

            set
            {
                innerLineWidth = value;
            }
        }

        public Size Distance
        {
            get
            {
                return distance;
            }

            set
            {
                distance = value;
            }
        }

        public Size OuterLineWidth
        {
            get
            {
                return outerLineWidth;
            }

            set
            {
                outerLineWidth = value;
            }
        }
	}
}
