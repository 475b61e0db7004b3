using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the size of a presentation element contained within a graphic frame.
    /// </summary>
    public class Extents
    {
        private Unit width;
        private Unit height;

        /// <summary>
        /// Initializes a new instance of the Extents class.
        /// </summary>
        public Extents()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Extents class.
        /// </summary>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        public Extents(Unit width, Unit height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Initializes a new instance of the Extents class.
        /// </summary>
        /// <param name="width">Width in English Metric Units</param>
        /// <param name="height">Height in English Metric Units</param>
        public Extents(long width, long height)
        {
            // Both raw numbers are taken as English Metric Units, the same unit ToString writes
            // into cx and cy.
            this.width = new Unit(width, UnitType.EnglishMetricUnit);
            this.height = new Unit(height, UnitType.EnglishMetricUnit);
        }

        internal Extents(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// There are no child elements of interest; the loop only advances the reader to the end of
        /// the ext element. Because the check runs before Read, a self-closing ext element stops at
        /// once.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endTag = "ext";

            string width = reader.XmlReader.GetAttribute("cx");
            string height = reader.XmlReader.GetAttribute("cy");

            if (width != null && width.Length > 0)
            {
                // An attribute that is missing or empty leaves that dimension null, and ToString
                // then omits it.
                this.width = new Unit(width);
            }

            if (height != null && height.Length > 0)
            {
                this.height = new Unit(height);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public Extents Clone()
        {
            Extents value = new Extents();

            if(height != null)
            {
                value.height = height.Clone();
            }

            if(width != null)
            {
                value.width = width.Clone();
            }

            return value;
        }

        /// <summary>
        /// Returns drawingML content as string.
        /// </summary>
        public override string ToString()
        {
            string startTag = "";

            if (width != null)
            {
                // Each dimension is converted to English Metric Units on output, whatever unit it
                // was created in.
                startTag += " cx=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (height != null)
            {
                startTag += " cy=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<a:ext" + startTag + "/>";
        }

        /// <summary>
        /// Gets or sets width.
        /// </summary>
        public Unit Width
        {
            get { return width; }
            set { this.width = value; }
        }

        /// <summary>
        /// Gets or sets height.
        /// </summary>
        public Unit Height
        {
            get { return height; }
            set { this.height = value; }
        }
    }
}
