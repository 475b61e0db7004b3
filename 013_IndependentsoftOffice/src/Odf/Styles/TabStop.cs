/*
 * Holds the settings of one tab stop as optional strings and enum values, and writes them out as a
 * single self-closing style:tab-stop XML element. Nothing is parsed here. Callers fill the fields
 * through the properties, and ToString reads them only when it builds the markup. A string counts
 * as unset when it is null, and an enum when it equals None. Unset values produce no attribute, so
 * a fresh instance renders with no attributes at all.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public class TabStop
    {
        private string position;
        private string delimiter;
        private string leaderLineWidth;
        private string leaderLineColor;
        private string leaderText;
        private string leaderTextStyle;
        /// <summary>
        /// None marks these enum fields as unset, and ToString skips any of them that still holds
        /// it.
        /// </summary>
        private TabStopType type = TabStopType.None;
        private LineType leaderLineType = LineType.None;
        private LineStyle leaderLineStyle = LineStyle.None;

        public TabStop()
        {
        }

        /// <summary>
        /// Copies every field into a new instance. All fields are strings or enums, so the copy
        /// holds no reference to a mutable object of this one.
        /// </summary>
        public TabStop Clone()
        {
            TabStop tabStop = new TabStop();
            tabStop.delimiter = this.delimiter;
            tabStop.leaderLineColor = this.leaderLineColor;
            tabStop.leaderLineStyle = this.leaderLineStyle;
            tabStop.leaderLineType = this.leaderLineType;
            tabStop.leaderLineWidth = this.leaderLineWidth;
            tabStop.leaderText = this.leaderText;
            tabStop.leaderTextStyle = this.leaderTextStyle;
            tabStop.position = this.position;
            tabStop.type = this.type;
            return tabStop;
        }

        /// <summary>
        /// Appends one attribute per set field in a fixed order, each followed by a space, then
        /// wraps them in the element. String values pass through Conversion.Remove and enum values
        /// through Conversion.ToString before being quoted. With nothing set, the result is
        /// &lt;style:tab-stop /&gt;.
        /// </summary>
        public override string ToString()
        {
            string tabStop = "";

            // Only null skips a string attribute. The check does not look at the length, so any
            // non-null value is written.
            if (position != null)
            {
                tabStop = tabStop + "style:position=\"" + Conversion.Remove(position) + "\" ";
            }

            if (type != TabStopType.None)
            {
                tabStop = tabStop + "style:type=\"" + Conversion.ToString(type) + "\" ";
            }

            if (delimiter != null)
            {
                tabStop = tabStop + "style:char=\"" + Conversion.Remove(delimiter) + "\" ";
            }

            if (leaderLineType != LineType.None)
            {
                tabStop = tabStop + "style:leader-type=\"" + Conversion.ToString(leaderLineType) + "\" ";
            }

            if (leaderLineStyle != LineStyle.None)
            {
                tabStop = tabStop + "style:leader-style=\"" + Conversion.ToString(leaderLineStyle) + "\" ";
            }

            if (leaderLineWidth != null)
            {
                tabStop = tabStop + "style:leader-width=\"" + Conversion.Remove(leaderLineWidth) + "\" ";
            }

            if (leaderLineColor != null)
            {
                tabStop = tabStop + "style:leader-color=\"" + Conversion.Remove(leaderLineColor) + "\" ";
            }

            if (leaderText != null)
            {
                tabStop = tabStop + "style:leader-text=\"" + Conversion.Remove(leaderText) + "\" ";
            }

            if (leaderTextStyle != null)
            {
                tabStop = tabStop + "style:leader-text-style=\"" + Conversion.Remove(leaderTextStyle) + "\" ";
            }

            // The trailing space after the last attribute ends up just before the closing />.
            return "<style:tab-stop " + tabStop + "/>";
        }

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
