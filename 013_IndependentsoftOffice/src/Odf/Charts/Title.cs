/*
 * Represents a chart title with an optional style, cell range address, svg x and y position and a
 * single text paragraph. An OdfXmlReader feeds it through the internal constructor and Load, or
 * callers set the properties directly. ToString turns the non-null fields back into a chart:title
 * element, and Clone makes an independent copy that has no parent.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
    public class Title : IContentElement
    {
        private string style;
        /// <summary>
        /// Stays null when svg:x is absent or empty, which keeps the attribute out of ToString; y
        /// behaves the same way.
        /// </summary>
        private Size x;
        private Size y;
        private string cellRange;
        private Paragraph paragraph;
        /// <summary>
        /// Written only by the explicit IContentElement.SetParent implementation and not carried
        /// over by Clone.
        /// </summary>
        private IContentElement parent;
        
        public Title()
        {
        }
        
        internal Title(OdfXmlReader reader)
        {
            Load(reader);
        }
        
        /// <summary>
        /// Must start with the reader on the chart:title start element, since the attributes are
        /// taken from the current node before the loop reads further.
        /// </summary>
        private void Load(OdfXmlReader reader)
        {
            style = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            cellRange = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            
            if (xString != null && xString.Length > 0)
            {
                this.x = new Size(xString);
            }
            
            if (yString != null && yString.Length > 0)
            {
                this.y = new Size(yString);
            }
            
            // Consumes nodes up to the chart:title end tag; a self-closing title leaves on the
            // first pass because IsEmptyElement is true there.
            while (true)
            {
                // Every text:p start element replaces the stored paragraph, so with more than one
                // paragraph only the last survives.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    paragraph = new Paragraph(reader);
                }
                
                if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Returns a fresh empty list each time; the paragraph is not exposed as a child.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> internalList = new List<IContentElement>();
            return internalList;
        }
        
        public IContentElement GetParent()
        {
            return parent;
        }
        
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// Size values and the paragraph get their own Clone, strings are shared as immutable
        /// values, and parent is left null on the copy.
        /// </summary>
        public Title Clone()
        {
            Title clone = new Title();
            clone.style = this.style;
            
            if (this.x != null)
            {
                clone.x = this.x.Clone();
            }
            
            if (this.y != null)
            {
                clone.y = this.y.Clone();
            }
            
            clone.cellRange = this.cellRange;
            
            if (this.paragraph != null)
            {
                clone.paragraph = this.paragraph.Clone();
            }
            
            return clone;
        }
        
        /// <summary>
        /// Attributes go out in the order x, y, style, cell range; style and cell range are passed
        /// through OdfWriter.encodeString, while positions use Size.ToString directly.
        /// </summary>
        public override string ToString()
        {
            string xAttribute = "";
            
            if (x != null)
            {
                xAttribute = xAttribute + " svg:x=\"" + x.ToString() + "\"";
            }
            
            if (y != null)
            {
                xAttribute = xAttribute + " svg:y=\"" + y.ToString() + "\"";
            }
            
            if (style != null)
            {
                xAttribute = xAttribute + " chart:style=\"" + OdfWriter.encodeString(style) + "\"";
            }
            
            if (cellRange != null)
            {
                xAttribute = xAttribute + " chart:cell-range-address=\"" + OdfWriter.encodeString(cellRange) + "\"";
            }
            
            // The element always gets an explicit end tag, so an empty title becomes
            // <chart:title></chart:title>.
            string text = "<chart:title" + xAttribute + ">";
            
            if (paragraph != null)
            {
                text = text + paragraph.ToString();
            }
            
            text = text + "</chart:title>";
            return text;
        }
        
        public string Style
        {
            get { return style; }
            set { this.style = value; }
        }
        
        public Size X
        {
            get { return x; }
            set { this.x = value; }
        }
        
        public Size Y
        {
            get { return y; }
            set { this.y = value; }
        }
        
        public string CellRange
        {
            get { return cellRange; }
            set { this.cellRange = value; }
        }
        
        public Paragraph Paragraph
        {
            get { return paragraph; }
            set { this.paragraph = value; }
        }
    }
}
