/*
 * Holds an ODF draw:measure shape: its end points x1/y1/x2/y2, a connector type, inherited shape
 * attributes, event listeners, glue points and text content made of paragraphs and lists. The
 * internal constructor fills this state from an OdfReader positioned on the draw:measure start
 * tag, and Read consumes nodes up to that element's end. ToString turns the same state back into
 * XML markup, and Clone and Copy duplicate it. The three lists are exposed live through
 * properties, so items added through them or through the Add overloads are the ones later
 * serialized, cloned and returned by GetContentElements.
 */
using Independentsoft.Office.Odf.Charts;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// This element represents a measure shape.
	/// </summary>
	public class Measure : Shape
	{
		/// <summary>
		/// None means no type attribute was read or set, and ToString then omits the attribute.
		/// </summary>
		private ConnectorType type = ConnectorType.None;
		/// <summary>
		/// End-point coordinates are kept as raw attribute strings and never parsed; they are only
		/// copied and written back when non-null.
		/// </summary>
		private string x1;
		private string y1;
		private string x2;
		private string y2;
		private IList<IEventListener> eventListeners = new List<IEventListener>();
		private IList<GluePoint> gluePoints = new List<GluePoint>();
		/// <summary>
		/// Ordered text children; ToString writes them last, after listeners and glue points, in
		/// insertion order.
		/// </summary>
		private IList<IDrawText> content = new List<IDrawText>();

		/// <summary>
		/// Initializes a new instance of the <see cref="Measure"/> class.
		/// </summary>
		public Measure()
		{
		}

		/// <summary>
		/// Expects the reader to sit on the draw:measure start element, since Read takes the
		/// attributes from the current node.
		/// </summary>
		internal Measure(OdfReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Add list
		/// </summary>
		/// <param name="list">list</param>
		public void Add(List list)
		{
			content.Add(list);
		}

		/// <summary>
		/// Add paragraph
		/// </summary>
		/// <param name="paragraph">Paragraph</param>
		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}

		/// <summary>
		/// Add draw text
		/// </summary>
		/// <param name="drawText">DrawText</param>
		public void Add(IDrawText drawText)
		{
			content.Add(drawText);
		}

		/// <summary>
		/// Reads attributes from the current start tag, then advances node by node. Recognised
		/// children go to their own reader-based constructors, and unknown children are skipped.
		/// Reading stops on the draw:measure end tag or on a self-closing draw:measure.
		/// </summary>
		private void Read(OdfReader reader)
		{
			string currentName = "draw:measure";
			string currentNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			string openEventListenersName = "office:event-listeners";
			string openEventListenersNamespace = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

			string eventListenerName = "script:event-listener";
			string eventListenerNamespace = "urn:oasis:names:tc:opendocument:xmlns:script:1.0";

			string openGluePointName = "draw:glue-point";
			string openGluePointNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// Attributes absent from the tag come back as null and leave the field null, so
			// ToString omits them.
			styleName = reader.Reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			textStyleName = reader.Reader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			drawId = reader.Reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			level = reader.Reader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			transform = reader.Reader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			x1 = reader.Reader.GetAttribute("x1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			y1 = reader.Reader.GetAttribute("y1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			x2 = reader.Reader.GetAttribute("x2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			y2 = reader.Reader.GetAttribute("y2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

			string zIndexAttribute = reader.Reader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string type = reader.Reader.GetAttribute("type", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			// A missing or empty z-index leaves zIndex unchanged, while a value such as "3"
			// becomes 3; an empty type likewise keeps ConnectorType.None.
			if (zIndexAttribute != null && zIndexAttribute.Length > 0)
			{
				zIndex = OdfConverter.ParseInt(zIndexAttribute);
			}

			if (type != null && type.Length > 0)
			{
				this.type = OdfEnumConverter.ParseConnectorType(type);
			}

			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "p" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "list" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List list = new List(reader);
					content.Add(list);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == openEventListenersName && reader.Reader.NamespaceURI == openEventListenersNamespace)
				{
					// Collects every script:event-listener inside office:event-listeners and
					// passes over other children there. The loop ends on the wrapper's end tag, or
					// at once if the wrapper is self-closing, leaving the reader on it so the
					// outer loop's Read moves past it.
					while (true)
					{
						if (reader.Reader.IsStartElement() && reader.Reader.LocalName == eventListenerName && reader.Reader.NamespaceURI == eventListenerNamespace)
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							eventListeners.Add(scriptEventListener);
						}

						if (reader.Reader.LocalName == openEventListenersName && reader.Reader.NamespaceURI == openEventListenersNamespace && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
						{
							break;
						}

						reader.Reader.Read();
					}
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == openGluePointName && reader.Reader.NamespaceURI == openGluePointNamespace)
				{
					GluePoint gluePoint = new GluePoint(reader);
					gluePoints.Add(gluePoint);
				}

				// Checked after every branch so that a self-closing draw:measure stops on the
				// first pass instead of reading on into the following siblings.
				if (reader.Reader.LocalName == currentName && reader.Reader.NamespaceURI == currentNamespace && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Returns list of immediate content elements.
		/// </summary>
		/// <returns>List of immediate content elements</returns>
		public override IList<IContentElement> GetContentElements()
		{
			// Flattens the tree. Each direct child is given this shape as its parent and added,
			// followed by whatever that child's own GetContentElements returns. For example, two
			// paragraphs that each return one element give a list of four.
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IContentElement contentElement in content)
			{
				contentElement.SetParent(this);
				contentElements.Add(contentElement);

				foreach (IContentElement element in contentElement.GetContentElements())
				{
					contentElements.Add(element);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Returns parent content element.
		/// </summary>
		/// <returns>Parent content element</returns>
		public override IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>Copy of this object</returns>
		public Measure Clone()
		{
			// The lists are rebuilt from each item's Clone, so edits to the copy's children do not
			// touch this shape's children; the parent is not carried over.
			Measure copy = new Measure();

			foreach (IDrawText item in content)
			{
				copy.content.Add(item.Clone());
			}

			foreach (IEventListener eventListener in eventListeners)
			{
				copy.eventListeners.Add(eventListener.Clone());
			}

			foreach (GluePoint gluePoint in gluePoints)
			{
				copy.gluePoints.Add(gluePoint.Clone());
			}

			copy.styleName = styleName;
			copy.name = name;
			copy.level = level;
			copy.transform = transform;
			copy.textStyleName = textStyleName;
			copy.zIndex = zIndex;
			copy.type = type;
			copy.x1 = x1;
			copy.y1 = y1;
			copy.x2 = x2;
			copy.y2 = y2;
			copy.drawId = drawId;

			return copy;
		}

		/// <summary>
		/// Lets code holding a Shape duplicate a measure without knowing its concrete type.
		/// </summary>
		internal override Shape Copy()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Builds the attribute string. Each attribute is prefixed with a space and written
			// only when set, with string values escaped through OdfConverter.
			string shape = "";

			if (styleName != null)
			{
				shape = shape + " " + "draw:style-name=\"" + OdfConverter.ConvertToXmlAttribute(styleName) + "\"";
			}

			if (name != null)
			{
				shape = shape + " " + "draw:name=\"" + OdfConverter.ConvertToXmlAttribute(name) + "\"";
			}

			if (level != null)
			{
				shape = shape + " " + "draw:level=\"" + OdfConverter.ConvertToXmlAttribute(level) + "\"";
			}

			if (transform != null)
			{
				shape = shape + " " + "draw:transform=\"" + OdfConverter.ConvertToXmlAttribute(transform) + "\"";
			}

			if (textStyleName != null)
			{
				shape = shape + " " + "draw:text-style-name=\"" + OdfConverter.ConvertToXmlAttribute(textStyleName) + "\"";
			}

			// A negative zIndex is treated as unset and not written.
			if (zIndex > -1)
			{
				shape = shape + " " + "draw:z-index=\"" + zIndex.ToString() + "\"";
			}

			if (drawId != null)
			{
				shape = shape + " " + "draw:id=\"" + OdfConverter.ConvertToXmlAttribute(drawId) + "\"";
			}

			if (type != ConnectorType.None)
			{
				shape = shape + " " + "office:type=\"" + OdfEnumConverter.ConvertToString(type) + "\"";
			}

			if (x1 != null)
			{
				shape = shape + " " + "svg:x1=\"" + OdfConverter.ConvertToXmlAttribute(x1) + "\"";
			}

			if (y1 != null)
			{
				shape = shape + " " + "svg:y1=\"" + OdfConverter.ConvertToXmlAttribute(y1) + "\"";
			}

			if (x2 != null)
			{
				shape = shape + " " + "svg:x2=\"" + OdfConverter.ConvertToXmlAttribute(x2) + "\"";
			}

			if (y2 != null)
			{
				shape = shape + " " + "svg:y2=\"" + OdfConverter.ConvertToXmlAttribute(y2) + "\"";
			}

			string drawMeasure = "<draw:measure" + shape + ">";

			// The office:event-listeners wrapper is written only when there is at least one
			// listener; glue points and content are written without a wrapper.
			if (eventListeners.Count > 0)
			{
				drawMeasure += "<office:event-listeners>";

				for (int i = 0; i < eventListeners.Count; i++)
				{
					drawMeasure += eventListeners[i].ToString();
				}

				drawMeasure += "</office:event-listeners>";
			}

			for (int i = 0; i < gluePoints.Count; i++)
			{
				drawMeasure += gluePoints[i].ToString();
			}

			for (int i = 0; i < content.Count; i++)
			{
				drawMeasure += content[i].ToString();
			}

			// The element always gets an explicit end tag, even when it has no children.
			drawMeasure += "</draw:measure>";

			return drawMeasure;
		}

		/// <summary>
		/// Gets list of child elements.
		/// </summary>
		public IList<IDrawText> Content
		{
			// Returns the live list, not a copy, so callers can add or remove children directly.
			get { return content; }
		}

		/// <summary>
		/// Gets list of event listeners.
		/// </summary>
		public IList<IEventListener> EventListeners
		{
			get { return eventListeners; }
		}

		/// <summary>
		/// Gets list of glue points.
		/// </summary>
		public IList<GluePoint> GluePoints
		{
			get { return gluePoints; }
		}

		/// <summary>
		/// Gets or sets connector type.
		/// </summary>
		public ConnectorType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Gets or sets x1.
		/// </summary>
		public string X1
		{
			get { return x1; }
			set { x1 = value; }
		}

		/// <summary>
		/// Gets or sets y1.
		/// </summary>
		public string Y1
		{
			get { return y1; }
			set { y1 = value; }
		}

		/// <summary>
		/// Gets or sets x2.
		/// </summary>
		public string X2
		{
			get { return x2; }
			set { x2 = value; }
		}

		/// <summary>
		/// Gets or sets y2.
		/// </summary>
		public string Y2
		{
			get { return y2; }
			set { y2 = value; }
		}
	}
}
