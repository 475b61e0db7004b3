/*
 * Holds the six page margins of a c:pageMargins element, read as invariant-culture doubles from
 * the b, footer, header, l, r and t attributes and written back as one self-closing element.
 * Double.MinValue serves as the unset marker for each margin, so Parse leaves absent attributes at
 * that value and ToString skips them. Parse reads every attribute before its loop moves the reader
 * to the element's end.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class PageMargins 
    {
        /// <summary>
        /// Every margin starts at Double.MinValue; since all real values compare greater, the &gt;
        /// Double.MinValue tests in ToString separate set from unset.
        /// </summary>
        private double bottom = Double.MinValue;
        private double footer = Double.MinValue;
        private double header = Double.MinValue;
        private double left = Double.MinValue;
        private double right = Double.MinValue;
        private double top = Double.MinValue;
      
        public PageMargins()
        {
        }

        internal PageMargins(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "pageMargins";

            string bottomString = reader.XmlReader.GetAttribute("b");
            string footerString = reader.XmlReader.GetAttribute("footer");
            string headerString = reader.XmlReader.GetAttribute("header");
            string leftString = reader.XmlReader.GetAttribute("l");
            string rightString = reader.XmlReader.GetAttribute("r");
            string topString = reader.XmlReader.GetAttribute("t");
                     
            // Absent or empty attributes are skipped; text that is not a number in invariant form,
            // such as "0,75", makes Double.Parse throw.
            if (bottomString != null && bottomString.Length > 0)
            {
                bottom = Double.Parse(bottomString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (footerString != null && footerString.Length > 0)
            {
                footer = Double.Parse(footerString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (headerString != null && headerString.Length > 0)
            {
                header = Double.Parse(headerString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (leftString != null && leftString.Length > 0)
            {
                left = Double.Parse(leftString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (rightString != null && rightString.Length > 0)
            {
                right = Double.Parse(rightString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (topString != null && topString.Length > 0)
            {
                top = Double.Parse(topString, System.Globalization.CultureInfo.InvariantCulture);
            }

            // No child elements are read; the loop only advances to the end tag, or exits at once
            // when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PageMargins Clone()
        {
            // All fields are doubles, so a memberwise copy through the initializer yields an
            // independent clone.
            return new PageMargins { bottom = bottom, footer = footer, header = header, left = left, right = right, top = top };
        }

        public override string ToString()
        {
            string xml = "";

            // Attributes are written in the order l, r, t, b, header, footer, which differs from
            // the order they are read; a left margin of 0.7 becomes l="0.7" on any machine because
            // the invariant culture keeps the dot.
            if (left > Double.MinValue)
            {
                xml += " l=\"" + left.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (right > Double.MinValue)
            {
                xml += " r=\"" + right.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (top > Double.MinValue)
            {
                xml += " t=\"" + top.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (bottom > Double.MinValue)
            {
                xml += " b=\"" + bottom.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (header > Double.MinValue)
            {
                xml += " header=\"" + header.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Zero and negative margins are written; only Double.MinValue itself is left out.
            if (footer > Double.MinValue)
            {
                xml += " footer=\"" + footer.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // With no margins set the result is the bare <c:pageMargins/>.
            return "<c:pageMargins" + xml + "/>";
        }

        /// <summary>
        /// Assigning Double.MinValue here clears the margin so it is no longer written.
        /// </summary>
        public double Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        public double Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        public double Header
        {
            get { return header; }
            set { header = value; }
        }

        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        public double Right
        {
            get { return right; }
            set { right = value; }
        }

        public double Top
        {
            get { return top; }
            set { top = value; }
        }
    }
}
