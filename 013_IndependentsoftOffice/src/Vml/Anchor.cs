/*
 * Holds a VML client anchor as eight integers: a column and offset for the left and right edges,
 * and a row and offset for the top and bottom. Load reads them from the comma-separated text of an
 * x:Anchor element. ToString writes them in the same order, so its output matches what Load
 * expects. Clone copies all eight int values into a new instance, so the copy shares nothing with
 * the source.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class Anchor
    {
        private int leftColumn;
        private int leftOffset;
        private int topRow;
        private int topOffset;
        private int rightColumn;
        private int rightOffset;
        private int bottomRow;
        private int bottomOffset;
        
        public Anchor()
        {
        }

        /// <summary>
        /// The arguments follow the order of the serialized text. new Anchor(1, 15, 0, 10, 3, 15,
        /// 4, 4) prints as &lt;x:Anchor&gt;1,15,0,10,3,15,4,4&lt;/x:Anchor&gt;.
        /// </summary>
        public Anchor(int leftColumn, int leftOffset, int topRow, int topOffset, int rightColumn, int rightOffset, int bottomRow, int bottomOffset)
        {
            this.leftColumn = leftColumn;
            this.leftOffset = leftOffset;
            this.topRow = topRow;
            this.topOffset = topOffset;
            this.rightColumn = rightColumn;
            this.rightOffset = rightOffset;
            this.bottomRow = bottomRow;
            this.bottomOffset = bottomOffset;
        }
        
        internal Anchor(InternalXmlReader reader)
        {
            Load(reader);
        }
        
        private void Load(InternalXmlReader reader)
        {
            // Reads the element's whole text content, which moves the reader off the start tag. A
            // value like "1, 15, 0, 10, 3, 15, 4, 4" splits into eight items.
            string[] items = reader.XmlReader.ReadElementContentAsString().Split(new char[]{','});

            // Any count other than eight leaves every field at 0. Int32.Parse accepts surrounding
            // spaces but throws FormatException for a non-numeric item. That exception propagates
            // out of the constructor, leaving any earlier fields already set.
            if (items.Length == 8)
            {
                leftColumn = Int32.Parse(items[0]);
                leftOffset = Int32.Parse(items[1]);
                topRow = Int32.Parse(items[2]);
                topOffset = Int32.Parse(items[3]);
                rightColumn = Int32.Parse(items[4]);
                rightOffset = Int32.Parse(items[5]);
                bottomRow = Int32.Parse(items[6]);
                bottomOffset = Int32.Parse(items[7]);
            }
            
            // The loop then advances until the reader stands on an Anchor node in the Excel
            // namespace that is an end tag or an empty element.
            while (true)
            {
                if (reader.XmlReader.LocalName == "Anchor" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }
        
        public Anchor Clone()
        {
            Anchor anchor = new Anchor();
            anchor.leftColumn = leftColumn;
            anchor.leftOffset = leftOffset;
            anchor.topRow = topRow;
            anchor.topOffset = topOffset;
            anchor.rightColumn = rightColumn;
            anchor.rightOffset = rightOffset;
            anchor.bottomRow = bottomRow;
            anchor.bottomOffset = bottomOffset;
            return anchor;
        }
        
        public override string ToString()
        {
            // The x prefix is not declared here. The enclosing XML must bind it to the Excel
            // namespace for Load's namespace check to match on re-reading.
            string value = "<x:Anchor>";
            value = value + leftColumn.ToString() + "," + leftOffset.ToString() + "," + topRow.ToString() + "," + topOffset.ToString() + "," + rightColumn.ToString() + "," + rightOffset.ToString() + "," + bottomRow.ToString() + "," + bottomOffset.ToString();
            value = value + "</x:Anchor>";
            return value;
        }
        
        /// <summary>
        /// Gets or sets the left column.
        /// </summary>
        public int LeftColumn
        {
            get { return leftColumn; }
            set { this.leftColumn = value; }
        }

        /// <summary>
        /// Gets or sets the left offset.
        /// </summary>
        public int LeftOffset
        {
            get { return leftOffset; }
            set { this.leftOffset = value; }
        }
        
        /// <summary>
        /// Gets or sets the top row.
        /// </summary>
        public int TopRow
        {
            get { return topRow; }
            set { this.topRow = value; }
        }

        /// <summary>
        /// Gets or sets the top offset.
        /// </summary>
        public int TopOffset
        {
            get { return topOffset; }
            set { this.topOffset = value; }
        }

        /// <summary>
        /// Gets or sets the right column.
        /// </summary>
        public int RightColumn
        {
            get { return rightColumn; }
            set { this.rightColumn = value; }
        }

        /// <summary>
        /// Gets or sets the right offset.
        /// </summary>
        public int RightOffset
        {
            get { return rightOffset; }
            set { this.rightOffset = value; }
        }

        /// <summary>
        /// Gets or sets the bottom row.
        /// </summary>
        public int BottomRow
        {
            get { return bottomRow; }
            set { this.bottomRow = value; }
        }

        /// <summary>
        /// Gets or sets the bottom offset.
        /// </summary>
        public int BottomOffset
        {
            get { return bottomOffset; }
            set { this.bottomOffset = value; }
        }
    }
}
