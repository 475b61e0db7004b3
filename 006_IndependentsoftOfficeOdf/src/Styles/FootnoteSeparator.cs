/*
 * Represents a footnote separator line: it reads the attributes of a style:footnote-sep element
 * and writes them back as a self-closing element. Parse reads all seven attributes while the
 * reader is still on the start tag, then skips nodes until the element ends, ignoring any content.
 * ToString writes only the attributes that are set; null marks an unset Size or color, and None
 * marks an unset line style or adjustment. Clone copies the enums and color directly and clones
 * each non-null Size.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class FootnoteSeparator
    {
        /// <summary>
        /// Null means the attribute is absent and is left out of ToString.
        /// </summary>
        private Size width;
        private Size relativeWidth;
        private string color;
        private LineStyle lineStyle;
        private Adjustment adjustment;
        private Size distanceBeforeSeparator;
        private Size distanceAfterSeparator;

        public FootnoteSeparator()
        {
        }

        /// <summary>
        /// The reader must be on the footnote-sep start tag, because the attributes are read from
        /// the current node.
        /// </summary>
        internal FootnoteSeparator(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "footnote-sep";
            string nameSpace = Namespace.Style;

            // All attributes are read before any Read call, since XmlReader.GetAttribute works on
            // the current node and would see a different node once the reader moves.
            string colorValue = reader.XmlReader.GetAttribute("color", Namespace.Style);
            string widthValue = reader.XmlReader.GetAttribute("width", Namespace.Style);
            string relativeWidthValue = reader.XmlReader.GetAttribute("rel-width", Namespace.Style);
            string lineStyleValue = reader.XmlReader.GetAttribute("line-style", Namespace.Style);
            string adjustmentValue = reader.XmlReader.GetAttribute("adjustment", Namespace.Style);
            string distanceBeforeSeparatorValue = reader.XmlReader.GetAttribute("distance-before-sep", Namespace.Style);
            string distanceAfterSeparatorValue = reader.XmlReader.GetAttribute("distance-after-sep", Namespace.Style);

            // An empty attribute is treated as absent. For example, color="" leaves color null,
            // and ToString then omits it.
            if (colorValue != null && colorValue.Length > 0)
            {
                color = colorValue;
            }

            if (widthValue != null && widthValue.Length > 0)
            {
                width = new Size(widthValue);
            }

            if (relativeWidthValue != null && relativeWidthValue.Length > 0)
            {
                relativeWidth = new Size(relativeWidthValue);
            }

            if (lineStyleValue != null && lineStyleValue.Length > 0)
            {
                lineStyle = EnumUtil.ParseLineStyle(lineStyleValue);
            }

            if (adjustmentValue != null && adjustmentValue.Length > 0)
            {
                adjustment = EnumUtil.ParseAdjustment(adjustmentValue);
            }

            if (distanceBeforeSeparatorValue != null && distanceBeforeSeparatorValue.Length > 0)
            {
                distanceBeforeSeparator = new Size(distanceBeforeSeparatorValue);
            }

            if (distanceAfterSeparatorValue != null && distanceAfterSeparatorValue.Length > 0)
            {
                distanceAfterSeparator = new Size(distanceAfterSeparatorValue);
            }

            // Child content is skipped and lost. The loop stops on the end tag, or on the start
            // tag when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each Size is cloned, so editing a size on the copy does not affect the original. Enum
        /// values and the color string are copied as they are.
        /// </summary>
        public FootnoteSeparator Clone()
        {
            FootnoteSeparator copy = new FootnoteSeparator();
            copy.adjustment = adjustment;
            copy.color = color;

            if (distanceAfterSeparator != null)
            {
                copy.distanceAfterSeparator = distanceAfterSeparator.Clone();
            }

            if (distanceBeforeSeparator != null)
            {
                copy.distanceBeforeSeparator = distanceBeforeSeparator.Clone();
            }
            copy.lineStyle = lineStyle;

            if (relativeWidth != null)
            {
                copy.relativeWidth = relativeWidth.Clone();
            }

            if (width != null)
            {
                copy.width = width.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Attributes are written in a fixed order, whatever order they were read in. With nothing
        /// set, the result is "&lt;style:footnote-sep/&gt;"; with only Color set to "red", it is
        /// "&lt;style:footnote-sep style:color="red"/&gt;".
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (width != null)
            {
                value += " style:width=\"" + width.ToString() + "\"";
            }

            if (relativeWidth != null)
            {
                value += " style:rel-width=\"" + relativeWidth.ToString() + "\"";
            }

            if (color != null)
            {
                // Only the free-text color is passed through EncodeEscapeCharacters; Size values
                // are written with their own ToString.
                value += " style:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
            }

            // None means unset, so a line style or adjustment equal to None is never written.
            if (lineStyle != LineStyle.None)
            {
                value += " style:line-style=\"" + EnumUtil.ParseLineStyle(lineStyle) + "\"";
            }

            if (adjustment != Adjustment.None)
            {
                value += " style:adjustment=\"" + EnumUtil.ParseAdjustment(adjustment) + "\"";
            }

            if (distanceBeforeSeparator != null)
            {
                value += " style:distance-before-sep=\"" + distanceBeforeSeparator.ToString() + "\"";
            }

            if (distanceAfterSeparator != null)
            {
                value += " style:distance-after-sep=\"" + distanceAfterSeparator.ToString() + "\"";
            }

            return "<style:footnote-sep" + value + "/>";
        }

        public Size Width
        {
            get { return width; }
            set { width = value; }
        }

        public Size RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        public LineStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        public Adjustment Adjustment
        {
            get { return adjustment; }
            set { adjustment = value; }
        }

        public Size DistanceBeforeSeparator
        {
            get { return distanceBeforeSeparator; }
            set { distanceBeforeSeparator = value; }
        }

        public Size DistanceAfterSeparator
        {
            get { return distanceAfterSeparator; }
            set { distanceAfterSeparator = value; }
        }
    }
}
