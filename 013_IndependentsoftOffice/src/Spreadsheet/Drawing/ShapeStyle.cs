/*
 * Holds the four optional style references of a spreadsheet drawing shape (effect, fill, font and
 * line), which it reads from an XML reader, deep-copies and writes back out as an xdr:style
 * element. The internal constructor expects the reader to be on the style element. It walks
 * forward through the following nodes, passing each recognised child to its reference type's
 * constructor, until the style element closes. ToString writes the children in a fixed order,
 * whatever order they were read in.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class ShapeStyle
	{
		/// <summary>
		/// Each of these four fields stays null when its element is absent or was never set; Clone
		/// and ToString skip null ones.
		/// </summary>
		private EffectReference effectReference;
		private FillReference fillReference;
		private FontReference fontReference;
		private LineReference lineReference;

		public ShapeStyle()
		{

		}

		public EffectReference EffectReference
		{
			get{return effectReference;}
			set{effectReference=value;}
		}

		public FillReference FillReference
		{
			get{return fillReference;}
			set{fillReference=value;}
		}

		public FontReference FontReference
		{
			get{return fontReference;}
			set{fontReference=value;}
		}

		public LineReference LineReference
		{
			get{return lineReference;}
			set{lineReference=value;}
		}

		internal ShapeStyle(Document documentReferenceProperties)
		{
			ParseShapeStyle(documentReferenceProperties);
		}

		private void ParseShapeStyle(Document documentReferenceProperties)
		{
			// Keeps the name and namespace of the element the reader is on at entry, so the loop
			// below can tell when that same element closes.
			string name=documentReferenceProperties.Reader.LocalName;
			string namespaceUri=documentReferenceProperties.Reader.NamespaceURI;

			while (true)
			{
				
				// A child counts only when it is a start element in Document.drawingNamespace. Any
				// other node, including a same-named element in another namespace, is passed over
				// by the Read call below.
				if(documentReferenceProperties.Reader.IsStartElement() && documentReferenceProperties.Reader.LocalName=="effectRef" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace)
				{
					effectReference=new EffectReference(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.IsStartElement() && documentReferenceProperties.Reader.LocalName=="fillRef" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace)
				{
					fillReference=new FillReference(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.IsStartElement() && documentReferenceProperties.Reader.LocalName=="fontRef" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace)
				{
					fontReference=new FontReference(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.IsStartElement() && documentReferenceProperties.Reader.LocalName=="lnRef" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace)
				{
					lineReference=new LineReference(documentReferenceProperties);
				}

				// Parsing stops at the end tag or at the empty form of the starting element, and
				// only in the starting element's namespace. Otherwise the loop reads on.
				if(documentReferenceProperties.Reader.LocalName==name && documentReferenceProperties.Reader.NamespaceURI==namespaceUri && documentReferenceProperties.Reader.NodeType==XmlNodeType.EndElement)
				{
					break;
				}
				else if(documentReferenceProperties.Reader.LocalName==name && documentReferenceProperties.Reader.NamespaceURI==namespaceUri && documentReferenceProperties.Reader.IsEmptyElement)
				{
					break;
				}
				else
				{
					documentReferenceProperties.Reader.Read();
				}
			}
		}

		public ShapeStyle Clone()
		{
			// Uses the public constructor and gives each non-null reference a copy from its own
			// Clone, so the copy shares no reference objects with this one.
			ShapeStyle clone=new ShapeStyle();

			if(effectReference!=null)
			{
				clone.effectReference=effectReference.Clone();
			}
			if(fillReference!=null)
			{
				clone.fillReference=fillReference.Clone();
			}
			if(fontReference!=null)
			{
				clone.fontReference=fontReference.Clone();
			}
			if(lineReference!=null)
			{
				clone.lineReference=lineReference.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			// Children go out as lnRef, fillRef, effectRef, fontRef, the sequence DrawingML's
			// style element expects. With all four null the result is "<xdr:style></xdr:style>".
			string outerXml="<xdr:style>";

			if(lineReference!=null)
			{
				outerXml+=lineReference.ToString();
			}
			if(fillReference!=null)
			{
				outerXml+=fillReference.ToString();
			}
			if(effectReference!=null)
			{
				outerXml+=effectReference.ToString();
			}
			if(fontReference!=null)
			{
				outerXml+=fontReference.ToString();
			}

			outerXml+="</xdr:style>";

			return outerXml;
		}
	}
}
