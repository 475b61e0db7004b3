/*
 * Holds the three lengths of a double border line (inner line, gap and outer line), parsed from
 * and written as a space-separated triple such as "0.002cm 0.035cm 0.002cm".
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
        /// Only input with exactly three parts is parsed. Null or any other count leaves all three
        /// sizes null.
        /// </summary>
        public BorderLineWidth(string borderLintWidth)
        {
            if (borderLintWidth != null)
            {
                // Split(null) splits on each white-space character, so doubled spaces add empty
                // parts and change the count.
                string[] values = borderLintWidth.Split(null);

                if (values.Length == 3)
                {
                    innerLineWidth = new Size(values[0]);
                    distance = new Size(values[1]);
                    outerLineWidth = new Size(values[2]);                   
                }
            }
        }

        /// <summary>
        /// Each Size is cloned, so editing a length on the copy leaves the original unchanged. Null
        /// sizes stay null.
        /// </summary>
        public BorderLineWidth Clone()
        {
            BorderLineWidth cloneBorderLineWidth = new BorderLineWidth();

            if (distance != null)
            {
                cloneBorderLineWidth.distance = distance.Clone();
            }
            if (innerLineWidth != null)
            {
                cloneBorderLineWidth.innerLineWidth = innerLineWidth.Clone();
            }
            if (outerLineWidth != null)
            {
                cloneBorderLineWidth.outerLineWidth = outerLineWidth.Clone();
            }

            return cloneBorderLineWidth;
        }

        public override string ToString()
        {
            string result = "";

            // The triple is written only when all three lengths are present. If any is null, the
            // result is an empty string.
            if (innerLineWidth != null && distance != null && outerLineWidth != null)
            {
                result += innerLineWidth.ToString();
                result += " ";
                result += distance.ToString();
                result += " ";
                result += outerLineWidth.ToString();

                return result;
            }

            return result;
        }

        public Size InnerLineWidth
        {
            get { return innerLineWidth; }
            set { innerLineWidth = value; }
        }

        public Size Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        public Size OuterLineWidth
        {
            get { return outerLineWidth; }
            set { outerLineWidth = value; }
        }
    }
}
