using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents chart page margins.
    /// </summary>
    public class PageMargins
    {
        private double bottom = Double.MinValue;
        private double footer = Double.MinValue;
        private double header = Double.MinValue;
        private double left = Double.MinValue;
        private double right = Double.MinValue;
        private double top = Double.MinValue;

        /// <summary>
        /// Initializes properties.
        /// </summary>
        public PageMargins()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the pageMargins element, which carries its values
        /// as attributes and not as children.
        /// </summary>
        internal PageMargins(FileReader reader)
        {
            ParseAttributes(reader);
        }

        private void ParseAttributes(FileReader reader)
        {
            string endElement = "pageMargins";
            while(true)
            {
                // Attributes are read on every node up to the end tag; nodes other than
                // pageMargins have none of these names, so GetAttribute returns null for them and
                // the values are kept.
                string b = reader.XmlReader.GetAttribute("b");
                string f = reader.XmlReader.GetAttribute("footer");
                string h = reader.XmlReader.GetAttribute("header");
                string l = reader.XmlReader.GetAttribute("l");
                string r = reader.XmlReader.GetAttribute("r");
                string t = reader.XmlReader.GetAttribute("t");

                if (b != null && b.Length > 0)
                {
                    // Invariant culture keeps "0.75" reading as 0.75 on machines whose culture
                    // uses a decimal comma; a malformed value throws.
                    bottom = Double.Parse(b, CultureInfo.InvariantCulture);
                }

                if (f != null && f.Length > 0)
                {
                    footer = Double.Parse(f, CultureInfo.InvariantCulture);
                }

                if (h != null && h.Length > 0)
                {
                    header = Double.Parse(h, CultureInfo.InvariantCulture);
                }

                if (l != null && l.Length > 0)
                {
                    left = Double.Parse(l, CultureInfo.InvariantCulture);
                }

                if (r != null && r.Length > 0)
                {
                    right = Double.Parse(r, CultureInfo.InvariantCulture);
                }

                if (t != null && t.Length > 0)
                {
                    top = Double.Parse(t, CultureInfo.InvariantCulture);
                }

                // A self-closing pageMargins stops on its first pass, after its attributes have
                // been read.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == XmlNamespace.Chart && ((reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public PageMargins Clone()
        {
            PageMargins copy = new PageMargins();
            copy.bottom = bottom;
            copy.footer = footer;
            copy.header = header;
            copy.left = left;
            copy.right = right;
            copy.top = top;
            
            return copy;
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // Only margins greater than double.MinValue are written, each followed by a space;
            // with none set, the result is "<c:pageMargins />".
            string returnValue = "";

            // The attribute order l, r, t, b, header, footer is fixed and does not follow the
            // parsed order.
            if (left > Double.MinValue)
            {
                returnValue += "l=\"" + left.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (right > Double.MinValue)
            {
                returnValue += "r=\"" + right.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (top > Double.MinValue)
            {
                returnValue += "t=\"" + top.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (bottom > Double.MinValue)
            {
                returnValue += "b=\"" + bottom.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (header > Double.MinValue)
            {
                returnValue += "header=\"" + header.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (footer > Double.MinValue)
            {
                returnValue += "footer=\"" + footer.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            returnValue = "<c:pageMargins " + returnValue + "/>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets bottom chart page margin in inches.
        /// </summary>
        public double Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        /// <summary>
        /// Gets or sets footer chart page margin in inches.
        /// </summary>
        public double Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        /// <summary>
        /// Gets or sets header chart page margin in inches.
        /// </summary>
        public double Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Gets or sets left chart page margin in inches.
        /// </summary>
        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        /// <summary>
        /// Gets or sets right chart page margin in inches.
        /// </summary>
        public double Right
        {
            get { return right; }
            set { right = value; }
        }

        /// <summary>
        /// Gets or sets top chart page margin in inches.
        /// </summary>
        public double Top
        {
            get { return top; }
            set { top = value; }
        }
    }
}
