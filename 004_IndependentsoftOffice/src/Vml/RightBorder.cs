/*
 * Models a w10:borderright element from the Word VML namespace. Parse copies its shadow, type and
 * width attributes into the inherited Border properties, and ToString writes them back as a
 * self-closing tag. The same object serves as a shape, group and content element, and each
 * interface Clone returns the concrete copy.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class RightBorder : Border, IShapeElement, IGroupElement, IContentElement
    {
        public RightBorder()
        {
        }

        internal RightBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "borderright";

            string strShadow = reader.XmlReader.GetAttribute("shadow");
            string strType = reader.XmlReader.GetAttribute("type");
            string strWidth = reader.XmlReader.GetAttribute("width");

            // Unlike type and width, an empty shadow attribute is still passed to ParseTrueFalse.
            if (strShadow != null)
            {
                HasShadow = VmlEnumUtil.ParseTrueFalse(strShadow);
            }

            if (strType != null && strType.Length > 0)
            {
                Type = VmlEnumUtil.ParseBorderType(strType);
            }

            if (strWidth != null && strWidth.Length > 0)
            {
                // Int32.Parse throws when width is not a plain whole number.
                Width = Int32.Parse(strWidth);
            }

            while (true)
            {

                // Breaks at once on a self-closing borderright start tag; otherwise it reads until
                // the matching end tag.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // A border has no child content here, so each call returns a new empty list.
            return new List<IContentElement>();
        }

        public RightBorder Clone()
        {
            RightBorder clone = new RightBorder();

            clone.HasShadow = base.HasShadow;
            clone.Type = base.Type;
            clone.Width = base.Width;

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

        public override string ToString()
        {
            string element = "";

            if (base.Type != BorderType.None)
            {
                element += " type=\"" + VmlEnumUtil.ParseBorderType(base.Type) + "\"";
            }

            // Width is written when it is 0 or more, so -1 omits it; shadow is written only as t,
            // and false is left out.
            if (base.Width > -1)
            {
                element += " width=\"" + base.Width.ToString() + "\"";
            }

            if (base.HasShadow)
            {
                element += " shadow=\"t\"";
            }

            return "<w10:borderright" + element + "/>";
        }
    }
}
