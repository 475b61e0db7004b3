/*
 * Represents a chart wall element that keeps only a style name and an svg width. Load reads those
 * two attributes and then skips every node up to the end of the element, so child content is not
 * kept. ToString writes a self-closing chart:wall, and Clone copies both fields without the
 * parent.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
    public class Wall : IContentElement
    {
        /// <summary>
        /// Null when svg:width is missing or empty, which leaves the width attribute out of
        /// ToString.
        /// </summary>
        private Size width;
        private string style;
        private IContentElement parent;
        
        public Wall()
        {
        }
        
        internal Wall(OdfXmlReader reader)
        {
            Load(reader);
        }
        
        /// <summary>
        /// The reader has to be on the chart:wall start element, because both attributes come from
        /// the current node.
        /// </summary>
        private void Load(OdfXmlReader reader)
        {
            style = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            
            if (widthString != null && widthString.Length > 0)
            {
                this.width = new Size(widthString);
            }
            
            // Nodes inside the wall are read and discarded; a self-closing wall ends the loop on
            // the first pass through IsEmptyElement.
            while (true)
            {
                if (reader.XmlReader.LocalName == "wall" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Always a new empty list, since a wall keeps no children.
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
        /// The width is copied through Size.Clone, the style string is shared, and the copy has no
        /// parent.
        /// </summary>
        public Wall Clone()
        {
            Wall clone = new Wall();
            
            if (this.width != null)
            {
                clone.width = this.width.Clone();
            }
            
            clone.style = this.style;
            
            return clone;
        }
        
        /// <summary>
        /// Style is written before width and goes through OdfWriter.encodeString; with both fields
        /// null the result is &lt;chart:wall/&gt;.
        /// </summary>
        public override string ToString()
        {
            string xAttribute = "";
            
            if (style != null)
            {
                xAttribute = xAttribute + " chart:style=\"" + OdfWriter.encodeString(style) + "\"";
            }
            
            if (width != null)
            {
                xAttribute = xAttribute + " svg:width=\"" + width.ToString() + "\"";
            }
            
            return "<chart:wall" + xAttribute + "/>";
        }
        
        public Size Width
        {
            get { return width; }
            set { this.width = value; }
        }
        
        public string Style
        {
            get { return style; }
            set { this.style = value; }
        }
    }
}
