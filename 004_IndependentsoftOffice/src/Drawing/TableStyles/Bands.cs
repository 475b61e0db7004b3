using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a first color band for row striping style. Banding always has a band color followed by an equivalent white or transparent band color.
    /// </summary>
    public class Band1Horizontal
    {
        /// <summary>
        /// The text style and the cell style are the only two children that are kept; anything else
        /// inside band1H is skipped.
        /// </summary>
        private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// A parameter-less constructor that creates an empty band1 horizontal.
        /// </summary>
        public Band1Horizontal()
        {     
        }

        internal Band1Horizontal(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the band1H start tag. The loop stops at its end tag, or at once if
        /// the tag is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "band1H";

            while (true)
            {
                if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())  
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current band1 horizontal.
        /// </summary>
        /// <returns>A deep copy of the current band1 horizontal.</returns>		
        public Band1Horizontal Clone()
        {
            // Children that are null stay null in the copy, and the others are cloned so the copy
            // can be edited independently.
            Band1Horizontal band1Horizontal = new Band1Horizontal();

            if (tableCellStyle != null)
            {
                band1Horizontal.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                band1Horizontal.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return band1Horizontal;
        }

        /// <summary>
        /// Returns a XML string of the current band1 horizontal.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The text style is written before the cell style, whatever order they were read in.
            string band1Horizontal = "<a:band1H>";

            if (tableCellTextStyle != null)
            {
                band1Horizontal += tableCellTextStyle.ToString();
            }
    
            if (tableCellStyle != null)
            {
                band1Horizontal += tableCellStyle.ToString();
            }

            band1Horizontal += "</a:band1H>";

            return band1Horizontal;
        }

        /// <summary>
        /// Gets or sets the table cell style associated with the current band1 horizontal.
        /// </summary>		
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets the table cell text style associated with the current band1 horizontal.
        /// </summary>		
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }

    /// <summary>
    /// Represents a first color band for column striping style. Banding always has a band color followed by an equivalent white or transparent band color.
    /// </summary>
    public class Band1Vertical
    {
        private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// A parameter-less constructor that creates an empty band1 vertical.
        /// </summary>
        public Band1Vertical()
        {
        }

        internal Band1Vertical(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Works like the horizontal band but stops at band1V. A second tcStyle or tcTxStyle
        /// replaces the first.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "band1V";

            while (true)
            {
                if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())  
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current band1 vertical.
        /// </summary>
        /// <returns>A deep copy of the current band1 vertical.</returns>		
        public Band1Vertical Clone()
        {
            Band1Vertical band1Vertical = new Band1Vertical();

            if (tableCellStyle != null)
            {
                band1Vertical.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                band1Vertical.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return band1Vertical;
        }

        /// <summary>
        /// Returns a XML string of the current band1 vertical.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The text style comes first, then the cell style; with neither set, the output is an
            // empty <a:band1V></a:band1V> pair.
            string band1Vertical = "<a:band1V>";

            if (tableCellTextStyle != null)
            {
                band1Vertical += tableCellTextStyle.ToString();
            }
    
            if (tableCellStyle != null)
            {
                band1Vertical += tableCellStyle.ToString();
            }

            band1Vertical += "</a:band1V>";

            return band1Vertical;
        }

        /// <summary>
        /// Gets or sets the table cell style associated with the current band1 vertical.
        /// </summary>		
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets the table cell text style associated with the current band1 vertical.
        /// </summary>		
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }

    /// <summary>
    /// Represents a second color band for row striping style. Banding always has a band color followed by an equivalent white or transparent band color.
    /// </summary>
    public class Band2Horizontal
    {
        private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// A parameter-less constructor that creates an empty band2 horizontal.
        /// </summary>
        public Band2Horizontal()
        {
        }

        internal Band2Horizontal(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops at the band2H end tag, or on a self-closing band2H start tag, so the reader is
        /// left on this element's closing node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "band2H";

            while (true)
            {
                if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())  
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current band2 horizontal.
        /// </summary>
        /// <returns>A deep copy of the current band2 horizontal.</returns>		
        public Band2Horizontal Clone()
        {
            Band2Horizontal band2Horizontal = new Band2Horizontal();

            if (tableCellStyle != null)
            {
                band2Horizontal.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                band2Horizontal.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return band2Horizontal;
        }

        /// <summary>
        /// Returns a XML string of the current band2 horizontal.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The text style always comes before the cell style, and nothing is left out when both
            // are null.
            string band2Horizontal = "<a:band2H>";

            if (tableCellTextStyle != null)
            {
                band2Horizontal += tableCellTextStyle.ToString();
            }

            if (tableCellStyle != null)
            {
                band2Horizontal += tableCellStyle.ToString();
            }

            band2Horizontal += "</a:band2H>";
 
            return band2Horizontal;
        }

        /// <summary>
        /// Gets or sets the table cell style associated with the current band2 horizontal.
        /// </summary>		
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets the table cell text style associated with the current band2 horizontal.
        /// </summary>		
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }

    /// <summary>
    /// Represents a second color band for column striping style. Banding always has a band color followed by an equivalent white or transparent band color.
    /// </summary>
    public class Band2Vertical
    {
        private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// A parameter-less constructor that creates an empty band2 vertical.
        /// </summary>
        public Band2Vertical()
        {
        }

        internal Band2Vertical(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops at band2V. The element tested by the end check has to match the one the reader
        /// started on, or the loop would run on past the parent.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "band2V";

            while (true)
            {
                if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())  
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current band2 vertical.
        /// </summary>
        /// <returns>A deep copy of the current band2 vertical.</returns>		
        public Band2Vertical Clone()
        {
            Band2Vertical band2Vertical = new Band2Vertical();

            if (tableCellStyle != null)
            {
                band2Vertical.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                band2Vertical.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return band2Vertical;
        }

        /// <summary>
        /// Returns a XML string of the current band2 vertical.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The output order is fixed as text style, then cell style, and the empty pair is
            // still written when both are unset.
            string band2Vertical = "<a:band2V>";

            if (tableCellTextStyle != null)
            {
                band2Vertical += tableCellTextStyle.ToString();
            }
    
            if (tableCellStyle != null)
            {
                band2Vertical += tableCellStyle.ToString();
            }

            band2Vertical += "</a:band2V>";

            return band2Vertical;
        }

        /// <summary>
        /// Gets or sets the table cell style associated with the current band2 vertical.
        /// </summary>		
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets the table cell text style associated with the current band2 vertical.
        /// </summary>		
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }
}
