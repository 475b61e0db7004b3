/*
 * Models an ODF draw:g drawing group: it reads the group's attributes and child nodes from an
 * OdfReader into typed lists, flattens nested content for traversal, deep-copies itself, and
 * writes itself back out as XML text. Parse takes elements from the shared reader until it reaches
 * the group's own end tag. It hands each recognized shape element to that shape's reader
 * constructor and keeps custom-shape elements as raw markup. ToString emits the attributes in a
 * fixed order, then title, description, listeners, glue points, typed shapes and raw markup. Clone
 * copies child shapes through ClonePacked, so nested groups are copied recursively.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Group : Shape
    {
        /// <summary>
        /// Holds the raw svg:x attribute text; no other coordinate or size attribute is read or
        /// written by this class.
        /// </summary>
        private String position = null;
        private String title = null;
        private String alternativeText = null;
        /// <summary>
        /// Filled only with script:event-listener entries found inside office:event-listeners while
        /// parsing, or added through the EventListeners list.
        /// </summary>
        private List<IEventListener> eventListenerList;
        private List<GluePoint> gluePointList;
        /// <summary>
        /// Typed child shapes in the order they were read or added; ToString writes them in this
        /// order.
        /// </summary>
        private List<Shape> contentList;
        /// <summary>
        /// Raw outer XML of draw:custom-shape children; ToString writes these strings verbatim
        /// after all typed shapes.
        /// </summary>
        private List<String> childNodeList;
        /// <summary>
        /// None means no text:anchor-type attribute is written.
        /// </summary>
        private AnchorType anchorType = AnchorType.None;

        /// <summary>
        /// Creating every list here lets Add, Clone, GetContentElements and ToString run on a new
        /// group without null checks.
        /// </summary>
        public Group()
        {
            eventListenerList = new List<IEventListener>();
            gluePointList = new List<GluePoint>();
            contentList = new List<Shape>();
            childNodeList = new List<String>();
        }

        /// <summary>
        /// Expects the reader to be positioned on the draw:g start element, because Parse reads its
        /// attributes and depth from the current node.
        /// </summary>
        internal Group(OdfReader reader)
        {
            eventListenerList = new List<IEventListener>();
            gluePointList = new List<GluePoint>();
            contentList = new List<Shape>();
            childNodeList = new List<String>();

            Parse(reader);
        }

        /// <summary>
        /// Appends to the end of the typed content, so the shape is written after the shapes
        /// already present and before any raw custom-shape markup.
        /// </summary>
        public void Add(Shape shape)
        {
            contentList.Add(shape);
        }

        private void Parse(OdfReader reader)
        {
            // The depth of the group's start element; its children sit deeper, and the loop ends
            // only when the reader is back at this depth on the group's closing node.
            int depth          = reader.xmlReader.Depth;

            // Attributes are read before the loop moves the reader off the start element. A
            // missing attribute stays null, and ToString then leaves it out.
            styleNameAttribute = reader.xmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            zIndexAttribute = reader.xmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            nameAttribute = reader.xmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            position = reader.xmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // GetAttribute returns null for a missing id or anchor type; both checks below also
            // skip an empty string.
            String idString = reader.xmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String anchorTypeString = reader.xmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (idString != null && idString.Length > 0)
            {
                // idAttribute changes only when a non-empty id is present; ToString writes draw:id
                // only when the value is above -1.
                idAttribute = Util.ParseInt(idString);
            }

            if (anchorTypeString != null && anchorTypeString.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeString);
            }

            // Each pass looks at the current node and then advances the reader by one. Nested
            // constructors get the same reader and advance it themselves while reading their own
            // element.
            while(true)
            {
              // Nodes at the group's own depth, including its start element on the first pass, are
              // never treated as children.
              if (reader.xmlReader.Depth > depth)
              {
                  if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "frame" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Frame node = new Frame(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "rect" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Rectangle node = new Rectangle(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "line" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Line node = new Line(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "polyline" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Polyline node = new Polyline(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "polygon" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Polygon node = new Polygon(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "regular-polygon" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      RegularPolygon node = new RegularPolygon(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "path" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Path node = new Path(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "circle" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Circle node = new Circle(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "ellipse" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Ellipse node = new Ellipse(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "connector" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Connector node = new Connector(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "caption" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Caption node = new Caption(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "measure" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Measure node = new Measure(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "control" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Control node = new Control(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "page-thumbnail" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      PageThumbnail node = new PageThumbnail(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "g" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      Group node = new Group(reader);
                      contentList.Add(node);
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "custom-shape" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      // Custom shapes are not parsed into objects; their whole markup is stored as
                      // a string and written back unchanged.
                      childNodeList.Add(Util.ReadOuterXml(reader));
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "title" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                  {
                      // The title and description text are taken with ReadString; a second
                      // svg:title or svg:desc child would overwrite the first.
                      title = reader.ReadString();
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "desc" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                  {
                      alternativeText = reader.ReadString();
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "event-listeners" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                  {
                      // Walks the listener element until its end tag, or stops at once if it is
                      // empty. Only script:event-listener children become listener objects;
                      // anything else inside is skipped.
                      while (true)
                      {
                          if (reader.xmlReader.IsStartElement())
                          {
                              if (reader.xmlReader.LocalName == "event-listener" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                              {
                                  ScriptEventListener scriptNode = new ScriptEventListener(reader);
                                  eventListenerList.Add(scriptNode);
                              }
                          }

                          // The end check runs after the start handling, so on an empty
                          // office:event-listeners element the loop breaks on its first pass.
                          // Otherwise it stops on the closing tag, and the outer Read then moves
                          // past it.
                          if (reader.xmlReader.LocalName == "event-listeners" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && ((reader.xmlReader.NodeType == XmlNodeType.EndElement) || reader.xmlReader.IsEmptyElement))
                          {
                              break;
                          }
                          reader.xmlReader.Read();
                      }
                  }
                  else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "glue-point" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                  {
                      // Glue points are kept separately from shapes, and ToString writes them
                      // before the shapes.
                      GluePoint gluePoint = new GluePoint(reader);
                      gluePointList.Add(gluePoint);
                  }
              }

              // IsEmptyElement covers a self-closing draw:g, which has no end tag. Without it the
              // loop would keep reading into the following siblings.
              if (reader.xmlReader.Depth == depth && reader.xmlReader.LocalName == "g" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
              {
                  break;              
              }

              reader.xmlReader.Read();
          }
        }

        /// <summary>
        /// Returns a flattened pre-order list: each direct child shape comes first, followed by
        /// everything that shape reports. For example, a frame F whose own list is a, b and a
        /// rectangle R whose list is empty give F, a, b, R. Raw custom-shape markup and glue points
        /// never appear.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (Shape contentElement in contentList)
            {
                // Each call sets the parent of the direct children to this group, so GetParent on
                // a child gives this group after the content has been enumerated once.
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
        /// Returns the parent field inherited from Shape; for a nested group it is set by the
        /// enclosing group's GetContentElements.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Copies the lists element by element, so changes to the clone's lists or child shapes do
        /// not reach the original. Strings are shared, which is harmless because they are
        /// immutable. The clone's parent is not copied.
        /// </summary>
        public Group Clone()
        {
            Group clone          = new Group();
            clone.anchorType        = anchorType;
            clone.title             = title;
            clone.alternativeText   = alternativeText;

            foreach (Shape shape in contentList)
            {
                // ClonePacked dispatches to each shape's own copy logic; a nested group returns
                // its full Clone here.
                clone.contentList.Add(shape.ClonePacked());
            }

            foreach (IEventListener eventListener in eventListenerList)
            {
                clone.eventListenerList.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in gluePointList)
            {
                clone.gluePointList.Add(gluePoint.Clone());
            }

            foreach (String childNode in childNodeList)
            {
                clone.childNodeList.Add(childNode);
            }

            clone.styleNameAttribute = styleNameAttribute;
            clone.nameAttribute     = nameAttribute;
            clone.position          = position;
            clone.zIndexAttribute   = zIndexAttribute;
            clone.idAttribute       = idAttribute;
            return clone;
        }

        /// <summary>
        /// Lets a containing group copy this group through the Shape-level ClonePacked without
        /// knowing its concrete type.
        /// </summary>
        internal override Shape ClonePacked()
        {
            return Clone();
        }


        /// <summary>
        /// Builds the XML by string concatenation, using the draw, text, svg and office prefixes
        /// without declaring them. The result therefore has to be placed inside a document where
        /// those prefixes are bound to the matching namespaces.
        /// </summary>
        public override String ToString()
        {
            String xml;
            String s = "";

            if (styleNameAttribute != null)
            {
                // Free-text attribute values go through EncodeToXmlString. The anchor type comes
                // from an enum mapping and the id from an integer, so those two are not encoded.
                s = s + " draw:style-name=\"" + Util.EncodeToXmlString(styleNameAttribute) + "\"";
            }

            if (nameAttribute != null)
            {
                s = s + " draw:name=\"" + Util.EncodeToXmlString(nameAttribute) + "\"";
            }

            if (anchorType != AnchorType.None)
            {
                s = s + " text:anchor-type=\"" + EnumUtil.ToString(anchorType) + "\"";
            }

            if (zIndexAttribute != null)
            {
                s = s + " draw:z-index=\"" + Util.EncodeToXmlString(zIndexAttribute) + "\"";
            }

            if (idAttribute > -1)
            {
                s = s + " draw:id=\"" + idAttribute.ToString() + "\"";
            }

            if (position != null)
            {
                s = s + " svg:x=\"" + Util.EncodeToXmlString(position) + "\"";
            }

            // The start tag is always followed by an explicit closing tag, even when the group has
            // no children.
            xml = "<draw:g" + s + ">";

            if (title!= null)
            {
                xml = xml + "<svg:title>" + Util.EncodeToXmlString(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                xml = xml + "<svg:desc>" + Util.EncodeToXmlString(alternativeText) + "</svg:desc>";
            }

            // The office:event-listeners wrapper is written only when there is at least one
            // listener, so an empty wrapper read from input is not written back.
            if (eventListenerList .Count > 0)
            {
                xml +="<office:event-listeners>";

                for(int i = 0; i < eventListenerList.Count; i++)
                {
                    xml = xml + eventListenerList[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            // Output order is fixed: glue points, then typed shapes, then raw custom-shape markup,
            // whatever their order in the source.
            for (int i = 0; i < gluePointList.Count; i++)
            {
                xml = xml + gluePointList[i].ToString();
            }
           
            for(int i = 0; i < contentList.Count; i++)
            {
                xml = xml + contentList[i].ToString();
            }

            for (int i = 0; i < childNodeList.Count; i++)
            {
                xml = xml + childNodeList[i];
            }

            xml = xml + "</draw:g>";

            return xml;
        }

        /// <summary>
        /// Returns the live list, so adding or removing items here directly changes what ToString,
        /// Clone and GetContentElements see.
        /// </summary>
        public IList<Shape> Content
        {
            get
            {
                return contentList;
            }
        }

        /// <summary>
        /// Also the live list; added listeners are written through their own ToString inside the
        /// wrapper.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListenerList;
            }
        }

        public IList<GluePoint> GluePoints
        {
            get
            {
                return gluePointList;
            }
        }

        /// <summary>
        /// Setting None removes the text:anchor-type attribute from the output.
        /// </summary>
        public AnchorType AnchorType
        {
            get
            {
                return anchorType;
            }
            set
            {
                anchorType = value;
            }
        }

        /// <summary>
        /// Written as svg:x exactly as given, apart from XML escaping; the value is not checked as
        /// a length.
        /// </summary>
        public String Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// A null title writes no svg:title element; an empty string writes an empty one.
        /// </summary>
        public String Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Stored as svg:desc. As with Title, null leaves the element out and an empty string
        /// writes an empty one.
        /// </summary>
        public String AlternativeText
        {
            get
            {
                return alternativeText;
            }
            set
            {
                alternativeText = value;
            }
        }
    }
}
