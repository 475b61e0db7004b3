/*
 * Models an ODF drawing group (draw:g). It reads the element's attributes and children from an
 * InternalXmlReader, keeps them in editable lists, and writes them back out as XML text. Parse
 * walks the subtree once. It hands each recognised shape element to that shape's own reading
 * constructor, and a nested draw:g recurses into a new Group. It stores title, description, event
 * listeners and glue points separately, and keeps unrecognised direct children as raw XML strings.
 * ToString writes the attributes and then the stored parts in a fixed order, and Clone makes a
 * deep copy through CloneShape, so nested groups copy their own children.
 */
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// A shape that holds other shapes; id, name, style, zIndex and parent are used here but not
	/// declared in this class, so they come from the Shape base.
	/// </summary>
	public class Group : Shape
	{
		public Group()
		{			
		}

		/// <summary>
		/// Reading constructor: the reader must be positioned on the draw:g start element, and on
		/// return it is left on that element's end tag, or on the element itself when it is empty.
		/// </summary>
		internal Group(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Appends to the same list that Content returns, so shapes are written out in insertion
		/// order.
		/// </summary>
		public void Add(Shape shape)
		{
			content.Add(shape);
		}

		/// <summary>
		/// Raw outer XML of direct children that Parse does not recognise; ToString writes them
		/// back unchanged after all shapes, so their original position among siblings is not kept.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();
		private IList<IEventListener> eventListeners = new List<IEventListener>();
		private IList<GluePoint> gluePoints = new List<GluePoint>();

		private void Parse(InternalXmlReader reader)
		{
			string localName = "g";
			string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// Depth of the draw:g element itself; children sit deeper, and the exit test below
			// also requires this depth, so the end tag of a nested draw:g does not end this loop.
			int startDepth = reader.XmlReader.Depth;
			
			// draw:id is preferred, and xml:id is read only when draw:id is absent; ToString
			// writes the one value under both names.
			id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}
			
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			// Only svg:y is read into position, and ToString writes it back as svg:y.
			position = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty numeric or enum attribute leaves its field at whatever value it
			// already holds.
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

			while (true)
			{
				// Work happens only below the group's own depth, so the first pass, still on the
				// draw:g start element, goes straight to the exit test.
				if (reader.XmlReader.Depth > startDepth)
				{
					// Each recognised child's constructor reads its own element; the loop then
					// continues from wherever that constructor leaves the reader, and the Read at
					// the bottom moves past it.
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Frame frame = new Frame(reader);
						content.Add(frame);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Rectangle rectangle = new Rectangle(reader);
						content.Add(rectangle);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Line line = new Line(reader);
						content.Add(line);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Polyline polyline = new Polyline(reader);
						content.Add(polyline);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Polygon polygon = new Polygon(reader);
						content.Add(polygon);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						RegularPolygon regularPolygon = new RegularPolygon(reader);
						content.Add(regularPolygon);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Path path = new Path(reader);
						content.Add(path);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Circle circle = new Circle(reader);
						content.Add(circle);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Ellipse ellipse = new Ellipse(reader);
						content.Add(ellipse);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Connector connector = new Connector(reader);
						content.Add(connector);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Caption caption = new Caption(reader);
						content.Add(caption);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Measure measure = new Measure(reader);
						content.Add(measure);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Control control = new Control(reader);
						content.Add(control);
					} 
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						PageThumbnail thumbnail = new PageThumbnail(reader);
						content.Add(thumbnail);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						Group group = new Group(reader);
						content.Add(group);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
					{
						CustomShape customShape = new CustomShape(reader);
						content.Add(customShape);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
					{
						// The svg:title text becomes the title; a second svg:title would overwrite
						// the first.
						title = reader.ReadString();
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
					{
						alternativeText = reader.ReadString();
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
					{
						// Scans forward from the office:event-listeners start tag until it reaches
						// that container's end tag or finds the container empty. It creates a
						// ScriptEventListener for each script:event-listener start element and
						// skips every other node.
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
							{
								ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
								eventListeners.Add(scriptEventListener);
							}

							if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == startDepth + 1)
					{
						string xml = Util.ReadCurrentElementXml(reader);

						// Empty results are dropped, so nothing blank is written back.
						if (xml != null && xml.Length > 0)
						{
							verbatimChildren.Add(xml);
						}
					}
				}

				// Exits only on this group's own end tag, or on the start element itself when it
				// is empty (<draw:g/>), in which case no children are read.
				if(reader.XmlReader.Depth == startDepth && reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
                    break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a depth-first, pre-order flattening: each direct child, then everything its own
		/// GetContentElements returns. For example, a group holding frame F and a nested group G
		/// with rectangle R yields [F, F's elements, G, R]. As a side effect, each direct child's
		/// parent is set to this group.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IContentElement shape in content)
			{
				shape.SetParent(this);
				contentElements.Add(shape);
				foreach (IContentElement subContentElement in shape.GetContentElements())
				{
					contentElements.Add(subContentElement);
				}
			}

			return contentElements;
		}

		public override IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// This is the live list, not a copy, so changes made through it show up in ToString and
		/// Clone.
		/// </summary>
		public IList<Shape> Content
		{
			get { return content; }
		}

		public IList<IEventListener> EventListeners
		{
			get { return eventListeners; }
		}

		public IList<GluePoint> GluePoints
		{
			get { return gluePoints; }
		}

		public int AnchorPageNumber
		{
			get
			{
				return this.anchorPageNumber;
			}
			set
			{
				this.anchorPageNumber = value;
			}
		}

		public AnchorType AnchorType
		{
			get
			{
				return this.anchorType;
			}
			set
			{
				this.anchorType = value;
			}
		}

		public string Position
		{
			get
			{
				return this.position;
			}
			set
			{
				this.position = value;
			}
		}

		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		public string AlternativeText
		{
			get
			{
				return this.alternativeText;
			}
			set
			{
				this.alternativeText = value;
			}
		}

		/// <summary>
		/// Deep copy: child shapes, event listeners and glue points are cloned, and verbatim
		/// strings are shared, since strings are immutable. The parent link is not copied.
		/// </summary>
		public Group Clone()
		{
			Group newGroup = new Group();
			
			foreach (string verbatimChild in verbatimChildren)
			{
				newGroup.verbatimChildren.Add(verbatimChild);
			}

			newGroup.anchorType = this.anchorType;
			newGroup.anchorPageNumber = this.anchorPageNumber;
			newGroup.title = this.title;
			newGroup.alternativeText = this.alternativeText;

			foreach (Shape shape in content)
			{
				// CloneShape dispatches to each shape's own copy, so a nested Group is copied
				// recursively through Clone.
				newGroup.content.Add(shape.CloneShape());
			}

			foreach (IEventListener eventListener in eventListeners)
			{
				newGroup.eventListeners.Add(eventListener.Clone());
			}

			foreach (GluePoint gluePoint in gluePoints)
			{
				newGroup.gluePoints.Add(gluePoint.Clone());
			}
			
			newGroup.id = this.id;
			newGroup.name = this.name;
			newGroup.position = this.position;
			newGroup.style = this.style;
			newGroup.zIndex = this.zIndex;

			return newGroup;
		}

		internal override Shape CloneShape()
		{
			return Clone();
		}

		/// <summary>
		/// Builds the element by string concatenation, and every text attribute and text child goes
		/// through Util.EncodeEscapeCharacters.
		/// </summary>
		public override string ToString()
		{
			string shapeAttribute = "";
			       
			if (id != null)
			{
				shapeAttribute += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
				shapeAttribute += " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}

			if (name != null)
			{
				shapeAttribute += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// AnchorType.None means no anchor-type attribute is written.
			if (anchorType != AnchorType.None)
			{
				shapeAttribute += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
			}
                        
			// Zero or negative page numbers count as unset and are omitted.
			if (anchorPageNumber > 0)
			{
				shapeAttribute += " text:anchor-page-number=\"" + anchorPageNumber + "\"";
			}

			if (style != null)
			{
				shapeAttribute += " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			// Only non-negative z-index values are written, and a negative value counts as unset.
			if (zIndex > -1)
			{
				shapeAttribute += " draw:z-index=\"" + zIndex + "\"";
			}		           

			if (position != null)
			{
				shapeAttribute += " svg:y=\"" + Util.EncodeEscapeCharacters(position) + "\"";
			}

			// Children follow in a fixed order: title, description, event listeners, glue points,
			// shapes, then verbatim children, whatever order they had in the source.
			string xml = "<draw:g" + shapeAttribute + ">";
			
			if (title != null)
			{
				xml += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
			}

			if (alternativeText != null)
			{
				xml += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
			}

			// The event-listeners container is written only when it holds at least one listener.
			if (eventListeners.Count > 0)
			{
				xml += "<office:event-listeners>";

				for (int i = 0; i < eventListeners.Count; i++)
				{
					xml += (eventListeners[i]).ToString();
				}

				xml += "</office:event-listeners>";
			}

			for (int i = 0; i < gluePoints.Count; i++)
			{
				xml += gluePoints[i].ToString();
			}

			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			foreach(string verbatimChild in verbatimChildren)
			{
				xml += verbatimChild;
			}

			xml += "</draw:g>";

			return xml;
		}

        private string position;
        private AnchorType anchorType;
        private int anchorPageNumber;
        private string title;
        private string alternativeText;

        private IList<Shape> content = new List<Shape>();
	}
}
