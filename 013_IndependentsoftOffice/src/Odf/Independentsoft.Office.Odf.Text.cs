/*
 * Models an ODF office:annotation element: drawing-frame attributes, author and date metadata, and
 * a body of paragraphs and lists. Parse reads the attributes from the current start element, then
 * walks the child nodes until the annotation ends. Paragraph and List children are built from the
 * same reader and stored in one content list. ToString writes the element back with attributes in
 * a fixed order, then the metadata children, then the body. GetContentElements flattens that list
 * and sets this annotation as the parent of each direct child, and Clone copies everything except
 * the parent link.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using Fields = Independentsoft.Office.Odf.Fields;
using Drawing = Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
	public class Annotation : IParagraphContent, IContentElement, ICellContent
	{
		private string creator;
		/// <summary>
		/// MinValue means "no date": Parse leaves it there when dc:date is missing or empty, and
		/// ToString writes dc:date only for a later value.
		/// </summary>
		private DateTime creationDate = DateTime.MinValue;
		/// <summary>
		/// Kept as raw text from office:creation-date and never parsed; ToString writes it back
		/// escaped, independent of creationDate.
		/// </summary>
		private string creationDateString;		
		/// <summary>
		/// Defaults to false, and ToString writes office:display only when true, so a parsed
		/// "false" and a missing attribute produce the same output.
		/// </summary>
		private bool show;
		private string id;
		private string layer;
		private string style;
		private string textStyle;
		private string transform;
		private string name;
		/// <summary>
		/// Each Size field stays null unless its attribute was present or a setter assigned it;
		/// null ones are left out of ToString and skipped in Clone.
		/// </summary>
		private Size x;
		private Size y;
		private Size width;
		private Size height;
		/// <summary>
		/// Relative sizes are kept as the raw table:rel-width and table:rel-height strings, with no
		/// unit parsing.
		/// </summary>
		private string relativeWidth;
		private string relativeHeight;
		private Size cornerRadius;
		private Size captionPointX;
		private Size captionPointY;
		/// <summary>
		/// -1 marks "unset". ToString writes only values above -1, so a parsed draw:z-index="3"
		/// round-trips, while a ZIndex set to -2 is dropped from the output.
		/// </summary>
		private int zIndex = -1;
		/// <summary>
		/// Assigned only through IContentElement.SetParent by a container's GetContentElements;
		/// Parse and Clone leave it null.
		/// </summary>
		private IContentElement parent;

        /// <summary>
        /// Holds paragraphs and lists in document order; the Content property hands out this same
        /// list.
        /// </summary>
        private IList<ITextContent> content = new List<ITextContent>();
        public Annotation()
		{			
		}

        /// <summary>
        /// The reader must be positioned on the office:annotation start element, because Parse
        /// reads attributes from the current node before moving.
        /// </summary>
        internal Annotation(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // All attributes are read first, while the reader is still on the start element; the
            // loop below moves it away.
            id = reader.XmlReader.GetAttribute("id", Namespace.DRAWING);
            layer = reader.XmlReader.GetAttribute("layer", Namespace.DRAWING);
            style = reader.XmlReader.GetAttribute("style-name", Namespace.DRAWING);
            textStyle = reader.XmlReader.GetAttribute("text-style-name", Namespace.DRAWING);
            transform = reader.XmlReader.GetAttribute("transform", Namespace.DRAWING);
            name = reader.XmlReader.GetAttribute("name", Namespace.DRAWING);
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", Namespace.TABLE);
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", Namespace.TABLE);

            string showString = reader.XmlReader.GetAttribute("display", Namespace.OFFICE);
            string zIndexString = reader.XmlReader.GetAttribute("z-index", Namespace.DRAWING);
            string widthString = reader.XmlReader.GetAttribute("width", Namespace.SVG);
            string heightString = reader.XmlReader.GetAttribute("height", Namespace.SVG);
            string rString = reader.XmlReader.GetAttribute("corner-radius", Namespace.DRAWING);
            string xString = reader.XmlReader.GetAttribute("x", Namespace.SVG);
            string yString = reader.XmlReader.GetAttribute("y", Namespace.SVG);
            string waxString = reader.XmlReader.GetAttribute("caption-point-x", Namespace.DRAWING);
            string wayString = reader.XmlReader.GetAttribute("caption-point-y", Namespace.DRAWING);
            
            // Empty strings are treated like missing attributes, so those fields keep their
            // defaults instead of being parsed.
            if (showString != null && showString.Length > 0)
            {
                show = Util.ToBoolean(showString);
            }

            if (zIndexString != null && zIndexString.Length > 0)
            {
                zIndex = Util.ToInt32(zIndexString);
            }

            if (widthString != null && widthString.Length > 0)
            {
                width = new Size(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                height = new Size(heightString);
            }

            if (rString != null && rString.Length > 0)
            {
                cornerRadius = new Size(rString);
            }

            if (xString != null && xString.Length > 0)
            {
                x = new Size(xString);
            }

            if (yString != null && yString.Length > 0)
            {
                y = new Size(yString);
            }

            if (waxString != null && waxString.Length > 0)
            {
                captionPointX = new Size(waxString);
            }

            if (wayString != null && wayString.Length > 0)
            {
                captionPointY = new Size(wayString);
            }

            // Each pass handles at most one recognised child, then tests for the end of the
            // annotation, then advances one node; unrecognised elements are stepped over node by
            // node.
            while (true)
            {
                // The Paragraph and List constructors take the shared reader and consume their own
                // subtree before the end check runs.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "creator" && reader.XmlReader.NamespaceURI == Namespace.DUBLIN_CORE)
                {
                    creator = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == Namespace.DUBLIN_CORE)
                {
                    // An empty dc:date is ignored, so creationDate stays MinValue and is not
                    // written back.
                    string date = reader.ReadString();

                    if (date != null && date.Length > 0)
                    {
                        creationDate = Util.ToDate(date);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "creation-date" && reader.XmlReader.NamespaceURI == Namespace.OFFICE)
                {
                    creationDateString = reader.ReadString();
                }

                // Stops on the annotation's end tag, or on the start element itself when it is
                // self-closing (<office:annotation/>). The test runs before Read, so the reader is
                // left on the annotation's last node.
                if (reader.XmlReader.LocalName == "annotation" && reader.XmlReader.NamespaceURI == Namespace.OFFICE && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Appends to the end of the body; ToString writes items in the order they were added.
		/// </summary>
		public void Add(List list)
		{
			content.Add(list);
		}

		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}

        /// <summary>
        /// Flattens depth first: each direct child is followed by whatever its own
        /// GetContentElements returns. For a paragraph P that holds a span S, the result is [P, S,
        /// …]. Direct children get this annotation as parent as a side effect.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> result = new List<IContentElement>();

            foreach (ITextContent textContent in content)
            {
                IContentElement contentElement = textContent;
                contentElement.SetParent(this);
                result.Add(contentElement);

                foreach (IContentElement element in contentElement.GetContentElements())
                {
                    result.Add(element);
                }
            }

            return result;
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
		/// Body items are copied through their own Clone, strings are copied by reference, and the
		/// parent link is not copied, so the clone starts detached.
		/// </summary>
		public Annotation Clone()
		{
			Annotation clone = new Annotation();

            foreach (ITextContent element in content)
            {
                clone.content.Add(element.Clone());
            }

			clone.creationDate = creationDate;
			clone.creationDateString = creationDateString;
			clone.creator = creator;
			clone.show = show;

			clone.id = id;
			clone.layer = layer;
			clone.style = style;
			clone.textStyle = textStyle;
			clone.name = name;

			// Each non-null Size goes through its own Clone instead of sharing the reference with
			// the original.
			if (height != null)
			{
				clone.height = height.Clone();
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

			if (cornerRadius != null)
			{
				clone.cornerRadius = cornerRadius.Clone();
			}

			if (captionPointY != null)
			{
				clone.captionPointY = captionPointY.Clone();
			}

			if (captionPointX != null)
			{
				clone.captionPointX = captionPointX.Clone();
			}

			if (width != null)
			{
				clone.width = width.Clone();
			}

			clone.transform = transform;
			clone.relativeHeight = relativeHeight;
			clone.relativeWidth = relativeWidth;

			return clone;
		}

		/// <summary>
		/// The explicit interface members return the typed Clone, so copying through
		/// IParagraphContent or ICellContent gives the same Annotation copy.
		/// </summary>
		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		ICellContent ICellContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Strings are escaped with Util.ToXmlValue, while Size values and zIndex are written
		/// through their own ToString. The children follow in the fixed order creator, date,
		/// creation-date, then body.
		/// </summary>
		public override string ToString()
		{
			string xml = "";
			string properties = "";

			if (show)
			{
				properties = properties + " office:display=\"true\"";
			}

			if (id != null)
			{
				properties = properties + " draw:id=\"" + Util.ToXmlValue(id) + "\"";
			}

			if (name != null)
			{
				properties = properties + " draw:name=\"" + Util.ToXmlValue(name) + "\"";
			}

			if (layer != null)
			{
				properties = properties + " draw:layer=\"" + Util.ToXmlValue(layer) + "\"";
			}

			if (style != null)
			{
				properties = properties + " draw:style-name=\"" + Util.ToXmlValue(style) + "\"";
			}

			if (textStyle != null)
			{
				properties = properties + " draw:text-style-name=\"" + Util.ToXmlValue(textStyle) + "\"";
			}

			if (zIndex > -1)
			{
				properties = properties + " draw:z-index=\"" + zIndex.ToString() + "\"";
			}

			if (transform != null)
			{
				properties = properties + " draw:transform=\"" + Util.ToXmlValue(transform) + "\"";
			}

			if (x != null)
			{
				properties = properties + " svg:x=\"" + x.ToString() + "\"";
			}

			if (y != null)
			{
				properties = properties + " svg:y=\"" + y.ToString() + "\"";
			}

			if (relativeHeight != null)
			{
				properties = properties + " table:rel-height=\"" + Util.ToXmlValue(relativeHeight) + "\"";
			}

			if (relativeWidth != null)
			{
				properties = properties + " table:rel-width=\"" + Util.ToXmlValue(relativeWidth) + "\"";
			}

			if (width != null)
			{
				properties = properties + " svg:width=\"" + width.ToString() + "\"";
			}

			if (height != null)
			{
				properties = properties + " svg:height=\"" + height.ToString() + "\"";
			}

			if (cornerRadius != null)
			{
				properties = properties + " draw:corner-radius=\"" + cornerRadius.ToString() + "\"";
			}

			if (captionPointX != null)
			{
				// The caption points are parsed from and written as draw:caption-point-x/y.
				properties = properties + " draw:caption-point-x=\"" + captionPointX.ToString() + "\"";
			}

			if (captionPointY != null)
			{
				properties = properties + " draw:caption-point-y=\"" + captionPointY.ToString() + "\"";
			}

			xml = "<office:annotation" + properties + ">";

			if (creator != null)
			{
				xml = xml + "<dc:creator>" + Util.ToXmlValue(creator) + "</dc:creator>";
			}

			if (creationDate.CompareTo(DateTime.MinValue) > 0)
			{
				// Formatted with the invariant culture, so the text does not depend on the current
				// thread's culture settings.
				xml = xml + "<dc:date>" + creationDate.ToString(Util.OD_DATE_TIME_FORMAT, CultureInfo.InvariantCulture) + "</dc:date>";
			}

			if (creationDateString != null)
			{
				xml = xml + "<office:creation-date>" + Util.ToXmlValue(creationDateString) + "</office:creation-date>";
			}

            // Only Paragraph and List entries are written; any other ITextContent added through
            // the Content list is silently left out of the XML.
            for (int i = 0; i < content.Count; i++)
            {
                if ((content[i] is Paragraph) || (content[i] is List))
                {
                    xml += content[i].ToString();
                }
            }

			xml = xml + "</office:annotation>";

            return xml;
		}

		/// <summary>
		/// Returns the live list, so callers' additions and removals change what ToString and Clone
		/// see.
		/// </summary>
		public IList<ITextContent> Content
		{
			get
            {
                return content;
            }
		}

		public string Creator
		{
			get { return creator; }
			set { creator = value; }
		}

		public DateTime CreationDate
		{
			get { return creationDate; }
			set { creationDate = value; }
		}
		public string CreationDateString
		{
			get { return creationDateString; }
			set { creationDateString = value; }
		}

		public bool Show
		{
			get { return show; }
			set { show = value; }
		}

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Layer
		{
			get { return layer; }
			set { layer = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string TextStyle
		{
			get { return textStyle; }
			set { textStyle = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Setting -1 or lower makes ToString omit draw:z-index.
		/// </summary>
		public int ZIndex
		{
			get { return zIndex; }
			set { zIndex = value; }
		}

		public string Transform
		{
			get { return transform; }
			set { transform = value; }
		}

		public Size X
		{
			get { return x; }
			set { x = value; }
		}

		public Size Y
		{
			get { return y; }
			set { y = value; }
		}

		public Size Width
		{
			get { return width; }
			set { width = value; }
		}

		public Size Height
		{
			get { return height; }
			set { height = value; }
		}

		public string RelativeWidth
		{
			get { return relativeWidth; }
			set { relativeWidth = value; }
		}

		public string RelativeHeight
		{
			get { return relativeHeight; }
			set { relativeHeight = value; }
		}

		public Size CornerRadius
		{
			get { return cornerRadius; }
			set { cornerRadius = value; }
		}

		public Size CaptionPointX
		{
			get { return captionPointX; }
			set { captionPointX = value; }
		}

		public Size CaptionPointY
		{
			get { return captionPointY; }
			set { captionPointY = value; }
		}
	}
}
