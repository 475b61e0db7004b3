/*
 * Represents a bottom border element in the GENERIC_NAMESPACE. Parsing reads the inherited Border
 * properties from it, and ToString writes them back as a self-closing w10:bottom tag. The parser
 * reads the three attributes from the start tag, then moves the shared reader to the element's end
 * tag or stops on it if it is self-closing. Children are never kept, so GetContentElements always
 * returns an empty list.
 */
using System; 
using System.Xml; 
using System.Collections.Generic;






using System.Xml; 
using System.Collections.Generic; 


namespace Independentsoft.Office.Vml
{
    public class BottomBorder : Border, IShapeElement, IGroupElement, IContentElement
    {
        
        public BottomBorder()
        {

        }

        internal BottomBorder(XmlReaderWrapper reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(XmlReaderWrapper reader)
        {

            string type = reader.Reader.GetAttribute(Constants.Type);
            string shadow = reader.Reader.GetAttribute(Constants.Shadow);
            string width = reader.Reader.GetAttribute(Constants.Width);
       
            // Unlike type and width, a shadow attribute that is present but empty is still passed
            // to GetBoolean.
            if (shadow != null)
            {
                HasShadow = EnumUtil.GetBoolean(shadow);
            }
            if (type != null && type.Length > 0)
            {
                Type = EnumUtil.GetBorderType(type);
            }
            if (width != null && width.Length > 0)
            {
                // int.Parse throws FormatException on non-integer text such as "1.5", so a width
                // like that aborts parsing of this element.
                Width = int.Parse(width);
            }

            // Children are not interpreted; the loop only moves the reader to the matching end tag
            // and stops at once on a self-closing element.
            while (!(reader.Reader.LocalName == "bottom" && reader.Reader.NamespaceURI == Constants.GENERIC_NAMESPACE) || reader.Reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.Reader.LocalName == "bottom" && reader.Reader.NamespaceURI == Constants.GENERIC_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement) break;
                    if (reader.Reader.IsEmptyElement) break;
                }

                reader.Read();
            }

        }
 
 
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// All state lives in the base class, so copying the three properties gives an independent
        /// copy.
        /// </summary>
        public BottomBorder Clone()
        {
            BottomBorder newBottomBorder = new BottomBorder();
            newBottomBorder.HasShadow = this.HasShadow;
            newBottomBorder.Type = this.Type;
            newBottomBorder.Width = this.Width;

            return newBottomBorder;
        }

        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (this.Type != BorderType.None)
            {
                attributes = attributes + " " + "type" + "=" + "\"" + EnumUtil.ParseBorderType(this.Type) + "\"";
            }
            
            // -1 is the unset marker, so a width of 0 is still written. For example, Type None,
            // Width 0 and HasShadow true give <w10:bottom width="0" shadow="t"/>.
            if (this.Width > -1)
            {
                attributes = attributes + " " + "width" + "=" + "\"" + this.Width.ToString() + "\"";
            }

            if (HasShadow)
            {
                attributes = attributes + " " + "shadow" + "=" + "\"" + "t" + "\"";
            }

            string outerXml = "<" + "w10:bottom" + attributes + "/>";

            return outerXml;
        }
    }
}
