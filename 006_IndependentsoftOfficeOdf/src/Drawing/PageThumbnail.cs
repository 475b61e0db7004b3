/*
 * Reads a draw:page-thumbnail element into fields, many of them inherited from Shape, and writes
 * it back out as XML text through ToString. Parse takes the attributes from the reader's current
 * start element and then walks the reader forward to this element's end. Along the way it keeps
 * svg:title and svg:desc as text and stores any other child element as a raw XML string. ToString
 * rebuilds the element from the same fields, skipping those still at their unset values, and Clone
 * copies every field so that the copy can be edited on its own.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// Represents a page thumbnail.
	/// </summary>
	public class PageThumbnail : Shape
	{
		/// <summary>
		/// Set only when the anchor-type attribute is present and non-empty; ToString writes
		/// text:anchor-type only when this differs from AnchorType.NotSet.
		/// </summary>
		private AnchorType anchorType;
		/// <summary>
		/// Zero or negative means absent: ToString writes text:anchor-page-number only when this is
		/// greater than 0.
		/// </summary>
		private int anchorPageNumber;
		private string title;
		private string alternativeText;
		/// <summary>
		/// Kept as the raw attribute string, not parsed into a Size, and written back escaped as
		/// style:rel-width.
		/// </summary>
		private string relativeWidth;
		private string relativeHeight;
		/// <summary>
		/// Written as draw:page-number only when greater than 0, so a parsed value of 0 is dropped
		/// on output.
		/// </summary>
		private int pageNumber;

		/// <summary>
		/// Gets or sets a relative width.
		/// </summary>
		public String RelativeWidth
		{
			get { return relativeWidth; }
			set { relativeWidth = value; }
		}

		/// <summary>
		/// Gets or sets a relative height.
		/// </summary>
		public String RelativeHeight
		{
			get { return relativeHeight; }
			set { relativeHeight = value; }
		}

		/// <summary>
		/// Gets or sets a page number.
		/// </summary>
		public int PageNumber
		{
			get { return pageNumber; }
			set { pageNumber = value; }
		}

		/// <summary>
		/// Gets or sets an anchor type.
		/// </summary>
		public AnchorType AnchorType
		{
			get { return anchorType; }
			set { anchorType = value; }
		}

		/// <summary>
		/// Gets or sets an anchor page number.
		/// </summary>
		public int AnchorPageNumber
		{
			get { return anchorPageNumber; }
			set { anchorPageNumber = value; }
		}

		/// <summary>
		/// Gets or sets a title.
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Gets or sets an alternative text.
		/// </summary>
		public string AlternativeText
		{
			get { return alternativeText; }
			set { alternativeText = value; }
		}
	
		/// <summary>
		/// Outer XML of child elements other than svg:title and svg:desc, kept in the order they
		/// were read; ToString writes them unescaped and ahead of title and desc.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();		

		/// <summary>
		/// Creates a new instance of the PageThumbnail class.
		/// </summary>
		public PageThumbnail()
		{		
		}

        /// <summary>
        /// The reader must be positioned on the draw:page-thumbnail start element, because Parse
        /// reads attributes from the current node.
        /// </summary>
        internal PageThumbnail(InternalXmlReader reader)
		{
			Parse(reader);
		}

        void Parse(InternalXmlReader reader)
        {
            string element = "page-thumbnail";
            string xmlns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // The draw:id attribute is tried first and xml:id is used only if it is missing;
            // ToString later writes the single value under both names.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // The relative sizes come from the style namespace, unlike width, height, x and y,
            // which come from the svg-compatible namespace.
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string pageNumberString = reader.XmlReader.GetAttribute("page-number", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // Missing or empty attributes are skipped, so each field keeps its default instead of
            // being passed an empty string to parse.
            if (zIndexString != null && zIndexString.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexString);
            }
            if (anchorTypeString != null && anchorTypeString.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeString);
            }

            if (anchorPageNumberString != null && anchorPageNumberString.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberString);
            }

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
                pageNumber = Util.ParseInteger(pageNumberString);
            }

            if (xString != null && xString.Length > 0)
            {
                x = new Size(xString);
            }

            if (yString != null && yString.Length > 0)
            {
                y = new Size(yString);
            }

            // Loops one node at a time until this element's end tag, or until it finds that the
            // element itself is empty, and so leaves the reader on the element's last node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    // The title text goes through the reader's own ReadString rather than being
                    // stored as a verbatim child.
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "desc") && (reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0"))
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // On the first pass the current node is the page-thumbnail start element
                    // itself; this test keeps it from being stored as its own child.
                    if (!(reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == xmlns))
                    {
                        // Any other child element, such as a nested svg or event element, is kept
                        // whole as a string so that ToString can write it back without parsing it.
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // For an empty element such as <draw:page-thumbnail .../> this is true on the
                // first pass, so no Read is done and sibling nodes are left for the caller.
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == xmlns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a list of content elements specified in this element.
        /// </summary>
        /// <returns>A list of content elements specified in this element.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // A page thumbnail exposes no child content elements; a new empty list is returned on
            // every call.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets a parent element.
        /// </summary>
        /// <returns>A parent element.</returns>
        public override IContentElement GetParent()
        {
            return this.parent;
        }

		/// <summary>
		/// Creates a deep copy of current PageThumbnail.
		/// </summary>
		/// <returns>Creates a deep copy of current PageThumbnail.</returns>
        public PageThumbnail Clone()
        {
            // The parent is not assigned here, so the copy is detached from the tree the original
            // belongs to.
            PageThumbnail clone = new PageThumbnail();

            // Size values are copied with their own Clone, so changing a dimension on the copy
            // leaves the original unchanged.
            if (height != null)
            {
                clone.height = height.Clone();
            }

            clone.id = id;
            clone.layer = layer;
            clone.name = name;
            clone.pageNumber = pageNumber;
            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;
            clone.style = style;
            clone.textStyle = textStyle;
            clone.transform = transform;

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
            clone.anchorType = anchorType;
            clone.anchorPageNumber = anchorPageNumber;
            clone.title = title;
            clone.alternativeText = alternativeText;

            // The strings go into the clone's own list, so adding children to one instance does
            // not change the other.
            foreach (string child in verbatimChildren)
            {
                clone.verbatimChildren.Add(child);
            }

            return clone;
        }


        /// <summary>
        /// Lets code that holds only a Shape reference get a PageThumbnail copy through the base
        /// type.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance.</returns>
		public override string ToString()
		{
            String attributesAndValues = "";

            // The one id value is written twice, once as xml:id and once as draw:id, which matches
            // the two names Parse accepts.
            if (id != null)
            {
                attributesAndValues = attributesAndValues + " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
                attributesAndValues = attributesAndValues + " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                attributesAndValues = attributesAndValues + " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (layer != null)
            {
                attributesAndValues = attributesAndValues + " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
            }

            if (style != null)
            {
                attributesAndValues = attributesAndValues + " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (textStyle != null)
            {
                attributesAndValues = attributesAndValues + " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
            }

            // The test is greater than -1, so a z-index of 0 is written, while -1 or lower leaves
            // the attribute out.
            if (zIndex > -1)
            {
                attributesAndValues = attributesAndValues + " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (transform != null)
            {
                attributesAndValues = attributesAndValues + " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
            }

            // Size values are written through their own ToString without escaping, unlike the
            // string fields.
            if (x != null)
            {
                attributesAndValues = attributesAndValues + " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                attributesAndValues = attributesAndValues + " svg:y=\"" + y.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                attributesAndValues = attributesAndValues + " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                attributesAndValues = attributesAndValues + " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
            }

            if (width != null)
            {
                attributesAndValues = attributesAndValues + " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                attributesAndValues = attributesAndValues + " svg:height=\"" + height.ToString() + "\"";
            }

            if (pageNumber > 0)
            {
                attributesAndValues = attributesAndValues + " draw:page-number=\"" + pageNumber.ToString() + "\"";
            }

            if (anchorType != AnchorType.NotSet)
            {
                attributesAndValues = attributesAndValues + " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                attributesAndValues = attributesAndValues + " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            // With no title, description or stored children the element is written self-closing,
            // for example <draw:page-thumbnail draw:page-number="3"/>.
            if (title == null && alternativeText == null && verbatimChildren.Count == 0)
            {
                return "<draw:page-thumbnail" + attributesAndValues + "/>";
            }
            else
            {
                String str = "<draw:page-thumbnail" + attributesAndValues + ">";

                // Stored children are already XML and are appended as they are; only title and
                // desc text goes through EncodeEscapeCharacters.
                for (int i = 0; i < verbatimChildren.Count; i++)
                {
                    str += verbatimChildren[i];
                }

                if (title != null)
                {
                    str = str + "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
                }

                if (alternativeText != null)
                {
                    str = str + "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
                }

                str += "</draw:page-thumbnail>";

                return str;
            }
		}

	}
}
