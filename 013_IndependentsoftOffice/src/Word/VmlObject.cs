/*
 * Holds the VML drawing content of a Word picture element. A parser reads the XML children of a
 * w:pict element into a list of VML element objects and gathers any w:objectClass markup as raw
 * text. That list and that text are the shared state every other member reads. The public
 * constructor leaves both empty so callers can fill Content by hand. GetContentElements flattens
 * the list together with each element's own nested items, Clone builds a new instance with each
 * element cloned, and ToString joins both parts into one bracketed string.
 */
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
		/// Reads the object starting at the reader's current node. Parse stops without reading past
		/// the closing pict tag, or past an empty pict element, so the reader is left on that node
		/// for the caller.
		/// </summary>
		internal VmlObject(InternalXmlReader reader)
		{
            Parse(reader);
		}

		/// <summary>
		/// Holds elements in the order they were parsed or added. Content returns this same list
		/// rather than a copy, so additions made through Content change what Clone, ToString and
		/// GetContentElements see.
		/// </summary>
		private IList<Vml.IVmlElement> content = new List<Vml.IVmlElement>();

		public System.Collections.Generic.IList<Vml.IVmlElement> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// Raw outer XML of every w:objectClass child, appended in document order; it stays null
		/// when the parsed markup has none.
		/// </summary>
		private string controlXml;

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
		/// Walks the reader one node at a time. Each recognised start element is handed to a
		/// matching element class and the result is appended to content. The loop ends only at the
		/// pict end condition tested after the branches.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementName="pict";

			while(true)
			{
                // The first branch whose local name, namespace and start-element tests all hold is
                // the one that runs. The namespace test keeps same-named elements from different
                // namespaces apart, as the two fill branches under V and W10 show.
                if(reader.XmlReader.LocalName == "background" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Independentsoft.Office.Vml.Background background = new Independentsoft.Office.Vml.Background(reader);
					content.Add(background);
				}
                else if(reader.XmlReader.LocalName == "arc" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Arc arc = new Arc(reader);
					content.Add(arc);
				}
                else if(reader.XmlReader.LocalName == "curve" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Curve curve = new Curve(reader);
					content.Add(curve);
				}
                else if(reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Fill fill = new Fill(reader);
					content.Add(fill);
				}
                else if(reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					FormulaSet formulaSet = new FormulaSet(reader);
					content.Add(formulaSet);
				}
                else if(reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					HandleSet handleSet = new HandleSet(reader);
					content.Add(handleSet);
				}
                else if(reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					ShapePath shapePath = new ShapePath(reader);
					content.Add(shapePath);
				}
                else if(reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					ImageFile imageFile = new ImageFile(reader);
					content.Add(imageFile);
				}
                else if(reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Line line = new Line(reader);
					content.Add(line);
				}
                else if(reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					PolyLine polyLine = new PolyLine(reader);
					content.Add(polyLine);
				}
                else if(reader.XmlReader.LocalName == "oval" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Oval oval = new Oval(reader);
					content.Add(oval);
				}
                else if(reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Rectangle rectangle = new Rectangle(reader);
					content.Add(rectangle);
				}
                else if(reader.XmlReader.LocalName == "roundrect" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					RoundedRectangle roundedRectangle = new RoundedRectangle(reader);
					content.Add(roundedRectangle);
				}
                else if(reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Shadow shadow = new Shadow(reader);
					content.Add(shadow);
				}
                else if(reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Shape shape = new Shape(reader);
					content.Add(shape);
				}
                else if(reader.XmlReader.LocalName == "shapetype" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					ShapeTemplate shapeTemplate = new ShapeTemplate(reader);
					content.Add(shapeTemplate);
				}
                else if(reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Stroke stroke = new Stroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					TextBox textBox = new TextBox(reader);
					content.Add(textBox);
				}
                else if(reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Shape shape = new Shape(reader);
					content.Add(shape);
				}
                else if(reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Image image = new Image(reader);
					content.Add(image);
				}
                else if(reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					TextBoxBottomStroke stroke = new TextBoxBottomStroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					Callout callout = new Callout(reader);
					content.Add(callout);
				}
                else if(reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == Namespace.X && reader.XmlReader.IsStartElement())
				{
					ClientData clientData = new ClientData(reader);
					content.Add(clientData);
				}
                else if(reader.XmlReader.LocalName == "LockedField" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					Lock aLock = new Lock(reader);
					content.Add(aLock);
				}
                else if(reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					TextBoxInteriorStroke stroke = new TextBoxInteriorStroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					TextBoxInteriorStroke stroke = new TextBoxInteriorStroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "equationxml" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					Extrusion extrusion = new Extrusion(reader);
					content.Add(extrusion);
				}
                else if(reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					FillExtendedProperties extendedProperties = new FillExtendedProperties(reader);
					content.Add(extendedProperties);
				}
                else if(reader.XmlReader.LocalName == "locked" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					TextBoxLeftStroke stroke = new TextBoxLeftStroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					TextBoxRightStroke stroke = new TextBoxRightStroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					Skew skew = new Skew(reader);
					content.Add(skew);
				}
                else if(reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					TextBoxTopStroke stroke = new TextBoxTopStroke(reader);
					content.Add(stroke);
				}
                else if(reader.XmlReader.LocalName == "embedHColon" && reader.XmlReader.NamespaceURI == Namespace.W10 && reader.XmlReader.IsStartElement())
				{
					EmbeddedOleObject oleObject = new EmbeddedOleObject(reader);
					content.Add(oleObject);
				}
                else if(reader.XmlReader.LocalName == "group" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
				{
					Group group = new Group(reader);
					content.Add(group);
				}
                else if(reader.XmlReader.LocalName == "objectClass" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
				{
					// ReadOuterXml returns the whole element as text and moves the reader past it.
					// C# string concatenation treats null as empty, so the first match simply
					// starts the string and later matches are appended after it.
					controlXml += reader.XmlReader.ReadOuterXml();
					// The reader already sits on the node after the element, so continue skips the
					// Read below, which would otherwise step over that node without testing it.
					continue;
				}

                // Stops on the closing w:pict tag, or on an empty w:pict element, which has no end
                // tag. For example, <w:pict/> ends the loop on the first pass with Content left
                // empty.
                if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // After a matched element or any unrecognised node, the reader advances one
                    // node and the branches are tested again.
                    reader.XmlReader.Read();
                }
			}
		}

		/// <summary>
		/// Returns a new flat list in which each element is followed directly by the items its own
		/// GetContentElements returns. For example, two elements, where the first reports two items
		/// and the second none, give a list of four. The list is built fresh, so changing it leaves
		/// Content untouched.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();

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
		/// Each element is copied through its own Clone into the new instance's separate list.
		/// controlXml is a string, and strings are immutable, so copying the reference is enough.
		/// </summary>
		public VmlObject Clone()
		{
			VmlObject copy = new VmlObject();

			foreach(IVmlElement element in content)
			{
				copy.content.Add(element.Clone());
			}

			copy.controlXml = this.controlXml;

			return copy;
		}

		/// <summary>
		/// The explicit interface form lets a caller holding an IRunContent get the same copy,
		/// while direct callers still receive the VmlObject type.
		/// </summary>
		IRunContent IRunContent.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Builds the fixed prefix, then each non-null element's ToString in list order, then
		/// controlXml when present, and finally a closing bracket. An object with no elements and
		/// no control markup yields only the prefix and the bracket.
		/// </summary>
		public override string ToString()
		{
			string text = "[Pitcure: "; 

			for(int i = 0; i < content.Count; i++)
			{
				if(content[i] != null)
				{
					text += content[i].ToString();
				}
			}

			if(controlXml != null)
			{
				text += controlXml;
			}

			text += "]";	

			return text;
		}
	}
}
