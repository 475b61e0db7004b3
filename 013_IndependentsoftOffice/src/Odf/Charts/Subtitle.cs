/*
 * Represents a chart subtitle that holds an optional style name, cell range address, x and y
 * position and one text paragraph, and carries them between the OdfXmlReader and XML text. The
 * internal constructor fills the fields through Load, and the public constructor and properties
 * let callers build one by hand. ToString writes every non-null field back out as a chart:subtitle
 * element, and Clone makes a detached copy.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
    public class Subtitle : IContentElement
    {
        private string style;
        /// <summary>
        /// Null when svg:x is missing or empty in the source, and a null position is left out of
        /// ToString; y follows the same rule.
        /// </summary>
        private Size x;
        private Size y;
        private string cellRange;
        private Paragraph paragraph;
        /// <summary>
        /// Assigned only through the explicit IContentElement.SetParent, so callers must go through
        /// the interface; Clone does not copy it.
        /// </summary>
        private IContentElement parent;
        
        public Subtitle()
        {
        }
        
        internal Subtitle(OdfXmlReader reader)
        {
            Load(reader);
        }
        
        /// <summary>
        /// The reader must already sit on the chart:subtitle start element, because all four
        /// attributes are read from the current node before any Read call moves it.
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
            
            // Advances node by node until the closing chart:subtitle tag; for a self-closing
            // subtitle the first pass breaks at once because IsEmptyElement is true on the start
            // node.
            while (true)
            {
                // Each text:p start element builds a new Paragraph from the shared reader, so if
                // several paragraphs appear only the last one is kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    paragraph = new Paragraph(reader);
                }
                
                if (reader.XmlReader.LocalName == "subtitle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Builds a new empty list on every call, so the paragraph is never reported as a child
        /// content element.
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
        /// Sizes and the paragraph are copied through their own Clone methods, strings are shared
        /// because they are immutable, and the copy starts with a null parent.
        /// </summary>
        public Subtitle Clone()
        {
            Subtitle clone = new Subtitle();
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
        /// Attributes are appended in the fixed order x, y, style, cell range, and only the two
        /// string values pass through OdfWriter.encodeString.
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
            
            // A separate closing tag is always written, so a subtitle with every field null
            // produces <chart:subtitle></chart:subtitle>.
            string text = "<chart:subtitle" + xAttribute + ">";
            
            if (paragraph != null)
            {
                text = text + paragraph.ToString();
            }
            
            text = text + "</chart:subtitle>";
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
