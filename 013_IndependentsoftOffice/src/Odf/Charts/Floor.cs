using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Charts
{
    /// <summary>
    /// Defines a chart floor.
    /// </summary>
    public class Floor : IContentElement
    {
        private Size width;
        private string style;                
        private IContentElement parent;

        /// <summary>
        /// Initializes a new instance of the Floor class.
        /// </summary>
        public Floor()
        {
        }        

        internal Floor(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads style-name and svg:width from the start tag. It then advances to the end of
        /// chart:floor and ignores nested content.
        /// </summary>
        private void Parse(OdfReader reader)
        {                        
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

            string widthAttribute = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // A missing or empty width leaves the width null, so ToString leaves out svg:width.
            if (widthAttribute != null && widthAttribute.Length > 0)
            {
                width = new Size(widthAttribute);
            }

            while (true)
            {                
                if (reader.XmlReader.LocalName == "floor" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets the content elements (children).
        /// </summary>
        /// <returns>A list of the child content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets the parent content element.
        /// </summary>
        /// <returns>The parent content element or <c>null</c> if it doesn't exist.</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clone an element.
        /// </summary>
        /// <returns>The cloned element.</returns>
        public Floor Clone()
        {
            Floor clone = new Floor();

            // Width is cloned, not shared, so changing the copy's Size does not affect the
            // original.
            if (width != null)
            {
                clone.width = width.Clone();
            }
            
            clone.style = style;

            return clone;
        }

        public override string ToString()
        {
            string attributes = "";
            
            if (style != null)
            {
                attributes = attributes + " chart:style-name=\"" + Independentsoft.Office.Odf.Internal.OdfUtils.EncodeString(style) + "\"";
            }

            // The style name is written before the width. Both attributes are optional and are
            // written only when not null.
            if (width != null)
            {
                attributes = attributes + " svg:width=\"" + width.ToString() + "\"";
            }            

            return "<chart:floor" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the width of floor.
        /// </summary>
        public Size Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Gets or sets the style of the floor.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }        
    }
}
