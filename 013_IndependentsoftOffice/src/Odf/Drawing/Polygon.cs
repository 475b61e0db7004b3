using System;
using System.Collections.Generic;
using Independentsoft.Office;
using Independentsoft.Office.Odf.Styles;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// A polygon object represents a geometric shape where the points are specified with their absolute coordinates.
	/// </summary>
	public class Polygon : Shape
	{
		private string relativeWidth;
		private string relativeHeight;
		private string viewBox;
		private string points;

		/// <summary>
		/// None means no anchor-type attribute, and it is left out on output.
		/// </summary>
		private AnchorType anchorType = AnchorType.None;
		/// <summary>
		/// Zero means no page number; only values above zero are written.
		/// </summary>
		private int anchorPageNumber = 0;
        

		private IList<IEventListener> eventListeners = new List<IEventListener>();
		private IList<GluePoint> gluePoints = new List<GluePoint>();
		private IList<IDrawText> content = new List<IDrawText>();

		/// <summary>
		/// Creates a polygon.
		/// </summary>
		public Polygon()
		{

		}

        internal Polygon(InnerBuffer buffer)
		{
			Load(buffer);
		}
        /// <summary>
        /// Adds a list element to the drawing object element.
        /// </summary>
        /// <param name="list">List element</param>
        public void Add(List list)
        {
            content.Add(list);
        }
        /// <summary>
        /// Adds a paragraph element to the drawing object element.
        /// </summary>
        /// <param name="paragraph">Paragraph element</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }
        /// <summary>
        /// Adds a text element to the drawing object element.
        /// </summary>
        /// <param name="drawText">Text element</param>
        public void Add(IDrawText drawText)
        {
            content.Add(drawText);
        }

		private void Load(InnerBuffer buffer)
		{
			const string nameSpace = ConstValue.NS_DRAW;

			const string elementName = "polygon";

			// Attributes are read first, while the reader is still on the start element; after the
			// child loop moves the reader they could not be read.
			name = buffer.reader.GetAttribute ("name", ConstValue.NS_DRAW);
			id = buffer.reader.GetAttribute("id",ConstValue.NS_DRAW);
			textStyleName = buffer.reader.GetAttribute("text-style-name",ConstValue.NS_DRAW);
			transform = buffer.reader.GetAttribute("transform",ConstValue.NS_DRAW);
			styleName = buffer.reader.GetAttribute("style-name",ConstValue.NS_DRAW);
			zIndex = buffer.reader.GetAttribute("z-index",ConstValue.NS_DRAW);

			relativeWidth = buffer.reader.GetAttribute("rel-width",ConstValue.NS_STYLE);
			relativeHeight = buffer.reader.GetAttribute("rel-height",ConstValue.NS_STYLE);

			viewBox = buffer.reader.GetAttribute("viewBox",ConstValue.NS_SVG);
			points = buffer.reader.GetAttribute("points",ConstValue.NS_DRAW);

			string layerValueString = buffer.reader.GetAttribute("layer",ConstValue.NS_DRAW);
			string height = buffer.reader.GetAttribute("height",ConstValue.NS_SVG);
			string width = buffer.reader.GetAttribute("width",ConstValue.NS_SVG);
			string x = buffer.reader.GetAttribute("x",ConstValue.NS_SVG);
			string y = buffer.reader.GetAttribute("y",ConstValue.NS_SVG);

			string anchorTypeValueString = buffer.reader.GetAttribute("anchor-type",ConstValue.NS_TEXT);
			string anchorPageNumberValueString = buffer.reader.GetAttribute("anchor-page-number",ConstValue.NS_TEXT);

			// Absent or empty attributes leave the field at its default. A non-numeric layer or
			// page number makes Int32.Parse throw a FormatException, and a value outside the Int32
			// range throws an OverflowException, so the whole load fails.
			if(layerValueString != null && layerValueString.Length > 0)
			{
				layer = Int32.Parse(layerValueString);
			}

			if(height != null && height.Length > 0)
			{
				this.height = new Size(height);
			}

			if(width != null && width.Length > 0)
			{
				this.width = new Size(width);
			}

			if(x != null && x.Length > 0)
			{
				this.x = new Size(x);
			}

			if(y != null && y.Length > 0)
			{
				this.y = new Size(y);
			}

			if(anchorTypeValueString != null && anchorTypeValueString.Length > 0)
			{
				this.anchorType = StyleConverter.ConvertTo(anchorTypeValueString);
			}

			if(anchorPageNumberValueString != null && anchorPageNumberValueString.Length > 0)
			{
				anchorPageNumber = Int32.Parse(anchorPageNumberValueString);
			}
			// Reads children until the reader sits on this element's own end tag, or on the start
			// tag itself when it is self-closing, so the reader is left on the polygon and the
			// caller advances past it. Unknown children are skipped one node at a time by the Read
			// at the bottom.
			while (true) {
				if (buffer.reader.IsStartElement () && buffer.reader.LocalName == "p" && buffer.reader.NamespaceURI == ConstValue.NS_TEXT) {
					Paragraph paragraph = new Paragraph (buffer);
					content.Add (paragraph);
				} else if (buffer.reader.IsStartElement () && buffer.reader.LocalName == "list"
				                                               && buffer.reader.NamespaceURI == ConstValue.NS_TEXT) {
					List list = new List (buffer);
					content.Add (list);
				} else if (buffer.reader.IsStartElement () && buffer.reader.LocalName == "event-listener"
				                                               && buffer.reader.NamespaceURI == ConstValue.NS_SCRIPT) {
					// Gathers every listener-script child of one event-listener element and stops
					// on its end tag, or at once when the element is self-closing. Only
					// listener-script elements in this namespace are kept; other children are
					// passed over.
					while (true) {
						if (buffer.reader.IsStartElement () && buffer.reader.LocalName == "listener-script" && buffer.reader.NamespaceURI == "http://openoffice.org/2001/script") {
							ScriptEventListener scriptEventListener = new ScriptEventListener (buffer);
							eventListeners.Add (scriptEventListener);
						}

						// Checked after the child is parsed so that the end tag reached by the
						// child constructor is not mistaken for the container's end.
						if (buffer.reader.LocalName == "event-listener" && buffer.reader.NamespaceURI == ConstValue.NS_SCRIPT && (buffer.reader.NodeType == XmlNodeType.EndElement || buffer.reader.IsEmptyElement)) {
							break;
						}

						buffer.reader.Read ();
					}
				} else if (buffer.reader.IsStartElement () && buffer.reader.LocalName == "glue-point" && buffer.reader.NamespaceURI == ConstValue.NS_DRAW) {
					GluePoint gluePoint = new GluePoint (buffer);
					gluePoints.Add (gluePoint);
				}

				// The local-name and namespace test alone would also match a nested polygon; the
				// end-tag or empty-element condition keeps the loop from stopping on the opening
				// tag of a polygon that has children.
				if (buffer.reader.LocalName == elementName && buffer.reader.NamespaceURI == nameSpace && (buffer.reader.NodeType == XmlNodeType.EndElement || (buffer.reader.IsEmptyElement))) {
					break;
				}

				buffer.reader.Read ();
			}
		}

        /// <summary>
        /// Gets all content elements the draw object contains.
        /// </summary>
        /// <returns>Content elements list</returns>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement contentElement in content)
            {
                // Sets this polygon as the parent of each direct child each time the list is
                // built, because elements added through Add or Content have no parent set until
                // then.
                contentElement.SetParent(this);
                contentElements.Add(contentElement);
                // Flattens the tree: each direct element is followed by all its descendants. For
                // example, a paragraph holding two spans gives three entries.
                foreach (IContentElement child in contentElement.GetContentElements())
                {
                    contentElements.Add(child);
                }
            }

            return contentElements;
        }

		/// <summary>
		/// Returns parent element.
		/// </summary>
		/// <returns>Parent element</returns>
		public override IContentElement GetParent()
		{
			// The parent is the frame field from the base class, not an element built here, so a
			// polygon that was loaded or created on its own can return null.
			return frame;
		}

		/// <summary>
		/// Clones a polygon.
		/// </summary>
		/// <returns>A clone of this polygon</returns>
		public Polygon Clone()
		{
			// Content, listeners, glue points and Size values are cloned one by one so the copy
			// and the original can be edited separately; the string fields are shared, which is
			// harmless because strings are immutable.
			Polygon polygon = new Polygon();

			foreach (IDrawText item in content)
			{
				polygon.content.Add(item.Clone());
			}

			foreach (IEventListener item in eventListeners)
			{
				polygon.eventListeners.Add(item.Clone());
			}

			foreach (GluePoint item in gluePoints)
			{
				polygon.gluePoints.Add(item.Clone());
			}

			if(y != null)
			{
				polygon.y = y.Clone();
			}

			polygon.styleName = styleName;
			polygon.id = id;
			polygon.textStyleName = textStyleName;
			polygon.transform = transform;
			polygon.layer = layer;
			polygon.zIndex = zIndex;
			polygon.relativeHeight = relativeHeight;
			polygon.relativeWidth = relativeWidth;
			polygon.viewBox = viewBox;
			polygon.points = points;
			polygon.anchorType = anchorType;
			polygon.anchorPageNumber = anchorPageNumber;

			if(width != null)
			{
				polygon.width = width.Clone();
			}

			if(height != null)
			{
				polygon.height = height.Clone();
			}

			if(x != null)
			{
				polygon.x = x.Clone();
			}

			polygon.name = name;


			return polygon;
		}
		/// <summary>
		/// Lets code holding a Shape reference make a copy typed as Polygon.
		/// </summary>
		internal override Shape Clone_shape()
		{
			return Clone ();
		}
		/// <summary>
		/// Gets a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object</returns>
		public override String ToString()
		{

			// Text attribute values pass through EncodeXml so quotes and angle brackets cannot
			// break the markup. Size values and integers are written as they are.
			string element = "";

			if(name != null)
			{
				element += " draw:name=\"" + ConvertHelper.EncodeXml(name) + "\"";
			}
			if(zIndex != null)
			{
				element += " draw:z-index=\"" + ConvertHelper.EncodeXml(zIndex) + "\"";
			}
			if(id != null)
			{
				element += " draw:id=\"" + ConvertHelper.EncodeXml(id) + "\"";
			}
			if(textStyleName != null)
			{
				element += " draw:text-style-name=\"" + ConvertHelper.EncodeXml(textStyleName) + "\"";
			}
			if(transform != null)
			{
				element += " draw:transform=\"" + ConvertHelper.EncodeXml(transform) + "\"";
			}
			// Default values are left out: AnchorType.None, a page number of zero or less, and a
			// layer below zero write no attribute, so an unset anchor or layer is not written back
			// to the output.
			if(anchorType != AnchorType.None)
			{
				element += " text:anchor-type=\"" + StyleConverter.ConvertFrom(anchorType) + "\"";
			}
			if(anchorPageNumber > 0)
			{
				element += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
			}
			if(layer > -1)
			{
				element += " draw:layer=\"" + layer.ToString() + "\"";
			}
			if(styleName != null)
			{
				element += " draw:style-name=\"" + ConvertHelper.EncodeXml(styleName) + "\"";
			}
			if(x != null)
			{
				element += " svg:x=\"" + x.ToString() + "\"";
			}
			if(y != null)
			{
				element += " svg:y=\"" + y.ToString() + "\"";
			}
			if(relativeHeight != null)
			{
				element += " style:rel-height=\"" + ConvertHelper.EncodeXml(relativeHeight) + "\"";
			}
			if(relativeWidth != null)
			{
				element += " style:rel-width=\"" + ConvertHelper.EncodeXml(relativeWidth) + "\"";
			}
			if(height != null)
			{
                element += " svg:height=\"" + height.ToString() + "\"";
			}
			if(width != null)
			{
				element += " svg:width=\"" + width.ToString() + "\"";
			}
            if (viewBox != null)
			{
                element += " svg:viewBox=\"" + ConvertHelper.EncodeXml(viewBox) + "\"";
			}
            if (points != null)
			{
                element += " draw:points=\"" + ConvertHelper.EncodeXml(points) + "\"";
			}

		

			// The element is always written with an opening and a closing tag, even when it has no
			// children.
			string attributes = "<draw:polygon" + element + ">";

            // All listeners share one event-listener wrapper, which matches how Load reads them.
            // The wrapper is written only when at least one listener exists.
            if (eventListeners.Count > 0)
			{
				attributes += "<script:event-listener>";

				for(int i = 0; i < eventListeners.Count; i++)
				{
					attributes += eventListeners[i].ToString();
				}
				
				attributes += "</script:event-listener>";
			}
            // Children are written in this order: listeners, then glue points, then text, whatever
            // order they had in the source.
            for (int i = 0; i < gluePoints.Count; i++)
            {
                attributes += gluePoints[i].ToString();
            }
            for (int i = 0; i < content.Count; i++)
            {
                attributes += content[i].ToString();
            }
			attributes += "</draw:polygon>";

			return attributes;
		}

		/// <summary>
		/// Returns collection of text elements. Text elements can be List or Paragraph instances.
		/// </summary>
		public IList<IDrawText> Content
		{
            // Returns the live list, so changes made through this property change what ToString
            // writes and what Clone copies.
            get { return content; }
		}

		/// <summary>
		/// Returns collection of event listeners.
		/// </summary>
		public IList<IEventListener> EventListeners
		{
            get { return eventListeners; }
		}
        /// <summary>
        /// Returns collection of glue points.
        /// </summary>
        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }
		/// <summary>
		/// Gets or sets the overall width, relative to the pagewidth, of the polygon. 
		/// </summary>
		public string RelativeWidth
		{
            get { return relativeWidth; }
			set { relativeWidth = value; }
		}

		/// <summary>
		/// Gets or sets the overall height, relative to the pageheight, of the polygon. 
		/// </summary>
		public string RelativeHeight
		{
            get { return relativeHeight; }
			set { relativeHeight = value; }
		}
        /// <summary>
        /// Gets or sets the boundaries of the user coordinate system. Boundaries are specified as four floating 
        /// point values: the first is the x-coordinate value of the upper left corner, followed by the y-coordinate,
        /// the width and the height.
        /// </summary>
        public string ViewBox
        {
            get { return viewBox; }
            set { viewBox = value; }
        }
        /// <summary>
        /// Gets or sets the points defining the polygon. 
        /// </summary>
        public string Points
        {
            get { return points; }
            set { points = value; }
        }

		/// <summary>
		/// Gets or sets the anchor type of the object.
		/// </summary>
		public AnchorType AnchorType
		{
            get { return anchorType; }
            set { anchorType = value; }
		}

		/// <summary>
		/// Gets or sets the page number of the object.
		/// </summary>
		public int AnchorPageNumber
		{
            get { return anchorPageNumber; }
            set { anchorPageNumber= value; }
		}
	}
}
