/*
 * Models an ODF office:annotation element that can be read from XML or built in code, and written
 * back as XML text. The internal constructor passes a reader to Parse. Parse takes drawing, style
 * and svg attributes from the start element. It then walks the nodes until the annotation's end
 * tag, collecting paragraphs and lists into content, reading creator and date values, and keeping
 * any other direct child as raw XML. ToString writes the attributes that are set, then creator,
 * date, date string, paragraphs, lists and the raw children. Clone builds an independent copy, and
 * GetContentElements flattens the content tree while setting this annotation as parent of each
 * top-level item.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class Annotation : IParagraphContent, IContentElement, ICellContent
    {
        private string creator;
        private DateTime creationDate;
        /// <summary>
        /// Text of meta:date-string, kept apart from creationDate and never parsed.
        /// </summary>
        private string creationDateString;
        /// <summary>
        /// The dc:date text exactly as read. ToString prefers it over creationDate, so a parsed
        /// date is written back unchanged.
        /// </summary>
        private string creationDateVerbatim;
        private bool show;
        private string id;
        private string layer;
        private string style;
        private string textStyle;
        private string transform;
        private string name;
        private Size x;
        private Size y;
        private Size width;
        private Size height;
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Raw loext:resolved text with no public property, so it only gets a value through Parse
        /// and only moves on through Clone.
        /// </summary>
        private string loextResolved;
        private Size cornerRadius;
        private Size captionPointX;
        private Size captionPointY;
        /// <summary>
        /// -1 means "not set". ToString writes draw:z-index only when the value is above -1, so 0
        /// is written and -1 is omitted.
        /// </summary>
        private int zIndex = -1;
        /// <summary>
        /// Stays null until IContentElement.SetParent is called on this instance.
        /// </summary>
        private IContentElement parent;
        /// <summary>
        /// Direct child elements that Parse does not recognise, stored as XML strings and emitted
        /// after the content in ToString.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<ITextContent> content = new List<ITextContent>();

        /// <summary>
        /// The reader must sit on the office:annotation start element, because Parse reads
        /// attributes from the current node and records its depth.
        /// </summary>
        internal Annotation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Creates a new instance of Annotation
        /// </summary>
        public Annotation()
        {           
        }

        /// <summary>
        /// Adds a list to the annotation content
        /// </summary>
        /// <param name="list">The list to be added to the annotation content</param>
        public void Add(List list)
        {            
            content.Add(list);
        }

        /// <summary>
        /// Adds a paragraph to the annotation content
        /// </summary>
        /// <param name="paragraph">The paragraph to be added to the annotation content</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Returns the live list, so items added through it belong to this annotation; ToString
        /// writes only the Paragraph and List items among them.
        /// </summary>
        public IList<ITextContent> Content
        {
            get { return content; }
        }

        public string Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        public DateTime CreationDate
        {
            get { return creationDate; }
            // Clearing the verbatim text makes ToString format the newly assigned value instead of
            // the text read from the input.
            set { creationDate = value; creationDateVerbatim = null; }
        }

        public string CreationDateString
        {
            get { return creationDateString; }
            set { creationDateString = value; }
        }

        /// <summary>
        /// Only true is written out; false produces no office:display attribute at all.
        /// </summary>
        public bool Show
        {
            get { return show; }
            set { show = value;}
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
        /// Set to -1 or lower to leave draw:z-index out of the output.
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

        /// <summary>
        /// Reads the annotation's attributes first, then consumes nodes until the matching end tag
        /// or an empty start element, leaving the reader on that closing node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
	        const string localName = "annotation";
	        // Depth of the annotation element itself, used below to recognise its direct children
	        // (depth + 1).
	        int depth = reader.XmlReader.Depth;
	        const string ns = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

	        // Attributes must be read now, while the reader is still on the start element. Absent
	        // attributes come back as null, and ToString then omits them.
	        id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
	        layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
	        style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
	        textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
	        transform = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
	        name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
	        relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
	        relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            loextResolved = reader.XmlReader.GetAttribute("resolved", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

	        string showString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string cornerRadiusString = reader.XmlReader.GetAttribute("corner-radius", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string captionPointXString = reader.XmlReader.GetAttribute("caption-point-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string captionPointYString = reader.XmlReader.GetAttribute("caption-point-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

	        // Missing or empty attribute strings leave the defaults in place: show false, zIndex
	        // -1 and each Size null.
	        if (showString != null && showString.Length > 0)
	        {
		        show = Util.ParseBoolean(showString);
	        }
            
	        if(zIndexString != null && zIndexString.Length > 0)
	        {
		        zIndex = Util.ParseInteger(zIndexString);
	        }

	        if(widthString != null && widthString.Length > 0)
	        {
		        width = new Size(widthString);
	        }

	        if(heightString != null && heightString.Length > 0)
	        {
		        height = new Size(heightString);
	        }

	        if(cornerRadiusString != null && cornerRadiusString.Length > 0)
	        {
		        cornerRadius = new Size(cornerRadiusString);
	        }

	        if(xString != null && xString.Length > 0)
	        {
		        x = new Size(xString);
	        }

	        if(yString != null && yString.Length > 0)
	        {
		        y = new Size(yString);
	        }

	        if(captionPointXString != null && captionPointXString.Length > 0)
	        {
		        captionPointX = new Size(captionPointXString);
	        }

	        if (captionPointYString != null && captionPointYString.Length > 0)
	        {
		        captionPointY = new Size(captionPointYString);
	        }
            
            // Each pass inspects the current node, checks for the annotation's end, then advances
            // one node. The first pass sees the annotation start element itself, which matches
            // none of the branches because its depth is not depth + 1.
            while (true)
	        {
		        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
		        {
			        // The Paragraph constructor reads its element from the same shared reader, so
			        // parsing continues from wherever that constructor leaves it.
			        Paragraph currentParagraph = new Paragraph(reader);
			        content.Add(currentParagraph);
		        }
		        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
		        {
			        List list = new List(reader);
			        content.Add(list);
		        }
		        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "creator" && reader.XmlReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
		        {
			        // Only direct string content is read here, and an element that is present but
			        // empty still replaces the field.
			        creator = reader.ReadString();
		        }
		        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == "http://purl.org/dc/elements/1.1/")
		        {
			        string dateString = reader.ReadString();

                    // An empty dc:date leaves creationDate at its default and the verbatim text
                    // null, so ToString then writes no date.
                    if(dateString != null && dateString.Length > 0)
                    {
                        creationDate = Util.ParseDate(dateString);                        
                        // Kept so output reproduces the input text even if formatting the parsed
                        // DateTime would produce different characters.
                        creationDateVerbatim = dateString;
                    }
		        }
		        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date-string" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:meta:1.0")
		        {
			        creationDateString = reader.ReadString();
		        }
		        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == depth + 1)
		        {
			        string childXml = Util.ReadCurrentElementXml(reader);

			        if (childXml != null && childXml.Length > 0)
			        {
				        verbatimChildren.Add(childXml);
			        }
		        }


		        // Stops on the annotation's end tag or on a self-closing annotation. For
		        // <office:annotation/> the loop exits on its very first pass.
		        if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
		        {
			        break;
		        }

		        // Advancing after the end check means the reader is never moved past the
		        // annotation's closing node.
		        reader.XmlReader.Read();
	        }
        }

	    /// <summary>
	    /// Flattens depth first: each item is followed by its own descendants. For content [P, L]
	    /// where P yields [A], the result is [P, A, L] followed by L's elements.
	    /// </summary>
	    public IList<IContentElement> GetContentElements()
        {
	        IList<IContentElement> contentElements = new List<IContentElement>();

	        foreach (IContentElement contentElement in content)
	        {
		        // foreach casts each ITextContent to IContentElement. Only direct items get this
		        // annotation as parent; deeper elements rely on their own GetContentElements.
		        contentElement.SetParent(this);
                contentElements.Add(contentElement);

		        IList<IContentElement> childElements = contentElement.GetContentElements();

		        foreach (IContentElement childElement in childElements)
		        {                                
                    contentElements.Add(childElement);
		        }
	        }

	        return contentElements;
        }

        public IContentElement GetParent()
        {
	        return parent;
        }

        /// <summary>
        /// Explicit implementation, so the parent can only be set through an IContentElement
        /// reference.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
	        this.parent = parent;
        }

        /// <summary>
        /// Creates a deep copy of Annotation object
        /// </summary>
        /// <returns>A deep copy of Annotation object</returns>
        public Annotation Clone()
        {
            // The copy is built with the public constructor, so its parent stays null until a
            // container sets it.
            Annotation copy = new Annotation();

	        // Strings are immutable, so copying the references is enough for the raw child XML.
	        foreach (string child in verbatimChildren)
	        {
		        copy.verbatimChildren.Add(child);
	        }

	        foreach (ITextContent current in content)
	        {
		        // Each item is cloned through ITextContent.Clone, so the copy and the original do
		        // not share paragraph or list objects.
		        copy.content.Add(current.Clone());
	        }

            copy.creationDate = creationDate;
		    copy.creationDateString = creationDateString;
		    copy.creationDateVerbatim = creationDateVerbatim;
		    copy.creator = creator;
		    copy.show = show;
		    copy.id = id;
		    copy.layer = layer;
		    copy.name = name;
		    copy.relativeHeight = relativeHeight;
		    copy.relativeWidth = relativeWidth;
            copy.loextResolved = loextResolved;
		    copy.style = style;
		    copy.textStyle = textStyle;
		    copy.transform = transform;

	        // Size values are cloned rather than shared; a null Size stays null in the copy.
	        if (width != null)
	        {
		        copy.width = width.Clone();
	        }

	        if (x != null)
	        {
		        copy.x = x.Clone();
	        }

	        if (y != null)
	        {
		        copy.y = y.Clone();
	        }

	        copy.zIndex = zIndex;

	        if (captionPointX != null)
	        {
		        copy.captionPointX = captionPointX.Clone();
	        }

	        if (captionPointY != null)
	        {
		        copy.captionPointY = captionPointY.Clone();
	        }

	        if (cornerRadius != null)
	        {
		        copy.cornerRadius = cornerRadius.Clone();
	        }

	        if (height != null)
	        {
		        copy.height = height.Clone();
	        }

	        return copy;
        }

        /// <summary>
        /// Both explicit interface clones return the same deep copy as the public Clone.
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
        /// Builds the XML by string concatenation in a fixed attribute order, which does not depend
        /// on the order the attributes had in the input.
        /// </summary>
        public override string ToString()
		{
			string attributes = "";	        

	        if (show)
	        {
                attributes += " office:display=\"true\"";
	        }

            if (loextResolved != null)
            {
                // String attributes pass through Util.EncodeEscapeCharacters before being quoted,
                // while Size values below are written from their own ToString.
                attributes += " loext:resolved=\"" + Util.EncodeEscapeCharacters(loextResolved) + "\"";
            }

			if(id != null)
			{
                attributes += " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";           
			}

			if(name != null)
			{
                attributes += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if(layer != null)
			{
                attributes += " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
			}

			if(style != null)
			{
                attributes += " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if(textStyle != null)
			{
                attributes += " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
			}

			// Matches the -1 "unset" convention of the zIndex field.
			if(zIndex > -1)
			{
                attributes += " draw:z-index=\"" + zIndex + "\"";
			}
             
			if(transform != null)
			{
                attributes += " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
			}

			if(x != null)
			{
                // Relies on Size.ToString to produce the measurement text, such as a number with
                // its unit.
                attributes += " svg:x=\"" + x + "\"";
			}

			if(y != null)
			{
                attributes += " svg:y=\"" + y + "\"";
			}

			if(relativeHeight != null)
			{
                attributes += " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
			}

			if(relativeWidth != null)
			{
                attributes += " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
			}

			if(width != null)
			{
                attributes += " svg:width=\"" + width + "\"";
			}

			if(height != null)
			{
                attributes += " svg:height=\"" + height + "\"";
			}

			if(cornerRadius != null)
			{
                attributes += " draw:corner-radius=\"" + cornerRadius + "\"";
			}

			if(captionPointX != null)
			{
                attributes += " draw:caption-point-x=\"" + captionPointX + "\"";
			}

			if(captionPointY != null)
			{
                attributes += " draw:caption-point-y=\"" + captionPointY + "\"";
			}

            // The opening tag is completed only after every attribute has been appended.
            string value = "<office:annotation" + attributes + ">";

			if(creator != null)
			{
                value += "<dc:creator>" + Util.EncodeEscapeCharacters(creator) + "</dc:creator>";
			}

			// The verbatim text wins whenever it is non-empty. Otherwise creationDate is formatted
			// with the invariant culture as year-month-day, a literal T, then 24-hour time to
			// whole seconds, with no fraction or zone.
			if(creationDateVerbatim != null && creationDateVerbatim.Length > 0)
			{
                value += "<dc:date>" + Util.EncodeEscapeCharacters(creationDateVerbatim) + "</dc:date>";
			}
			else if(creationDate.CompareTo(DateTime.MinValue) > 0)
			{
				value += "<dc:date>" + creationDate.ToString("yyyy-MM-ddTHH:mm:ss",CultureInfo.InvariantCulture) + "</dc:date>";
			}

			// Written independently of dc:date, so an annotation can carry both, either or
			// neither.
			if(creationDateString != null)
			{
                value += "<meta:date-string>" + Util.EncodeEscapeCharacters(creationDateString) + "</meta:date-string>";
			}
                        
			// Content items other than Paragraph or List are skipped here, even though Content
			// accepts any ITextContent.
			for(int i = 0; i < content.Count; i++)
			{
				if(content[i] is Paragraph || content[i] is List)
				{
					value += content[i].ToString(); 
				}
			}

			// Raw children always follow the paragraphs and lists, whatever position they had
			// among them in the input.
			foreach(string child in verbatimChildren)
			{
				value += child;
			}

            value += "</office:annotation>";
                
			return value;
		}
    }
}
