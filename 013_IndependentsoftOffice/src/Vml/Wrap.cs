/*
 * Holds the four text-wrapping settings of a wrap element as enums and reads them from, or writes
 * them to, markup. The internal constructor runs Parse, which takes the attributes from the
 * reader's current node and then moves the reader to the end of the element. ToString writes the
 * settings back as a v:wrap tag. Clone copies all four values, and both interface Clone methods
 * return that copy.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{   
    /// <summary>
    /// Describes the wrapping information.
    /// </summary>
    public class Wrap : IShapeElement, IGroupElement, IContentElement
    {
        /// <summary>
        /// None means unset: Parse keeps it when the attribute is missing or empty, and ToString
        /// leaves that attribute out.
        /// </summary>
        HorizontalAnchorType horizontalAnchor = HorizontalAnchorType.None;  
        VerticalAnchorType verticalAnchor = VerticalAnchorType.None;
        WrapType type = WrapType.None;
        WrapSide side = WrapSide.None;

        /// <summary>
        /// Gets or sets horizontal anchor (vml:hanchor)
        /// </summary>
        public HorizontalAnchorType HorizontalAnchor
        {
            get{return horizontalAnchor;}
            set{horizontalAnchor = value;}
        }

        /// <summary>
        /// Gets or sets vertical anchor (vml:vanchor)
        /// </summary>
        public VerticalAnchorType VerticalAnchor
        {
            get{return verticalAnchor;}
            set{verticalAnchor = value;}
        }

        /// <summary>
        /// Gets or sets type of text wrapping (vml:type)
        /// </summary>
        public WrapType Type
        {
            get{return type;}
            set{type = value;}
        }

        /// <summary>
        /// Gets or sets type side wrapping text on (vml:side)
        /// </summary>
        public WrapSide Side
        {
            get{return side;}
            set{side = value;}
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public Wrap()
        {
        }

        /// <summary>
        /// Expects the parser's reader to sit on the wrap start tag, and leaves it on the element's
        /// closing or self-closing node.
        /// </summary>
        internal Wrap(XmlParserHelper parser)
        {
            Parse(parser);
        } 

        private void Parse(XmlParserHelper parser)
        { 
            string elementName = "wrap";

            // The attributes are read before the loop below calls Read, because they belong to the
            // reader's current node and are gone once it moves on.
            string anchorX = parser.XmlTextReader.GetAttribute("anchorx");    
            string anchorY = parser.XmlTextReader.GetAttribute("anchory");    
            string type = parser.XmlTextReader.GetAttribute("type");
            string side = parser.XmlTextReader.GetAttribute("side");    

            // A missing (null) or empty attribute is skipped, so the field keeps its None default.
            if(anchorX != null && anchorX.Length > 0)
            {
                horizontalAnchor = VmlEnumConverter.ConvertToHorizontalAnchorType(anchorX);
            }

            if(anchorY != null && anchorY.Length > 0)
            {
                verticalAnchor = VmlEnumConverter.ConvertToVerticalAnchorType(anchorY);
            }

            if(type != null && type.Length > 0)
            {
                this.type = VmlEnumConverter.ConvertToWrapType(type);
            }

            if(side != null && side.Length > 0)
            {
                this.side = VmlEnumConverter.ConvertToWrapSide(side);
            }

            // Moves forward until it reaches a wrap node in the Word namespace that is an end tag
            // or self-closing. When the start tag itself is self-closing, the loop stops at once
            // without calling Read.
            while(true)
            {
                if(parser.XmlTextReader.LocalName == elementName && parser.XmlTextReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    if(parser.XmlTextReader.NodeType == XmlNodeType.EndElement || parser.XmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                parser.XmlTextReader.Read();
            }
        }

        /// <summary>
        /// Gets content elements
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Wrap keeps no child content, so each call returns a new empty list.
            return new List<IContentElement>();
        }
        
        /// <summary>
        /// Copies the wrap element
        /// </summary>
        public Wrap Clone()
        {
            // A new Wrap starts with all four values at None, so every field is copied.
            Wrap clone = new Wrap();

            clone.horizontalAnchor = this.horizontalAnchor;
            clone.side = this.side;
            clone.type = this.type;
            clone.verticalAnchor = this.verticalAnchor;

            return clone;
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Gets the string representation of the wrap
        /// </summary>
        public override string ToString()
        {
            string value = "";
            
            // Attributes are written in the order type, side, anchorx, anchory, and any that is
            // None is left out. With all four at None, the result is "<v:wrap></v:wrap>".
            if(type != WrapType.None)
            {
                value = value + " type=\"" + VmlEnumConverter.ConvertToString(type) + "\"";   
            }

            if(side != WrapSide.None)
            {
                value = value + " side=\"" + VmlEnumConverter.ConvertToString(side) + "\"";    
            }

            if(horizontalAnchor != HorizontalAnchorType.None)
            {
                value = value + " anchorx=\"" + VmlEnumConverter.ConvertToString(horizontalAnchor) + "\"";    
            }

            if(verticalAnchor != VerticalAnchorType.None)
            {
                value = value + " anchory=\"" + VmlEnumConverter.ConvertToString(verticalAnchor) + "\"";    
            }

            // Each value already begins with a space, so the joined attributes follow the tag name
            // directly.
            return "<v:wrap" + value + "></v:wrap>"; 
        }
    }
}
