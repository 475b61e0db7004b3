/*
 * Models a DrawingML shape element. It reads an sp element's children from a PeekableXmlReader
 * into shape properties, non-visual properties, a text body and a style, and keeps the extension
 * list as raw inner XML. ToString writes these parts back as an a:sp string. The identity and
 * visibility properties read and write the nested non-visual properties object, so changes to them
 * appear in that output.
 */
using System;
using System.Xml;
using Independentsoft.Office.Drawing.Effects;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Drawing.Styles;

namespace Independentsoft.Office.Drawing
{
	public class Shape : IGroupElement
	{
		private ShapeProperties shapeProperties = new ShapeProperties();
		private NonVisualShapeProperties nonVisualShapeProperties = new NonVisualShapeProperties();
		private TextShape textShape;
		private ShapeStyle style;
		private string extensionListXml;

		public Shape()
		{
		}

		internal Shape(PeekableXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The loop creates a child object for each recognized start element in Namespace.A,
		/// handing the reader to that object's constructor. It then runs the end check and advances
		/// one node with Read. Unknown nodes are passed over the same way.
		/// </summary>
		private void Parse(PeekableXmlReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					shapeProperties = new ShapeProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					nonVisualShapeProperties = new NonVisualShapeProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					textShape = new TextShape(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					style = new ShapeStyle(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					// ReadInnerXml and Skip both move the reader past extLst. The continue skips
					// the Read at the loop's end, which would otherwise step over the node that
					// follows.
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.IsEmptyElement)
						{
							reader.XmlReader.Skip();
						}
						else
						{
							extensionListXml = reader.XmlReader.ReadInnerXml(); 
						}

						continue;
					}
				}

				// The loop ends only at the sp end tag or at an empty sp element. For an input of
				// just an empty sp element, it breaks on the first pass and every field keeps its
				// default.
				if (reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// shapeProperties and nonVisualShapeProperties are never null here, because they are set
		/// at declaration and replaced only by parsed objects. The text body and style may be null,
		/// so they are copied only when present.
		/// </summary>
		public Shape Clone()
		{
			Shape copy = new Shape();

			copy.shapeProperties = shapeProperties.Clone();
			copy.nonVisualShapeProperties = nonVisualShapeProperties.Clone();

			if (textShape != null)
			{
				copy.textShape = textShape.Clone();
			}

			if (style != null)
			{
				copy.style = style.Clone();
			}

			copy.extensionListXml = extensionListXml;

			return copy;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Parts are written in a fixed order whatever their order in the parsed input. Non-visual
		/// and shape properties are left out when their text is empty.
		/// </summary>
		public override string ToString()
		{
			string xml = "<a:sp>";

			string nonVisual = nonVisualShapeProperties.ToString();

			if (!String.IsNullOrEmpty(nonVisual))
			{
				xml += nonVisual;
			}

			string temp = shapeProperties.ToString();

			if (!String.IsNullOrEmpty(temp))
			{
				xml += temp;
			}

			if (textShape != null)
			{
				xml += textShape.ToString();
			}

			if (style != null)
			{
				xml += style.ToString();
			}

			// An empty string still writes an empty extLst pair. Only null leaves the element out.
			if (extensionListXml != null)
			{
				xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			xml += "</a:sp>";
			return xml;
		}

		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}

		/// <summary>
		/// There is no setter, so callers change this object in place rather than replacing it.
		/// </summary>
		public ShapeProperties ShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}

		public TextShape TextShape
		{
			get
			{
				return textShape;

			}
			set
			{
				textShape = value;
			}
		}

		public ShapeStyle Style
		{
			get
			{
				return style;

			}
			set
			{
				style = value;
			}
		}

		/// <summary>
		/// This and the following properties have no storage of their own. They forward to the
		/// nested non-visual objects that ToString serializes.
		/// </summary>
		public ShapeLocking Locking
		{
			get
			{
				return nonVisualShapeProperties.NonVisualShapeDrawProperties.Locking;

			}
			set
			{
				nonVisualShapeProperties.NonVisualShapeDrawProperties.Locking = value;
			}
		}

		public bool IsTextBox
		{
			get
			{
				return nonVisualShapeProperties.NonVisualShapeDrawProperties.IsTextBox;
			}
			set
			{
				nonVisualShapeProperties.NonVisualShapeDrawProperties.IsTextBox = value;
			}
		}

		public string ID
		{
			get
			{
				return nonVisualShapeProperties.NonVisualDrawingProperties.ID;
			}
			set
			{
				nonVisualShapeProperties.NonVisualDrawingProperties.ID = value;
			}
		}

		public string Name
		{
			get
			{
				return nonVisualShapeProperties.NonVisualDrawingProperties.Name;
			}
			set
			{
				nonVisualShapeProperties.NonVisualDrawingProperties.Name = value;
			}
		}

		public string Description
		{
			get
			{
				return nonVisualShapeProperties.NonVisualDrawingProperties.Description;
			}
			set
			{
				nonVisualShapeProperties.NonVisualDrawingProperties.Description = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return nonVisualShapeProperties.NonVisualDrawingProperties.IsHidden;
			}
			set
			{
				nonVisualShapeProperties.NonVisualDrawingProperties.IsHidden = value;
			}
		}

	}
}
