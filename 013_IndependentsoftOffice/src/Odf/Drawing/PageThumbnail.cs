/*
 * Reads the attributes of a draw:page-thumbnail element into inherited Shape fields and its own
 * fields, then moves the reader past the element. Clone makes a copy that does not share any Size
 * objects with the original. ToString writes the fields back as one self-closing element,
 * including only the attributes that are set. Every attribute is optional, so missing attributes
 * leave the field defaults in place, and those defaults decide what ToString later emits.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a thumbnail depiction of a master page or a drawing page.
    /// </summary>
    public class PageThumbnail : Shape
    {
        /// <summary>
        /// Relative sizes are kept as the raw attribute text and are written back escaped but
        /// otherwise unchanged.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Defaults to 0, and ToString omits the attribute unless the value is above zero, so 0
        /// means no page number.
        /// </summary>
        private int pageNumber;

        /// <summary>
        /// Creates a new instance of the PageThumbnail class.
        /// </summary>
        public PageThumbnail()
        {

        }

        /// <summary>
        /// Attributes are read from the reader's current node, so the reader must be positioned on
        /// the draw:page-thumbnail start element.
        /// </summary>
        internal PageThumbnail(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            name = reader.Reader.GetAttribute(OdfTag.Name, OdfNamespace.Draw);
            style = reader.Reader.GetAttribute(OdfTag.Style, OdfNamespace.Draw);
            textStyle = reader.Reader.GetAttribute(OdfTag.TextStyleName, OdfNamespace.Draw);
            layer = reader.Reader.GetAttribute(OdfTag.Layer, OdfNamespace.Draw);
            classNames = reader.Reader.GetAttribute(OdfTag.ClassNames, OdfNamespace.Draw);
            id = reader.Reader.GetAttribute(OdfTag.Id, OdfNamespace.Draw);
            relativeWidth = reader.Reader.GetAttribute(OdfTag.RelativeWidth, OdfNamespace.Style);
            relativeHeight = reader.Reader.GetAttribute(OdfTag.RelativeHeight, OdfNamespace.Style);

            // Numeric and size attributes are read as strings first, so that a missing or empty
            // value can be skipped rather than parsed.
            string zIndexString = reader.Reader.GetAttribute(OdfTag.ZIndex, OdfNamespace.Draw);
            string widthString = reader.Reader.GetAttribute(OdfTag.Width, OdfNamespace.Svg);
            string heightString = reader.Reader.GetAttribute(OdfTag.Height, OdfNamespace.Svg);
            string pageNumberString = reader.Reader.GetAttribute(OdfTag.PageNumber, OdfNamespace.Draw);
            string xString = reader.Reader.GetAttribute(OdfTag.X, OdfNamespace.Svg);
            string yString = reader.Reader.GetAttribute(OdfTag.Y, OdfNamespace.Svg);

            // An absent z-index leaves the inherited default. ToString writes the value only when
            // it is greater than -1.
            if (zIndexString != null && zIndexString.Length > 0)
            {
                zIndex = ToInt(zIndexString);
            }

            // Size is built directly from the attribute text, such as the unit-bearing values ODF
            // uses.
            if (widthString != null && widthString.Length > 0)
            {
                width = new Size(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                height = new Size(heightString);
            }

            if (pageNumberString != null && pageNumberString.Length > 0)
            {
                pageNumber = ToInt(pageNumberString);
            }

            if (xString != null && xString.Length > 0)
            {
                x = new Size(xString);
            }

            if (yString != null && yString.Length > 0)
            {
                y = new Size(yString);
            }

            // Advances the reader until it stands on this element's end tag, or stays put if the
            // element is self-closing, so any child nodes are skipped. The caller then continues
            // from the end of this element.
            while (!(reader.Reader.LocalName == OdfTag.PageThumbnail && reader.Reader.NamespaceURI == OdfNamespace.Draw && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.LocalName == OdfTag.PageThumbnail && reader.Reader.NamespaceURI == OdfNamespace.Draw && reader.Reader.IsEmptyElement))
            {
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        /// <returns>An empty list.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // A new empty list is returned on each call, so callers may modify it without
            // affecting this object.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets the parent element. If element has not a parent element method returns null.
        /// </summary>
        /// <returns>The parent element.</returns>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Creates a new instance as a copy of this object.
        /// </summary>
        /// <returns>A new instance as a copy of this object.</returns>
        public new PageThumbnail Clone()
        {
            // Strings and the page number are copied directly, while each Size is cloned so that
            // edits to the copy's dimensions do not reach the original. The parent reference is
            // not copied.
            PageThumbnail clone = new PageThumbnail();

            if (height != null)
            {
                clone.height = height.Clone();
            }

            clone.name = name;
            clone.style = style;
            clone.id = id;
            clone.pageNumber = pageNumber;
            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;
            clone.textStyle = textStyle;
            clone.layer = layer;
            clone.classNames = classNames;

            if (width != null)
            {
                clone.width = width.Clone();
            }

            if (x != null)
            {
                clone.x = x.Clone();
            }

            if (y != null)
            {
                clone.y = y.Clone();
            }

            clone.zIndex = zIndex;

            return clone;
        }

        /// <summary>
        /// Lets code that clones generic shapes get this type's own copy.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the string (XML) representation of the current object.
        /// </summary>
        /// <returns>The value of the string (XML) representation.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order, each with a leading space. Strings go
            // through ToEscapeString, and Size values use their own ToString. For example, with
            // only name "A" and page number 3 set and z-index at -1, the result is
            // <draw:page-thumbnail draw:name="A" draw:page-number="3" />.
            string value = "";

            if (name != null)
            {
                value += " draw:name=\"" + ToEscapeString(name) + "\"";
            }

            if (id != null)
            {
                value += " draw:id=\"" + ToEscapeString(id) + "\"";
            }

            if (style != null)
            {
                value += " draw:style-name=\"" + ToEscapeString(style) + "\"";
            }

            if (textStyle != null)
            {
                value += " draw:text-style-name=\"" + ToEscapeString(textStyle) + "\"";
            }

            if (layer != null)
            {
                value += " draw:layer=\"" + ToEscapeString(layer) + "\"";
            }

            // A z-index of -1 or below suppresses the attribute, while 0 is written.
            if (zIndex > -1)
            {
                value += " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (classNames != null)
            {
                value += " draw:class-names=\"" + ToEscapeString(classNames) + "\"";
            }

            if (x != null)
            {
                value += " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                value += " svg:y=\"" + y.ToString() + "\"";
            }

            // Height is written before width here, which is the reverse of the svg:width and
            // svg:height order below.
            if (relativeHeight != null)
            {
                value += " style:rel-height=\"" + ToEscapeString(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                value += " style:rel-width=\"" + ToEscapeString(relativeWidth) + "\"";
            }

            if (width != null)
            {
                value += " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                value += " svg:height=\"" + height.ToString() + "\"";
            }

            // Zero or negative page numbers produce no attribute, matching the parse default of 0.
            if (pageNumber > 0)
            {
                value += " draw:page-number=\"" + pageNumber.ToString() + "\"";
            }

            return "<draw:page-thumbnail" + value + " />";
        }

        /// <summary>
        /// Gets or sets the relative width.
        /// </summary>
        public string RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        /// <summary>
        /// Gets or sets the relative height.
        /// </summary>
        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        /// <summary>
        /// Gets or sets the page number.
        /// </summary>
        public int PageNumber
        {
            // The setter does no validation, and a value of 0 or below simply drops the attribute
            // from the output.
            get { return pageNumber; }
            set { pageNumber = value; }
        }
    }
}
