using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Office.Vml;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// An object which contains vml content.
	/// </summary>
	public class VmlObject : IRunContent, IContentElement
	{		
		/// <summary>
		/// Initializes a new instance of the VmlObject class.
		/// </summary>
		public VmlObject()
		{			
		}

		/// <summary>
		/// Used while loading a document; the reader must be positioned as Parse expects.
		/// </summary>
		internal VmlObject(XmlReaderWrapper reader)
		{
            Parse(reader);
		}

		/// <summary>
		/// Created with the object and never replaced. Content hands out this same list, so changes
		/// through it affect parsing results, GetContentElements, Clone and ToString directly.
		/// </summary>
		private IList<Vml.IVmlElement> content = new List<Vml.IVmlElement>();

		/// <summary>
		/// Live list of the drawing's elements in document order; it is never null.
		/// </summary>
		public System.Collections.Generic.IList<Vml.IVmlElement> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// Stays null unless parsing met an objectClass element or a caller set it.
		/// </summary>
		private string controlXml;

		/// <summary>
		/// Raw outer markup of the objectClass elements, kept as text and not parsed.
		/// </summary>
		public String ControlXml
		{
			get
			{
				return controlXml;
			}
			set
			{
				controlXml = value;
			}
		}

		/// <summary>
		/// Expects the reader on the opening pict element in the W namespace. Each recognised child
		/// is handed to its element's constructor, which reads it from the reader. The loop stops
		/// only at that pict's end tag, or at once if pict is an empty element.
		/// </summary>
		private void Parse(XmlReaderWrapper reader)
		{
			string endElementName="pict";

			while(true)
			{
                if(reader.Reader.LocalName == "background" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Background background = new Background(reader);
					content.Add(background);
				}
                else if(reader.Reader.LocalName == "arc" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Arc arc = new Arc(reader);
					content.Add(arc);
				}
                else if(reader.Reader.LocalName == "curve" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Curve curve = new Curve(reader);
					content.Add(curve);
				}
                else if(reader.Reader.LocalName == "fill" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Fill fill = new Fill(reader);
					content.Add(fill);
				}
                else if(reader.Reader.LocalName == "formulas" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					FormulaSet formulaSet = new FormulaSet(reader);
					content.Add(formulaSet);
				}
                else if(reader.Reader.LocalName == "handles" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					HandleSet handleSet = new HandleSet(reader);
					content.Add(handleSet);
				}
                else if(reader.Reader.LocalName == "path" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					ShapePath shapePath = new ShapePath(reader);
					content.Add(shapePath);
				}
                else if(reader.Reader.LocalName == "imagedata" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					ImageFile imageFile = new ImageFile(reader);
					content.Add(imageFile);
				}
                else if(reader.Reader.LocalName == "line" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Line line = new Line(reader);
					content.Add(line);
				}
                else if(reader.Reader.LocalName == "polyline" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					PolyLine polyLine = new PolyLine(reader);
					content.Add(polyLine);
				}
                else if(reader.Reader.LocalName == "oval" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Oval oval = new Oval(reader);
					content.Add(oval);
				}
                else if(reader.Reader.LocalName == "rect" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Rectangle rectangle = new Rectangle(reader);
					content.Add(rectangle);
				}
                else if(reader.Reader.LocalName == "roundrect" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					RoundedRectangle roundedRectangle = new RoundedRectangle(reader);
					content.Add(roundedRectangle);
				}
                else if(reader.Reader.LocalName == "shadow" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Shadow shadow = new Shadow(reader);
					content.Add(shadow);
				}
                else if(reader.Reader.LocalName == "shape" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Shape shape = new Shape(reader);
					content.Add(shape);
				}
                else if(reader.Reader.LocalName == "shapetype" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					ShapeTemplate shapeTemplate = new ShapeTemplate(reader);
					content.Add(shapeTemplate);
				}
                else if(reader.Reader.LocalName == "stroke" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Stroke stroke = new Stroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "textbox" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					TextBox textBox = new TextBox(reader);
					content.Add(textBox);
				}
                else if(reader.Reader.LocalName == "shape" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Shape shape = new Shape(reader);
					content.Add(shape);
				}
                else if(reader.Reader.LocalName == "wrap" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Image image = new Image(reader);
					content.Add(image);
				}
                else if(reader.Reader.LocalName == "bottom" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					TextBoxBottomStroke stroke = new TextBoxBottomStroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "left" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					Callout callout = new Callout(reader);
					content.Add(callout);
				}
                else if(reader.Reader.LocalName == "extrusion" && reader.Reader.NamespaceURI == Namespace.UrnOfficeExcel && reader.Reader.IsStartElement())
				{
					ClientData clientData = new ClientData(reader);
					content.Add(clientData);
				}
                else if(reader.Reader.LocalName == "LockedField" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					Lock aLock = new Lock(reader);
					content.Add(aLock);
				}
                else if(reader.Reader.LocalName == "borderleft" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					TextBoxInteriorStroke stroke = new TextBoxInteriorStroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "borderright" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					TextBoxInteriorStroke stroke = new TextBoxInteriorStroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "equationxml" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					Extrusion extrusion = new Extrusion(reader);
					content.Add(extrusion);
				}
                else if(reader.Reader.LocalName == "fill" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					FillExtendedProperties extendedProperties = new FillExtendedProperties(reader);
					content.Add(extendedProperties);
				}
                else if(reader.Reader.LocalName == "locked" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					TextBoxLeftStroke stroke = new TextBoxLeftStroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "lock" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					TextBoxRightStroke stroke = new TextBoxRightStroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "skew" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					Skew skew = new Skew(reader);
					content.Add(skew);
				}
                else if(reader.Reader.LocalName == "top" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					TextBoxTopStroke stroke = new TextBoxTopStroke(reader);
					content.Add(stroke);
				}
                else if(reader.Reader.LocalName == "embedHColon" && reader.Reader.NamespaceURI == Namespace.UrnOfficeWord && reader.Reader.IsStartElement())
				{
					EmbeddedOleObject oleObject = new EmbeddedOleObject(reader);
					content.Add(oleObject);
				}
                else if(reader.Reader.LocalName == "group" && reader.Reader.NamespaceURI == Namespace.V && reader.Reader.IsStartElement())
				{
					Group group = new Group(reader);
					content.Add(group);
				}
                else if(reader.Reader.LocalName == "objectClass" && reader.Reader.NamespaceURI == Namespace.W && reader.Reader.IsStartElement())
				{
					// Appends rather than assigns, so several objectClass elements are kept as one
					// concatenated string. The first append turns the null field into that
					// element's markup.
					controlXml += reader.Reader.ReadOuterXml();
					// ReadOuterXml has already moved the reader past the element. Falling through
					// to Read() would skip the node after it.
					continue;
				}

                // An empty pict has no end tag, so IsEmptyElement is the only stop signal in that
                // case. On the closing tag the reader is left on it and not advanced.
                if(reader.Reader.LocalName == endElementName && reader.Reader.NamespaceURI == Namespace.W && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Unrecognised nodes are stepped over one node at a time, not skipped as a
                    // subtree. A matching element nested inside an unknown wrapper is therefore
                    // still picked up as top-level content.
                    reader.Reader.Read();
                }
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();

			// The result is flat. Each element comes first, followed by everything it reports as
			// its own content elements, so nesting depth is not kept.
			foreach(IVmlElement element in content)
			{
				list.Add(element);

				foreach(IContentElement contentElement in element.GetContentElements())
				{
					list.Add(contentElement);
				}
			}

			return list;
		}

		/// <summary>
		/// Deep copy: the copy gets its own list of cloned elements plus the same control markup.
		/// </summary>
		public VmlObject Clone()
		{
			VmlObject copy = new VmlObject();

			// Each element is copied through its own Clone, so the copy's list holds new element
			// instances, not shared ones.
			foreach(IVmlElement element in content)
			{
				copy.content.Add(element.Clone());
			}

			// Strings are immutable, so sharing the reference is enough. A null value stays null
			// in the copy.
			copy.controlXml = this.controlXml;

			return copy;
		}

		/// <summary>
		/// Explicit implementation, so callers holding an IRunContent get a copy through the same
		/// typed Clone.
		/// </summary>
		IRunContent IRunContent.Clone()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string text = "[Pitcure: "; 

			// Null entries can be added through the public Content list. They are skipped rather
			// than causing an exception.
			for(int i = 0; i < content.Count; i++)
			{
				if(content[i] != null)
				{
					text += content[i].ToString();
				}
			}

			// The raw control markup is appended unchanged after the element text.
			if(controlXml != null)
			{
				text += controlXml;
			}

			text += "]";	

			return text;
		}
	}
}
