/*
 * Reads, copies and writes a w10:wrap element in the urn:schemas-microsoft-com:office:word
 * namespace. The element carries four optional attributes (type, side, anchorx and anchory), each
 * held as an enum whose None value means absent. The internal constructor reads the attributes
 * from the reader's current node and then skips to the end of the element. The class takes part in
 * the shape, group and content element interfaces, but it has no child content and always writes
 * back a self-closing tag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class Wrap : IShapeElement, IGroupElement, IContentElement
    {
        private HorizontalAnchorType horizontalAnchor = HorizontalAnchorType.None;
        private VerticalAnchorType verticalAnchor = VerticalAnchorType.None;  
        private WrapType type = WrapType.None;
        private WrapSide side = WrapSide.None;

        public Wrap()
        { 
        }

        internal Wrap(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "wrap";

            // Attributes are read while the reader is still on the wrap start tag. A missing or
            // empty attribute leaves its field at None.
            string anchorx = reader.XmlReader.GetAttribute("anchorx");
            string anchory = reader.XmlReader.GetAttribute("anchory");
            string typeValue = reader.XmlReader.GetAttribute("type");
            string sideValue = reader.XmlReader.GetAttribute("side");

            if (anchorx != null && anchorx.Length > 0)
            {
                horizontalAnchor = VmlEnumUtil.ParseHorizontalAnchorType(anchorx);
            }

            if (anchory != null && anchory.Length > 0)
            {
                verticalAnchor = VmlEnumUtil.ParseVerticalAnchorType(anchory);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = VmlEnumUtil.ParseWrapType(typeValue);
            }

            if (sideValue != null && sideValue.Length > 0)
            {
                side = VmlEnumUtil.ParseWrapSide(sideValue);
            }

            // Any child nodes are skipped without inspection. The loop ends on the wrap end tag,
            // or at once when the start tag is self-closing.
            while (!(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Returns a new empty list on every call, so callers walking content elements find none
        /// here and can modify the result freely.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies the four enum fields directly; there are no reference fields to deep-copy.
        /// </summary>
        public Wrap Clone()
        {
            Wrap wrap = new Wrap();
            wrap.horizontalAnchor = this.horizontalAnchor;
            wrap.side = this.side;
            wrap.type = this.type;
            wrap.verticalAnchor = this.verticalAnchor;
            return wrap;
        }

        /// <summary>
        /// These explicit interface Clone implementations forward to the public Clone, so copying
        /// through IGroupElement or IShapeElement still yields a Wrap.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Writes only the attributes not at None, in the order type, side, anchorx, anchory. A new
        /// Wrap() prints as &lt;w10:wrap/&gt;.
        /// </summary>
        public override string ToString()
        {
            string parameters = "";

            if (type != WrapType.None)
            {
                parameters = parameters + " type=\"" + VmlEnumUtil.ParseWrapType(type) + "\"";
            }

            if (side != WrapSide.None)
            {
                parameters = parameters + " side=\"" + VmlEnumUtil.ParseWrapSide(side) + "\"";
            }

            if (horizontalAnchor != HorizontalAnchorType.None)
            {
                parameters = parameters + " anchorx=\"" + VmlEnumUtil.ParseHorizontalAnchorType(horizontalAnchor) + "\"";
            }

            if (verticalAnchor != VerticalAnchorType.None)
            {
                parameters = parameters + " anchory=\"" + VmlEnumUtil.ParseVerticalAnchorType(verticalAnchor) + "\"";
            }

            return "<w10:wrap" + parameters + "/>";
        }

        public HorizontalAnchorType HorizontalAnchor
        {
            get
            {
                return horizontalAnchor;
            }
            set
            {
                horizontalAnchor = value;
            }
        }

        public VerticalAnchorType VerticalAnchor
        {
            get
            {
                return verticalAnchor;
            }
            set
            {
                verticalAnchor = value;
            }
        }

        public WrapType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public WrapSide Side
        {
            get
            {
                return side;
            }
            set
            {
                side = value;
            }
        }
    }
}
