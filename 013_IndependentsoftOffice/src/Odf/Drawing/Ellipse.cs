/*
 * Models an ODF draw:ellipse shape: it reads the shape from an OdfReader and writes it back out as
 * an XML string. Read copies the attributes into fields and leaves absent ones at sentinel
 * defaults. It then walks the child nodes, collecting paragraphs, lists, glue points and script
 * event listeners, until it reaches the ellipse's own end. ToString writes only the attributes
 * whose fields differ from those sentinels, followed by event listeners, glue points and text
 * content. Clone builds a deep copy, and GetContentElements flattens the text content while
 * setting each direct child's parent to this ellipse.
 */
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
	public class Ellipse : Shape
	{
		/// <summary>
		/// Relative sizes and center coordinates are kept as raw strings, not parsed into Size.
		/// They are written back unchanged except for escaping through FormatHelper.ToXml.
		/// </summary>
		private string relativeWidth;
		private string relativeHeight;
		private string centerX;
		private string centerY;
		private Size radiusX;
		private Size radiusY;
		/// <summary>
		/// Zero means unset, because ToString writes the attribute only when the value is greater
		/// than zero.
		/// </summary>
		private int anchorPageNumber;
		/// <summary>
		/// Kind.None marks an absent draw:kind, and ToString skips it.
		/// </summary>
		private Kind kind = Kind.None;
		/// <summary>
		/// double.MinValue marks an absent angle, so a real angle of 0 is still written.
		/// </summary>
		private double startAngle = double.MinValue;
		private double endAngle = double.MinValue;
		/// <summary>
		/// AnchorType.None marks an absent text:anchor-type, and ToString skips it.
		/// </summary>
		private AnchorType anchorType = Independentsoft.Office.Odf.Styles.AnchorType.None;
		private IList<IEventListener> eventListeners = new List<IEventListener>();
		private IList<GluePoint> gluePoints = new List<GluePoint>();
		/// <summary>
		/// Holds paragraphs, lists and any other IDrawText in the order added or read, and ToString
		/// writes them in that same order.
		/// </summary>
		private IList<IDrawText> content = new List<IDrawText>();

		public Ellipse()
		{
		}

		/// <summary>
		/// The reader must be positioned on the draw:ellipse start element, because Read takes
		/// every attribute from the current node.
		/// </summary>
		internal Ellipse(OdfReader reader)
		{
			Read(reader);
		}	

		/// <summary>
		/// List and Paragraph go into the same content list, so mixed items keep their relative
		/// order when written out.
		/// </summary>
		public void Add(List list)
		{
			content.Add(list);
		}

		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}

		public void Add(IDrawText drawText)
		{
			content.Add(drawText);
		}

		private void Read(OdfReader reader)
		{
			// These two values name the element whose end tag, or self-closing start tag, stops
			// the child loop below.
			string nodeName = "";
			string namespaceUri = "";

			nodeName = "ellipse";
			namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// GetAttribute returns null for a missing attribute, and a null field is later omitted
			// by ToString.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			classNames = reader.XmlReader.GetAttribute("class-names", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			relativeWidth = reader.XmlReader.GetAttribute("relative-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			relativeHeight = reader.XmlReader.GetAttribute("relative-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			centerX = reader.XmlReader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			centerY = reader.XmlReader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

			string zIndexValue = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string widthValue = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string heightValue = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string radiusXValue = reader.XmlReader.GetAttribute("rx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string radiusYValue = reader.XmlReader.GetAttribute("ry", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string kindValue = reader.XmlReader.GetAttribute("kind", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string startAngleValue = reader.XmlReader.GetAttribute("start-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string endAngleValue = reader.XmlReader.GetAttribute("end-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string xValue = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string yValue = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string anchorTypeValue = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string anchorPageNumberValue = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// Each value is parsed only when present and non-empty, so z-index="" keeps the
			// inherited default. int.Parse throws FormatException on text such as "abc".
			if(zIndexValue != null && zIndexValue.Length > 0)
			{
				zIndex = int.Parse(zIndexValue, CultureInfo.InvariantCulture);
			}

			if(widthValue != null && widthValue.Length > 0)
			{
				width = new Size(widthValue);
			}

			if(heightValue != null && heightValue.Length > 0)
			{
				height = new Size(heightValue);
			}
			
			if(radiusXValue != null && radiusXValue.Length > 0)
			{
				radiusX = new Size(radiusXValue);
			}
			
			if(radiusYValue != null && radiusYValue.Length > 0)
			{
				radiusY = new Size(radiusYValue);
			}

			if(kindValue != null && kindValue.Length > 0)
			{
				kind = KindHelper.Parse(kindValue);
			}
			
			// Invariant culture makes start-angle="45.5" parse to 45.5 whatever the thread's
			// locale is.
			if(startAngleValue != null && startAngleValue.Length > 0)
			{
				startAngle = double.Parse(startAngleValue, CultureInfo.InvariantCulture);
			}
			
			if(endAngleValue != null && endAngleValue.Length > 0)
			{
				endAngle = double.Parse(endAngleValue, CultureInfo.InvariantCulture);
			}

			if(xValue != null && xValue.Length > 0)
			{
				x = new Size(xValue);
			}

			if(yValue != null && yValue.Length > 0)
			{
				y = new Size(yValue);
			}

			if(anchorTypeValue != null && anchorTypeValue.Length > 0)
			{
				anchorType = AnchorTypeHelper.Parse(anchorTypeValue);
			}

			if(anchorPageNumberValue != null && anchorPageNumberValue.Length > 0)
			{
				anchorPageNumber = int.Parse(anchorPageNumberValue, CultureInfo.InvariantCulture);
			}

			// Each pass checks the current node against the known child elements and hands matches
			// to their constructors, which read from the same reader. Unrecognised nodes are
			// stepped over one Read at a time. For <draw:ellipse .../>, IsEmptyElement is true on
			// the first pass, so the loop ends without reading past the shape.
			while(true)
			{
				if(reader.XmlReader.IsStartElement("p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0"))
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);
				}
				else if(reader.XmlReader.IsStartElement("list", "urn:oasis:names:tc:opendocument:xmlns:text:1.0"))
				{
					List list = new List(reader);
					content.Add(list);
				}
				else if(reader.XmlReader.IsStartElement("event-listeners", "urn:oasis:names:tc:opendocument:xmlns:office:1.0"))
				{
					// Only script:event-listener children are kept and others are passed
					// over. The IsEmptyElement test lets a self-closing office:event-listeners end
					// the loop without waiting for an end tag.
					while(true)
					{
						// There is no else branch, so after a listener is built the same pass goes
						// on to the end test.
						if(reader.XmlReader.IsStartElement("event-listener", "urn:oasis:names:tc:opendocument:xmlns:script:1.0"))
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							eventListeners.Add(scriptEventListener);
						}

						if(reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							break;
	
						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.IsStartElement("glue-point", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0"))
				{
					GluePoint gluePoint = new GluePoint(reader);
					gluePoints.Add(gluePoint);
				}
				
				// This test also runs after a child was handled, so it sees the node where that
				// child's constructor left the reader.
				if(reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))									
					break;
					
				reader.XmlReader.Read();
			}
		}
		
		
		/// <summary>
		/// Builds a pre-order list in which each direct content item is followed by its own
		/// descendants. For example, content [p1 containing s1, list l1] yields [p1, s1, l1, and
		/// then l1's descendants]. Only direct items have their parent set here. The cast throws
		/// InvalidCastException if an item does not also implement IContentElement.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();
            
			foreach (IDrawText i in content)
            {
            	IContentElement element = ((IContentElement)i);
            	element.SetParent(this);
            	list.Add(element);
            	             	
            	foreach(IContentElement j in i.GetContentElements())
            	{
            		list.Add(j);
            	}
            }
            
            return list;
		}

		/// <summary>
		/// Returns the inherited parent field, which the containing element sets. Clone does not
		/// copy it.
		/// </summary>
		public override IContentElement GetParent()
		{
			return parent;
		}

        /// <summary>
        /// Strings are shared because they are immutable. Size values, event listeners, glue points
        /// and content items are cloned, so editing the copy leaves the original unchanged.
        /// </summary>
        public Ellipse Clone()
		{
			Ellipse ellipse = new Ellipse();

			ellipse.name = name;
			ellipse.style = style;
			ellipse.textStyle = textStyle;
			ellipse.layer = layer;
			ellipse.id = id;
			ellipse.classNames = classNames;
			ellipse.relativeWidth = relativeWidth;
			ellipse.relativeHeight = relativeHeight;
			ellipse.centerX = centerX;
			ellipse.centerY = centerY;

			if(radiusX != null)
			{
				ellipse.radiusX = radiusX.Clone();
			}
			if(radiusY != null)
			{
				ellipse.radiusY = radiusY.Clone();
			}

			ellipse.startAngle = startAngle;
			ellipse.endAngle = endAngle;
			ellipse.kind = kind;
			ellipse.zIndex = zIndex;

			if(width != null)
			{
				ellipse.width = width.Clone();
			}
			if(height != null)
			{
				ellipse.height = height.Clone();
			}
			if(x != null)
			{
				ellipse.x = x.Clone();
			}
			if(y != null)
			{
				ellipse.y = y.Clone();
			}
			
			ellipse.anchorPageNumber = anchorPageNumber;
			ellipse.anchorType = anchorType;

			foreach(IEventListener eventListener in eventListeners)
			{
				ellipse.eventListeners.Add(eventListener.Clone());
			}

			foreach(GluePoint gluePoint in gluePoints)
			{
				ellipse.gluePoints.Add(gluePoint.Clone());
			}

			foreach(IDrawText drawText in content)
			{
				ellipse.content.Add(drawText.Clone());
			}

			return ellipse;
		}

		/// <summary>
		/// Lets callers that hold a Shape get a copy of the right concrete type.
		/// </summary>
		internal override Shape CloneShape()
		{
	        return Clone();
	    }

		/// <summary>
		/// Attributes are concatenated in a fixed order. String fields are escaped with
		/// FormatHelper.ToXml, while Size fields use their own ToString. An explicit end tag is
		/// always written, even when there are no children.
		/// </summary>
		public override string ToString()
		{
			string startElement = "";

			if(name != null)
			{
				startElement += " draw:name=\"" + FormatHelper.ToXml(name) + "\"";
			}

			if(classNames != null)
			{
				startElement += " draw:class-names=\"" + FormatHelper.ToXml(classNames) + "\"";
			}
			
			if(style != null)
			{
				startElement += " draw:style-name=\"" + FormatHelper.ToXml(style) + "\"";
			}

			if(textStyle != null)
			{
				startElement += " draw:text-style-name=\"" + FormatHelper.ToXml(textStyle) + "\"";
			}

			if(layer != null)
			{
				startElement += " draw:layer=\"" + FormatHelper.ToXml(layer) + "\"";
			}

			if(anchorType != Independentsoft.Office.Odf.Styles.AnchorType.None)
			{
				startElement += " text:anchor-type=\"" + AnchorTypeHelper.ToString(anchorType) + "\"";
			}

			// Zero or a negative page number is treated as unset and omitted.
			if(anchorPageNumber > 0)
			{
				startElement += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
			}

			// A z-index of 0 is written, while -1 or lower is omitted.
			if(zIndex > -1)
			{
				startElement += " draw:z-index=\"" + zIndex.ToString() + "\"";
			}

			if(id != null)
			{
				startElement += " draw:id=\"" + FormatHelper.ToXml(id) + "\"";
			}

			if(x != null)
			{
				startElement += " svg:x=\"" + x.ToString() + "\"";
			}

			if(y != null)
			{
				startElement += " svg:y=\"" + y.ToString() + "\"";
			}

			if(relativeHeight != null)
			{
				startElement += " style:relative-height=\"" + FormatHelper.ToXml(relativeHeight) + "\"";
			}

			if(relativeWidth != null)
			{
				startElement += " style:relative-width=\"" + FormatHelper.ToXml(relativeWidth) + "\"";
			}

			if(width != null)
			{
				startElement += " svg:width=\"" + width.ToString() + "\"";
			}

			if(height != null)
			{
				startElement += " svg:height=\"" + height.ToString() + "\"";
			}

			if(centerX != null)
			{
				startElement += " svg:cx=\"" + FormatHelper.ToXml(centerX) + "\"";
			}

			if(centerY != null)
			{
				startElement += " svg:cy=\"" + FormatHelper.ToXml(centerY) + "\"";
			}

			if(radiusX != null)
			{
				startElement += " svg:rx=\"" + radiusX.ToString() + "\"";
			}

			if(radiusY != null)
			{
				startElement += " svg:ry=\"" + radiusY.ToString() + "\"";
			}

			if(kind != Kind.None)
			{
				startElement += " draw:kind=\"" + KindHelper.ToString(kind) + "\"";
			}

			// Angles are formatted with invariant culture, so 45.5 becomes "45.5", and 0 is
			// written as "0".
			if(startAngle > double.MinValue)
			{
				startElement += " draw:start-angle=\"" + startAngle.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if(endAngle > double.MinValue)
			{
				startElement += " draw:end-angle=\"" + endAngle.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			string xml = "<draw:ellipse" + startElement + ">";
			
			// The wrapper element is written only when there is at least one listener, matching
			// the office:event-listeners container that Read accepts.
			if (eventListeners.Count > 0)
			{
				xml += "<office:event-listeners>";
				
				for(int i = 0; i < eventListeners.Count; i++)
				{
					xml += eventListeners[i].ToString();
				}
				xml += "</office:event-listeners>";
			}
			
			for(int i = 0; i < gluePoints.Count; i++)
			{
				xml += gluePoints[i].ToString();
			}
			for(int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}
			xml += "</draw:ellipse>";

			return xml;
		}

		/// <summary>
		/// Returns the live list, so items added through this property are included by ToString,
		/// Clone and GetContentElements.
		/// </summary>
		public IList<IDrawText> Content
		{
			get{ return content; }
		}

		public IList<IEventListener> EventListeners
		{
			get{ return eventListeners; }
		}

		public IList<GluePoint> GluePoints
		{
			get{ return gluePoints; }
		}

		public string RelativeWidth
		{
			get{ return relativeWidth; }
			set{ relativeWidth = value; }
		}

		public string RelativeHeight
		{
			get{ return relativeHeight; }
			set{ relativeHeight = value; }
		}

		public string CenterX
		{
			get{ return centerX; }
			set{ centerX = value; }
		}

		public string CenterY
		{
			get{ return centerY; }
			set{ centerY = value; }
		}

		public Size RadiusX
		{
			get{ return radiusX; }
			set{ radiusX = value; }
		}

		public Size RadiusY
		{
			get{ return radiusY; }
			set{ radiusY = value; }
		}

		public Kind Kind
		{
			get{ return kind; }
			set{ kind = value; }
		}

		/// <summary>
		/// Reads as double.MinValue when the attribute was absent. Setting it to double.MinValue
		/// removes it from the output.
		/// </summary>
		public double StartAngle
		{
			get{ return startAngle; }
			set{ startAngle = value; }
		}

		public double EndAngle
		{
			get{ return endAngle; }
			set{ endAngle = value; }
		}

		public AnchorType AnchorType
		{
			get{ return anchorType; }
			set{ anchorType = value; }
		}

		/// <summary>
		/// A value of 0 or below leaves text:anchor-page-number out of ToString's output.
		/// </summary>
		public int AnchorPageNumber
		{
			get{ return anchorPageNumber; }
			set{ anchorPageNumber = value; }
		}
	}
}
