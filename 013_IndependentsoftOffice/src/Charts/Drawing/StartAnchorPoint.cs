/*
 * Stores a point's x and y as doubles, copies them in Clone and writes each set coordinate as a
 * child element in ToString.
 */
using System.Globalization;

namespace Independentsoft.Office.Charts.Drawing
{
    public partial class StartAnchorPoint
    {
        /// <summary>
        /// -1 marks a coordinate as unset; ToString writes a value only when it is above -1, so -1
        /// or any lower value, such as -2.5, is left out.
        /// </summary>
        private double x = -1;
        private double y = -1;

        public StartAnchorPoint()
        {
        }

        internal StartAnchorPoint( XmlTextReaderEx reader )
        {
            Parse( reader );
        }

        public StartAnchorPoint Clone()
        {
            StartAnchorPoint clone = new StartAnchorPoint();

            clone.x = x;
            clone.y = y;

            return clone;
        }

        public override string ToString()
        {
            string str = "";

            // With x = 0.25 and y unset, the result is "<a:x>0.25</a:x>".
            if (x > -1)
            {
                str += "<a:x>" + x.ToString(CultureInfo.InvariantCulture) + "</a:x>";
            }

            if (y > -1)
            {
                str += "<a:y>" + y.ToString(CultureInfo.InvariantCulture) + "</a:y>";
            }

            str += "";

            return str;
        }

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
    }
}
