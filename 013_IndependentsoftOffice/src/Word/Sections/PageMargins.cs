using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
    /// <summary>
    /// Represents page margins.
    /// </summary>
    public  class PageMargins
    {
        /// <summary>
        /// Top and bottom use Int32.MinValue as the "not set" marker rather than -1, so negative
        /// values read from the document survive and are written back out.
        /// </summary>
        int bottom = -2147483648 /*Int32.MinValue*/;
        /// <summary>
        /// For these fields, -1 or any lower value means "not set", and ToString leaves the
        /// attribute out.
        /// </summary>
        int footer = -1;
        int gutter = -1;
        int header = -1;
        int left = -1;
        int right = -1;
        int top = -2147483648 /*Int32.MinValue*/;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PageMargins()
        {

        }

        /// <summary>
        /// Reads the attributes of the current pgMar element, then moves the reader forward. A
        /// missing or empty attribute keeps the field's "not set" value. A malformed number throws
        /// from Parse, and a value outside the Int32 range throws an OverflowException.
        /// </summary>
        internal PageMargins(InternalXmlReader reader)
        {
            string bottomString = reader.XmlReader.GetAttribute("bottom", Namespace.W);
            string footerString = reader.XmlReader.GetAttribute("footer", Namespace.W);
            string gutterString = reader.XmlReader.GetAttribute("gutter", Namespace.W);
            string headerString = reader.XmlReader.GetAttribute("header", Namespace.W);
            string leftString = reader.XmlReader.GetAttribute("left", Namespace.W);
            string rightString = reader.XmlReader.GetAttribute("right", Namespace.W);
            string topString = reader.XmlReader.GetAttribute("top", Namespace.W);

            if(bottomString != null && bottomString.Length > 0)
            {
                // Parsed as a double and then cast, so a fractional value is cut toward zero:
                // "1440.7" becomes 1440 and "-20.5" becomes -20.
                bottom = (int)Double.Parse(bottomString, CultureInfo.InvariantCulture);
            }

            if(footerString != null && footerString.Length > 0)
            {
                footer = Int32.Parse(footerString, CultureInfo.InvariantCulture);
            }

            if(gutterString != null && gutterString.Length > 0)
            {
                gutter = Int32.Parse(gutterString, CultureInfo.InvariantCulture);
            }

            if(headerString != null && headerString.Length > 0)
            {
                header = Int32.Parse(headerString, CultureInfo.InvariantCulture);
            }

            if(leftString != null && leftString.Length > 0)
            {
                left = Int32.Parse(leftString, CultureInfo.InvariantCulture);
            }

            if(rightString != null && rightString.Length > 0)
            {
                right = Int32.Parse(rightString, CultureInfo.InvariantCulture);
            }

            if(topString != null && topString.Length > 0)
            {
                top = (int)Double.Parse(topString, CultureInfo.InvariantCulture);
            }

            // Stops on the pgMar end tag, or on pgMar itself when it is self-closing, so the
            // caller continues after this element. Child nodes are skipped.
            while(true)
            {
                if(reader.XmlReader.LocalName == "pgMar" && reader.XmlReader.NamespaceURI == Namespace.W
                    && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates and returns a copy of this object.
        /// </summary>
        /// <returns>A clone of this object instance.</returns> 
        public PageMargins Clone()
        {
            // Every field is a value type, so this is a full, independent copy.
            PageMargins pageMargins = new PageMargins();
           
            pageMargins.bottom = bottom;
            pageMargins.footer = footer;
            pageMargins.gutter = gutter;
            pageMargins.header = header;
            pageMargins.left = left;
            pageMargins.right = right;
            pageMargins.top = top;

            return pageMargins;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns> 
        public override string ToString()
        {
            // Each attribute is written only when it differs from its "not set" marker. The
            // element is always self-closing, and with nothing set the result is "<w:pgMar/>".
            string attributes = "";

            // Any value above Int32.MinValue is written, including 0 and negative values.
            if(bottom > Int32.MinValue)
            {
                attributes = attributes + " w:bottom=\"" + bottom.ToString() + "\"";
            }

            // Only values of 0 or more are written. Setting the property to a negative value drops
            // the attribute from the output.
            if(footer > -1)
            {
                attributes = attributes + " w:footer=\"" + footer.ToString() + "\"";
            }

            if(gutter > -1)
            {
                attributes = attributes + " w:gutter=\"" + gutter.ToString() + "\"";
            }

            if(header > -1)
            {
                attributes = attributes + " w:header=\"" + header.ToString() + "\"";
            }

            if(left > -1)
            {
                attributes = attributes + " w:left=\"" + left.ToString() + "\"";
            }

            if(right > -1)
            {
                attributes = attributes + " w:right=\"" + right.ToString() + "\"";
            }

            if(top > Int32.MinValue)
            {
                attributes = attributes + " w:top=\"" + top.ToString() + "\"";
            }

            return "<w:pgMar" + attributes + "/>";
        }   

        /// <summary>
        /// Gets or sets the bottom page margin.
        /// </summary>
        public int Bottom
        {
            // Returns Int32.MinValue while the value is unset.
            get{return bottom;}
            set{bottom = value;}
        }

        /// <summary>
        /// Gets or sets the footer page margin.
        /// </summary>
        public int Footer
        {
            // Returns -1 while the value is unset.
            get{return footer;}
            set{footer = value;}
        }

        /// <summary>
        /// Gets or sets the artificial page margin added to the inner edge of the page.
        /// </summary>
        public int Gutter
        {
            get{return gutter;}
            set{gutter = value;}
        }

        /// <summary>
        /// Gets or sets the header page margin.
        /// </summary>
        public int Header
        {
            get{return header;}
            set{header = value;}
        }

        /// <summary>
        /// Gets or sets the left page margin.
        /// </summary>
        public int Left
        {
            get{return left;}
            set{left = value;}
        }

        /// <summary>
        /// Gets or sets the right page margin.
        /// </summary>
        public int Right
        {
            get{return right;}
            set{right = value;}
        }

        /// <summary>
        /// Gets or sets the top page margin.
        /// </summary>
        public int Top
        {
            get{return top;}
            set{top = value;}
        }
    }
}
