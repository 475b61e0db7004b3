/*
 * Holds the text part of a drawing shape: a text body, a flag for using the shape's own rectangle,
 * a 2D transform, and the raw XML of an extension list. The internal constructor fills these by
 * scanning an OOXML reader. Clone copies them into a new instance, and ToString writes them back
 * as markup that ends with a txBox closing tag but emits no opening tag of its own.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class TextShape : IGroupElement
	{
		private ShapeTextBody shapeTextBody;
		private bool useShapeTextRectangle;
		private Transform2D transform2D;
		private string extensionListXml;

		public TextShape()
		{

		}

		internal TextShape(OoxmlReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Scans forward from the current node until the closing tag of the element the reader
		/// sits on, or stops at once if that element is empty.
		/// </summary>
		private void Read(OoxmlReader reader)
		{
			string elementName = reader.LocalName;
			string elementNamespace = reader.NamespaceURI;

			while (true)
			{
				if (reader.LocalName == "txBody" && reader.NamespaceURI == OoxmlNamespace.drawing && reader.IsStartElement())
				{
					shapeTextBody = new ShapeTextBody(reader);
				}
                else if (reader.LocalName == "useSpRect" && reader.NamespaceURI == OoxmlNamespace.drawing && reader.IsStartElement())
                {
                    // Only the element's presence matters; its attributes and content are not
                    // read.
                    useShapeTextRectangle = true;
                }
                else if (reader.LocalName == "xfrm" && reader.NamespaceURI == OoxmlNamespace.drawing && reader.IsStartElement())
                {
                    transform2D = new Transform2D(reader);
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == OoxmlNamespace.drawing && reader.IsStartElement())
                {
                    // Both branches continue without calling Read, because Skip and ReadInnerXml
                    // already move the reader past the extLst element, so the next node is tested
                    // directly.
                    if (reader.IsEmptyElement)
                    {
                        reader.Skip();
                        continue;
                    }
                    else
                    {
                        extensionListXml = reader.ReadInnerXml();
                        continue;
                    }
                }


                if ((reader.LocalName == elementName && reader.NamespaceURI == elementNamespace) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
			}
		}

		public TextShape Clone()
		{
			TextShape textShape = new TextShape();

			if (shapeTextBody != null)
			{
				textShape.shapeTextBody = shapeTextBody.Clone();
			}

			// Transform2D and ShapeTextBody are deep-copied through their own Clone methods.
			textShape.useShapeTextRectangle = useShapeTextRectangle;

			if (transform2D != null)
			{
				textShape.transform2D = transform2D.Clone();
			}

			textShape.extensionListXml = extensionListXml;

			return textShape;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Children are written in a fixed order: text body, then useSpRect or xfrm, then
			// extLst.
			string xml = "";

			if (shapeTextBody != null)
			{
				xml = xml + shapeTextBody.ToString();
			}

			// The flag and the transform are alternatives, so when the flag is true a set
			// transform2D is dropped from the output.
			if (useShapeTextRectangle)
			{
				xml += "<a:useSpRect/>";
			}
            else if (transform2D != null)
            {
                xml += transform2D.ToString();
            }

			if (extensionListXml != null)
			{
				xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			// The closing tag is added even when every field is empty, so an empty instance yields
			// only that tag.
			xml += "</wsp:txBox>";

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

		public ShapeTextBody ShapeTextBody
		{
			get
			{
				return shapeTextBody;
			}
			set
			{
				shapeTextBody = value;
			}
		}

		public bool UseShapeTextRectangle
		{
			get
			{
				return useShapeTextRectangle;
			}
			set
			{
				useShapeTextRectangle = value;
			}
		}

		public Transform2D Transform2D
		{
			get
			{
				return transform2D;
			}
			set
			{
				transform2D = value;
			}
		}
	}
}
