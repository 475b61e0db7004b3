/*
 * Models a polyline drawing shape that can be built in code or read from an XML reader. It holds
 * geometry strings, anchoring data and three child lists: text content, event listeners and glue
 * points. The internal constructor hands the reader to Parse, which reads the current element's
 * attributes and then walks forward through child nodes until the element's own end. Each
 * recognised child goes to a constructor that also reads from the reader. GetContentElements
 * flattens the text content and sets each item's parent, Clone makes a deep copy, and ToString
 * writes the shape back as markup in a fixed attribute order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
	/// <summary>
	/// A polyline element is used to create polyline objects.
	/// </summary>
	public class Polyline : Shape
	{
		private string relativeWidth;
		private string relativeHeight;
		private string viewBox;
		private string points;
		/// <summary>
		/// None means "not set": ToString leaves the anchor attribute out while it holds this
		/// value.
		/// </summary>
		private Styles.AnchorType anchorType=Styles.AnchorType.None;
		/// <summary>
		/// Zero means "not set", because ToString writes the page number only when it is greater
		/// than zero.
		/// </summary>
		private int anchorPageNumber;

		/// <summary>
		/// The three lists are created here and never replaced, so they are never null; the getters
		/// return these same lists, and callers edit them in place.
		/// </summary>
		private IList<IEventListener> eventListeners=new List<IEventListener>();
		private IList<GluePoint> gluePoints=new List<GluePoint>();

		private IList<IDrawText> content=new List<IDrawText>();

		/// <summary>
		/// Constructor
		/// </summary> 
		public Polyline()
		{
			
		}

		/// <summary>
		/// The reader must be positioned on the polyline start element; Parse consumes it up to and
		/// including its end.
		/// </summary>
		internal Polyline(InternalReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Returns a list containing paragraphs and lists
		/// </summary> 
		public IList<IDrawText> Content
		{
			get{return content;}
		}

		/// <summary>
		/// Returns a list containing event listeners
		/// </summary> 
		public IList<IEventListener> EventListeners
		{
			get{return eventListeners;}
		}

		/// <summary>
		/// Returns a list containing glue points
		/// </summary> 
		public IList<GluePoint> GluePoints
		{
			get{return gluePoints;}
		}

		/// <summary>
		/// Gets or sets RelativeWidth value
		/// </summary> 
		public string RelativeWidth
		{
			get{ return relativeWidth;}
			set{relativeWidth=value;}
		}

		/// <summary>
		/// Gets or sets RelativeHeight value
		/// </summary> 
		public string RelativeHeight
		{
			get{ return relativeHeight;}
			set{relativeHeight=value;}
		}

		/// <summary>
		/// Gets or sets ViewBox value
		/// </summary> 
		public string ViewBox
		{
			get{ return viewBox;}
			set{viewBox=value;}
		}

		/// <summary>
		/// Gets or sets Points value
		/// </summary> 
		public string Points
		{
			get{ return points;}
			set{points=value;}
		}

		/// <summary>
		/// Gets or sets AnchorType value
		/// </summary> 
		public Styles.AnchorType AnchorType
		{
			get{ return anchorType;}
			set{anchorType=value;}
		}

		/// <summary>
		/// Gets or sets AnchorPageNumber value
		/// </summary> 
		public int AnchorPageNumber
		{
			get{ return anchorPageNumber;}
			set{anchorPageNumber=value;}
		}

		/// <summary>
		/// Adds a list to content
		/// </summary> 
		public void Add(List list)
		{
			// This adds to the same content list as the IDrawText overload, so all three Add
			// methods keep items in insertion order.
			content.Add(list);
		}

		/// <summary>
		/// Adds a paragraph to content
		/// </summary> 
		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}


		/// <summary>
		/// Adds a IDrawText to content
		/// </summary> 
		public void Add(IDrawText drawText)
		{
			content.Add(drawText);

		}

		private void Parse(InternalReader reader)
		{
			// These two values identify the polyline element itself: they drive the loop exit
			// check and are the namespace for most attributes.
			string localName=StringTable.Get(32253);
			string namespaceUri=StringTable.Get(173736);

			// GetAttribute returns null for a missing attribute, so an absent attribute leaves the
			// inherited field null and ToString omits it.
			id=reader.xmlReader.GetAttribute(StringTable.Get(31210), namespaceUri);
			name=reader.xmlReader.GetAttribute(StringTable.Get(173726), namespaceUri);
			styleName=reader.xmlReader.GetAttribute(StringTable.Get(173712), namespaceUri);
			textStyleName=reader.xmlReader.GetAttribute(StringTable.Get(173677), namespaceUri);
			layer=reader.xmlReader.GetAttribute(StringTable.Get(173693), namespaceUri);
			transform=reader.xmlReader.GetAttribute(StringTable.Get(28655), namespaceUri);
			// The relative sizes and view box are looked up in namespaces other than the element's
			// own.
			relativeWidth=reader.xmlReader.GetAttribute(StringTable.Get(173643), StringTable.Get(173633));
			relativeHeight=reader.xmlReader.GetAttribute(StringTable.Get(173617), StringTable.Get(173633));
			viewBox=reader.xmlReader.GetAttribute(StringTable.Get(211314), StringTable.Get(173574));
			points=reader.xmlReader.GetAttribute(StringTable.Get(259597), namespaceUri);
			// Numeric, size and anchor attributes are read as raw strings first and parsed only
			// when non-empty, so an empty attribute keeps the field's existing value.
			string text=reader.xmlReader.GetAttribute(StringTable.Get(173582), namespaceUri);
			string text2=reader.xmlReader.GetAttribute(StringTable.Get(86343), StringTable.Get(173574));
			string text3=reader.xmlReader.GetAttribute(StringTable.Get(174029), StringTable.Get(173574));
			string text4=reader.xmlReader.GetAttribute(StringTable.Get(22589), StringTable.Get(173574));
			string text5=reader.xmlReader.GetAttribute(StringTable.Get(22580), StringTable.Get(173574));
			string text6=reader.xmlReader.GetAttribute(StringTable.Get(207868), StringTable.Get(174000));
			string text7=reader.xmlReader.GetAttribute(StringTable.Get(207816), StringTable.Get(174000));
			if (text != null && text.Length > 0)
			{
				// ToString writes the z-index only when it is above -1, so a parsed 0 is kept and
				// written out.
				zIndex=UtilitiesStatic.ParseInt(text);
			}
			if (text2 != null && text2.Length > 0)
			{
				width=new Size(text2);
			}
			if (text3 != null && text3.Length > 0)
			{
				height=new Size(text3);
			}
			if (text4 != null && text4.Length > 0)
			{
				x=new Size(text4);
			}
			if (text5 != null && text5.Length > 0)
			{
				y=new Size(text5);
			}
			if (text6 != null && text6.Length > 0)
			{
				anchorType=StyleUtilities.ParseAnchorType(text6);
			}
			if (text7 != null && text7.Length > 0)
			{
				anchorPageNumber=UtilitiesStatic.ParseInt(text7);
			}

			// An empty element, such as one with no children, meets the exit check on the first
			// pass, because IsEmptyElement is true while the reader still sits on the start tag.
			while (true)
			{
				// Paragraph and List consume their own elements from the shared reader, so the
				// checks below see whatever node those constructors left the reader on.
				if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == StringTable.Get(31245) && reader.xmlReader.NamespaceURI == StringTable.Get(174000))
				{
					Paragraph item = new Paragraph(reader);
					content.Add(item);
				}
				else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == StringTable.Get(66727) && reader.xmlReader.NamespaceURI == StringTable.Get(174000))
				{
					List item2 = new List(reader);
					content.Add(item2);
				}
				else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == StringTable.Get(170256) && reader.xmlReader.NamespaceURI == StringTable.Get(173817))
				{
					// This inner loop scans the listener container until its end. It collects only
					// ScriptEventListener children; any other child is skipped by Read.
					while (true)
					{
						if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == StringTable.Get(169696) && reader.xmlReader.NamespaceURI == StringTable.Get(169713))
						{
							ScriptEventListener item3 = new ScriptEventListener(reader);
							eventListeners.Add(item3);
						}
						// This check is not an else branch, so after a listener is built the same
						// node is still tested as the container's end. An empty container exits at
						// once.
						if (reader.xmlReader.LocalName == StringTable.Get(170256) && reader.xmlReader.NamespaceURI == StringTable.Get(173817) && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
						{
							break;
						}
						reader.xmlReader.Read();
					}
				}
				else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == StringTable.Get(260791) && reader.xmlReader.NamespaceURI == namespaceUri)
				{
					GluePoint item4 = new GluePoint(reader);
					gluePoints.Add(item4);
				}

				// The exit test also compares the local name and namespace, so a closing tag of
				// some other nested element does not stop the loop.
				if (reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == namespaceUri && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
				{
					break;
				}
				// Each pass advances exactly one node, which is how unrecognised children and text
				// are skipped.
				reader.xmlReader.Read();
			}
		}

		/// <summary>
		/// Gets a list of IContentElement of polyline
		/// </summary> 
		/// <returns>list of IContentElement</returns>
		public override IList<IContentElement> GetContentElements()
		{
			// The flattening is depth-first: each item comes before its own descendants. For
			// example, content [P1, P2], where P1 yields [S], gives [P1, S, P2].
			IList<IContentElement> list = new List<IContentElement>();
			foreach (IDrawText item in content)
			{
				// Every call resets the parent of each item, which links the items to this shape
				// even when they were added directly through the Content list.
				item.SetParent(this);
				list.Add(item);
				foreach (IContentElement contentElement in item.GetContentElements())
				{
					list.Add(contentElement);
				}
			}
			return list;
		}

		/// <summary>
		/// Gets parent of polyline
		/// </summary> 
		/// <returns>Returns the parent of the polyline</returns>
		public override IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Creates a new Polyline, which is a copy of current instance.
		/// </summary>
		/// <returns>Returns a new Polyline, which is a copy of current instance.</returns>
		public Polyline Clone()
		{
			// The parent field is not copied, so the clone starts detached.
			Polyline polyline = new Polyline();
			foreach (IDrawText item in content)
			{
				polyline.content.Add(item.Clone());
			}
			foreach (IEventListener eventListener in eventListeners)
			{
				polyline.eventListeners.Add(eventListener.Clone());
			}
			foreach (GluePoint gluePoint in gluePoints)
			{
				polyline.gluePoints.Add(gluePoint.Clone());
			}
			// Size objects are cloned so that changing the copy's sizes leaves the original
			// unchanged, while strings are shared because they are immutable.
			if (height != null)
			{
				polyline.height=height.Clone();
			}
			polyline.id=id;
			polyline.name=name;
			polyline.transform=transform;
			polyline.relativeHeight=relativeHeight;
			polyline.relativeWidth=relativeWidth;
			polyline.viewBox=viewBox;
			polyline.points=points;
			polyline.anchorType=anchorType;
			polyline.anchorPageNumber=anchorPageNumber;
			polyline.styleName=styleName;
			polyline.textStyleName=textStyleName;
			polyline.layer=layer;
			if (width != null)
			{
				polyline.width=width.Clone();
			}
			if (x != null)
			{
				polyline.x=x.Clone();
			}
			if (y != null)
			{
				polyline.y=y.Clone();
			}
			polyline.zIndex=zIndex;
			return polyline;
		}

		/// <summary>
		/// This lets code that holds only a Shape get a full Polyline copy.
		/// </summary>
		internal override Shape CloneShape()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Each set attribute appends a name prefix, its value and one shared closing piece.
			// Free-text values go through EncodeXml, while numbers, sizes and the anchor type are
			// written as produced.
			string text = "";
			if (id != null)
			{
				text = text + StringTable.Get(173879) + UtilitiesStatic.EncodeXml(id) + StringTable.Get(24950);
			}
			if (transform != null)
			{
				text = text + StringTable.Get(173836) + UtilitiesStatic.EncodeXml(transform) + StringTable.Get(24950);
			}
			if (name != null)
			{
				text = text + StringTable.Get(173855) + UtilitiesStatic.EncodeXml(name) + StringTable.Get(24950);
			}
			if (styleName != null)
			{
				text = text + StringTable.Get(173289) + UtilitiesStatic.EncodeXml(styleName) + StringTable.Get(24950);
			}
			if (textStyleName != null)
			{
				text = text + StringTable.Get(173310) + UtilitiesStatic.EncodeXml(textStyleName) + StringTable.Get(24950);
			}
			if (anchorType != Styles.AnchorType.None)
			{
				// The enum is turned into its markup value by StyleUtilities rather than by
				// EncodeXml.
				text = text + StringTable.Get(206829) + StyleUtilities.GetAnchorTypeValue(anchorType) + StringTable.Get(24950);
			}
			if (anchorPageNumber > 0)
			{
				text = text + StringTable.Get(206833) + anchorPageNumber + StringTable.Get(24950);
			}
			if (zIndex > -1)
			{
				text = text + StringTable.Get(173254) + zIndex + StringTable.Get(24950);
			}
			if (layer != null)
			{
				text = text + StringTable.Get(173270) + UtilitiesStatic.EncodeXml(layer) + StringTable.Get(24950);
			}
			if (x != null)
			{
				text = text + StringTable.Get(173220) + x.ToString() + StringTable.Get(24950);
			}
			if (y != null)
			{
				text = text + StringTable.Get(173235) + y.ToString() + StringTable.Get(24950);
			}
			if (relativeHeight != null)
			{
				text = text + StringTable.Get(173194) + UtilitiesStatic.EncodeXml(relativeHeight) + StringTable.Get(24950);
			}
			if (relativeWidth != null)
			{
				text = text + StringTable.Get(173214) + UtilitiesStatic.EncodeXml(relativeWidth) + StringTable.Get(24950);
			}
			if (width != null)
			{
				text = text + StringTable.Get(173155) + width.ToString() + StringTable.Get(24950);
			}
			if (height != null)
			{
				text = text + StringTable.Get(173182) + height.ToString() + StringTable.Get(24950);
			}
			if (viewBox != null)
			{
				text = text + StringTable.Get(211274) + UtilitiesStatic.EncodeXml(viewBox) + StringTable.Get(24950);
			}
			if (points != null)
			{
				text = text + StringTable.Get(259590) + UtilitiesStatic.EncodeXml(points) + StringTable.Get(24950);
			}
			// The attribute string is wrapped in the start-tag pieces. Children then follow in a
			// fixed order: the listener block, glue points, then content.
			string text2 = StringTable.Get(260081) + text + StringTable.Get(32431);
			// The listener container is written only when there is at least one listener, so an
			// empty list adds no empty wrapper element.
			if (eventListeners.Count > 0)
			{
				text2 += StringTable.Get(169655);
				for (int i = 0; i < eventListeners.Count; i++)
				{
					text2 += eventListeners[i].ToString();
				}
				text2 += StringTable.Get(169630);
			}
			for (int j = 0; j < gluePoints.Count; j++)
			{
				text2 += gluePoints[j].ToString();
			}
			for (int num = 0; num < content.Count; num++)
			{
				text2 += content[num].ToString();
			}
			// The closing tag is appended last, after all children.
			text2 += StringTable.Get(260034);
			return text2;
		}
	}
}
