/*
 * Reads and writes a draw:caption element: a shape that holds text content plus an optional title,
 * description, script event listeners and glue points. Parse starts on the caption's start tag and
 * walks forward until the matching end tag or empty element. On the way it sorts each child into
 * its own list, and it keeps any child it does not recognise as raw XML in verbatimChildren.
 * ToString rebuilds the element in a fixed order: attributes, verbatim children, title,
 * description, event listeners, glue points, then content. Clone makes new Size objects and new
 * lists, so the copy can be edited without touching the original.
 */
using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>Represents a caption and has the same attributes and elements as a draw:frame element, except for corner rounding, but it contains a text box Text Box element. </summary>
	public class Caption : Shape
	{
		/// <summary>
		/// Left at the enum's zero value unless an anchor-type attribute is parsed or the property
		/// is set; ToString treats zero as unset and writes no text:anchor-type attribute.
		/// </summary>
		AnchorType anchorType;
		/// <summary>
		/// Written only when greater than 0, so the default of 0 and any negative number leave
		/// text:anchor-page-number out of the output.
		/// </summary>
		int anchorPageNumber;
		/// <summary>
		/// Taken from the svg:title child element rather than an attribute; null means no svg:title
		/// element is written.
		/// </summary>
		string title;
		string alternativeText;

		/// <summary>
		/// Kept exactly as read from style:rel-width and style:rel-height, with no parsing; only
		/// XML escaping is applied on output.
		/// </summary>
		string relativeWidth;
		string relativeHeight;
		/// <summary>
		/// Each Size field stays null until it is parsed or set, and null means the matching
		/// attribute is left out by ToString.
		/// </summary>
		Size cornerRadius;
		Size captionPointX;
		Size captionPointY;
		/// <summary>
		/// Holds the raw XML of each unrecognised child element, in document order; ToString writes
		/// these strings unchanged straight after the opening tag, ahead of the title.
		/// </summary>
		IList<string> verbatimChildren = new List<string>();
		IList<IEventListener> eventListeners = new List<IEventListener>();
		IList<GluePoint> gluePoints = new List<GluePoint>();
		/// <summary>
		/// Holds paragraphs, lists and any other IDrawText items; they are written last, after
		/// every other child, in list order.
		/// </summary>
		IList<IDrawText> content = new List<IDrawText>();

		/// <summary>Initializes a new instance of the Caption class.</summary>
		public Caption()
		{

		}

		/// <summary>
		/// The reader must be on the draw:caption start tag; Parse moves it forward to that
		/// element's end tag or empty tag.
		/// </summary>
		internal Caption(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>Adds a List object.</summary>
		/// <param name="list">The List object to add.</param>
		public void Add(List list)
		{
			// The three Add overloads all append to the same content list, so items come out in
			// the order they were added.
			content.Add(list);
		}

		/// <summary>Adds a Paragraph object.</summary>
		/// <param name="paragraph">The Paragraph object to add.</param>
		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}

		public void Add(IDrawText drawText)
		{
			content.Add(drawText);
		}

		private void Parse(InternalXmlReader reader)
		{
			// These two values identify the caption element itself. They end the child loop, and
			// they stop the caption's own start tag from being stored as a verbatim child.
			string endName = "caption";
			string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// The draw:id attribute takes precedence; xml:id is read only when draw:id is absent.
			// ToString writes the value back under both names.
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
			relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// Attributes that need conversion are first read as strings. Each is converted only
			// when present and non-empty, so a missing or empty attribute leaves the field at its
			// default.
			string anchorType = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string anchorPageNumber = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string zIndexValue = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string widthValue = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string heightValue = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string cornerRadius = reader.XmlReader.GetAttribute("corner-radius", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string x = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string y = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string captionPointX = reader.XmlReader.GetAttribute("caption-point-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string captionPointY = reader.XmlReader.GetAttribute("caption-point-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			if (zIndexValue != null && zIndexValue.Length > 0)
			{
				zIndex = Util.ParseInteger(zIndexValue);
			}

			if (anchorType != null && anchorType.Length > 0)
			{
				// EnumUtil.ParseAnchorType has overloads in both directions; here it turns the
				// attribute text into the enum, and ToString uses the other overload to turn it
				// back into text.
				this.anchorType = EnumUtil.ParseAnchorType(anchorType);
			}

			if (anchorPageNumber != null && anchorPageNumber.Length > 0)
			{
				this.anchorPageNumber = Util.ParseInteger(anchorPageNumber);
			}

			if (widthValue != null && widthValue.Length > 0)
			{
				width = new Size(widthValue);
			}

			if (heightValue != null && heightValue.Length > 0)
			{
				height = new Size(heightValue);
			}

			if (cornerRadius != null && cornerRadius.Length > 0)
			{
				this.cornerRadius = new Size(cornerRadius);
			}

			if (x != null && x.Length > 0)
			{
				this.x = new Size(x);
			}

			if (y != null && y.Length > 0)
			{
				this.y = new Size(y);
			}

			if (captionPointX != null && captionPointX.Length > 0)
			{
				this.captionPointX = new Size(captionPointX);
			}

			if (captionPointY != null && captionPointY.Length > 0)
			{
				this.captionPointY = new Size(captionPointY);
			}

			// Each pass inspects the current node, then checks for the caption's end, then reads
			// one node further. For an empty <draw:caption/> the first pass lands on the last
			// branch, skips it because the name matches, and breaks on IsEmptyElement.
			while (true)
			{
				// The child constructors get the same reader. The loop carries on from wherever
				// they leave it, and the end check below still runs before the next Read.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List list = new List(reader);
					content.Add(list);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					// Walks the office:event-listeners wrapper and keeps only
					// script:event-listener children. The walk stops at the wrapper's end tag, or
					// at once if the wrapper is empty.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							eventListeners.Add(scriptEventListener);
						}

						if (reader.XmlReader.LocalName == "event-listeners" &&
						reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" &&
						(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "glue-point" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					GluePoint gluePoint = new GluePoint(reader);
					gluePoints.Add(gluePoint);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
				{
					title = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
				{
					alternativeText = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
				{
					if (!(reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == namespaceUri))
					{
						// The captured XML is stored without interpretation and written back
						// as-is, so unknown children survive a round trip.
						verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
					}
				}

				// Only the caption's own end tag, or its self-closing start tag, ends the loop; a
				// nested element with another name does not.
				if (reader.XmlReader.LocalName == endName &&
				reader.XmlReader.NamespaceURI == namespaceUri &&
				(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a flat list in depth-first pre-order: each direct content item comes first,
		/// followed by everything its own GetContentElements returns. For content [P1, L1] where L1
		/// returns [P2], the result is [P1, L1, P2]. SetParent is called only on the direct items,
		/// linking them to this caption.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contenElements = new List<IContentElement>();

			foreach (IContentElement c in content)
			{
				c.SetParent(this);
				contenElements.Add(c);

				foreach (IContentElement d in c.GetContentElements())
				{
					contenElements.Add(d);
				}
			}

			return contenElements;
		}

		/// <summary>
		/// Returns the parent field held by the Shape base class; Caption itself never assigns it.
		/// </summary>
		public override IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>Returns a copy of this Caption object.</summary>
		public Caption Clone()
		{
			// The parent link is not copied, so the clone has no parent of its own. Strings are
			// shared by reference, while Size values, list items and the lists themselves are new
			// objects.
			Caption caption = new Caption();

			if (captionPointX != null)
			{
				caption.captionPointX = captionPointX.Clone();
			}

			if (captionPointY != null)
			{
				caption.captionPointY = captionPointY.Clone();
			}

			foreach (IDrawText drawText in content)
			{
				caption.content.Add(drawText.Clone());
			}

			if (cornerRadius != null)
			{
				caption.cornerRadius = cornerRadius.Clone();
			}

			foreach (IEventListener eventListener in eventListeners)
			{
				caption.eventListeners.Add(eventListener.Clone());
			}

			foreach (GluePoint gluePoint in gluePoints)
			{
				caption.gluePoints.Add(gluePoint.Clone());
			}

			if (height != null)
			{
				caption.height = height.Clone();
			}

			caption.id = id;
			caption.layer = layer;
			caption.name = name;
			caption.relativeHeight = relativeHeight;
			caption.relativeWidth = relativeWidth;
			caption.style = style;
			caption.textStyle = textStyle;
			caption.transform = transform;

			if (width != null)
			{
				caption.width = width.Clone();
			}

			if (x != null)
			{
				caption.x = x.Clone();
			}

			if (y != null)
			{
				caption.y = y.Clone();
			}

			caption.zIndex = zIndex;
			caption.anchorType = anchorType;
			caption.anchorPageNumber = anchorPageNumber;
			caption.title = title;
			caption.alternativeText = alternativeText;

			foreach (string child in verbatimChildren)
			{
				caption.verbatimChildren.Add(child);
			}

			return caption;
		}

		/// <summary>
		/// Lets code that works with Shape get a Caption copy through the base type.
		/// </summary>
		internal override Shape CloneShape()
		{
			return Clone();
		}

		/// <summary>Returns this Caption object in string format.</summary>
		public override string ToString()
		{
			// Attributes are gathered in str first so that the opening tag can be closed after
			// them with a plain ">".
			string str = "";

			if (id != null)
			{
				str += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
				str += " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}

			if (name != null)
			{
				str += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (layer != null)
			{
				str += " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
			}

			if (style != null)
			{
				str += " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (textStyle != null)
			{
				str += " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
			}

			// Zero and positive z-index values are written; any negative value, such as -1, leaves
			// draw:z-index out.
			if (zIndex > -1)
			{
				str += " draw:z-index=\"" + zIndex.ToString() + "\"";
			}

			if (transform != null)
			{
				str += " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
			}

			if (x != null)
			{
				str += " svg:x=\"" + x.ToString() + "\"";
			}

			if (y != null)
			{
				str += " svg:y=\"" + y.ToString() + "\"";
			}

			if (relativeHeight != null)
			{
				str += " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
			}

			if (relativeWidth != null)
			{
				str += " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
			}

			if (width != null)
			{
				str += " svg:width=\"" + width.ToString() + "\"";
			}

			if (height != null)
			{
				str += " svg:height=\"" + height.ToString() + "\"";
			}

			if (cornerRadius != null)
			{
				str += " draw:corner-radius=\"" + cornerRadius.ToString() + "\"";
			}

			if (captionPointX != null)
			{
				str += " draw:caption-point-x=\"" + captionPointX.ToString() + "\"";
			}

			if (captionPointY != null)
			{
				str += " draw:caption-point-y=\"" + captionPointY.ToString() + "\"";
			}

			if (anchorType != 0)
			{
				str += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
			}

			if (anchorPageNumber > 0)
			{
				str += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
			}

			// Child order is fixed here, whatever the order of the children in the parsed source.
			string output = "<draw:caption" + str + ">";

			for (int i = 0; i < verbatimChildren.Count; i++)
			{
				output += verbatimChildren[i];
			}

			if (title != null)
			{
				output += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
			}

			if (alternativeText != null)
			{
				output += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
			}

			// The office:event-listeners wrapper is written only when there is at least one
			// listener, so an empty list produces no wrapper at all.
			if (eventListeners.Count > 0)
			{
				output += "<office:event-listeners>";

				for (int i = 0; i < eventListeners.Count; i++)
				{
					output += eventListeners[i].ToString();
				}

				output += "</office:event-listeners>";
			}

			for (int i = 0; i < gluePoints.Count; i++)
			{
				output += gluePoints[i].ToString();
			}

			for (int i = 0; i < content.Count; i++)
			{
				output += content[i].ToString();
			}

			output += "</draw:caption>";

			return output;
		}

		/// <summary>Gets a list of IDrawText elements.</summary>
		public IList<IDrawText> Content
		{
			// Returns the live list, so adding or removing items here changes what ToString
			// writes.
			get { return content; }
		}

		/// <summary>Gets a list of IEventListener elements.</summary>
		public IList<IEventListener> EventListeners
		{
			get { return eventListeners; }
		}

		/// <summary>Gets a list of GluePoint elements that are defined external to the shape.</summary>
		public IList<GluePoint> GluePoints
		{
			get { return gluePoints; }
		}

		/// <summary>Gets or sets a string value that specifies the width of the object on the page by reference to the corresponding page dimensions.</summary>
		public string RelativeWidth
		{
			get { return relativeWidth; }
			set { relativeWidth = value; }
		}

		/// <summary>Gets or sets a string value that specifies the height of the object on the page by reference to the corresponding page dimensions.</summary>
		public string RelativeHeight
		{
			get { return relativeHeight; }
			set { relativeHeight = value; }
		}

		/// <summary>Specifies the radius of the corners of the frame rectangle. If a frame contains a getGraphic Object Graphic element, the attribute value overrides the attribute value on the getGraphic Object Graphic element. </summary>
		public Size CornerRadius
		{
			get { return cornerRadius; }
			set { cornerRadius = value; }
		}

		/// <summary>Specifies the x coordinate of the start point of the caption.The coordinate is relative to the top left corner of the first page of the object.</summary>
		public Size CaptionPointX
		{
			// Null leaves draw:caption-point-x out of the output; a set value is written using
			// Size.ToString.
			get { return captionPointX; }
			set { captionPointX = value; }
		}

		/// <summary>Specifies the y coordinate of the start point of the caption.The coordinate is relative to the top left corner of the first page of the object.</summary>
		public Size CaptionPointY
		{
			get { return captionPointY; }
			set { captionPointY = value; }
		}

		/// <summary>Gets or sets information about how the object is anchored in the text document.</summary>
		public AnchorType AnchorType
		{
			get { return anchorType; }
			set { anchorType = value; }
		}

		/// <summary>Gets or sets the page number of an object if the object has an AnchorType TypeAtPage.</summary>
		public int AnchorPageNumber
		{
			get { return anchorPageNumber; }
			set { anchorPageNumber = value; }
		}

		/// <summary>Gets or sets the name of the graphic.</summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>Gets or sets alternativeText for the graphic.</summary>
		public string AlternativeText
		{
			get { return alternativeText; }
			set { alternativeText = value; }
		}
	}
}
