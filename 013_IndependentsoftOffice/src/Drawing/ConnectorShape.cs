/*
 * Reads a connector shape element from presentation XML into three parts (non-visual settings,
 * shape properties and style) and writes them back out as markup text. Parsing moves the reader
 * forward and hands each child's start tag to that child's own parsing constructor. It stops at
 * the closing or empty cxnSp tag. Clone copies each part through its own Clone. ToString joins the
 * parts' text inside a cxnSp wrapper and drops shape properties whose text counts as empty.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	internal class ConnectorShape
	{
		/// <summary>
		/// Each field starts as a default instance, so Clone and ToString can call into it even
		/// when parsing finds no matching child.
		/// </summary>
		private ConnectorShapeNonVisual connectorShapeNonVisual = new ConnectorShapeNonVisual();
		private ShapeProperties shapeProperties = new ShapeProperties();        
		private ShapeStyle shapeStyle = new ShapeStyle();

		public ConnectorShape()
		{
		}

		internal ConnectorShape(XmlReaderManager reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderManager reader)
		{
			// A child constructor gets the reader on its start tag and advances it. The loop ends
			// only on a cxnSp end tag or an empty cxnSp element in namespace P, so the reader must
			// start on or inside that element.
			while (true)
			{
				if ((reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == Namespace.P) && reader.XmlReader.IsStartElement())
				{
					connectorShapeNonVisual = new ConnectorShapeNonVisual(reader);
				}
				else if ((reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.P) && reader.XmlReader.IsStartElement())
				{
					shapeProperties = new ShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					shapeStyle = new ShapeStyle(reader);
				}

				if (reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		internal ConnectorShape Clone()
		{
			return new ConnectorShape()
			{
				connectorShapeNonVisual = this.connectorShapeNonVisual.Clone(),
				shapeProperties = this.shapeProperties.Clone(),
				shapeStyle = this.shapeStyle.Clone()
			};
		}

		public override string ToString()
		{
			string tmp = "<p:cxnSp>";

			string shapePropertiesXml = shapeProperties.ToString();

			// The wrapper is kept even when the shape properties are left out.
			if (!ShapeProperties.IsEmpty(shapePropertiesXml))
			{
				tmp = tmp + shapePropertiesXml;
			}

			tmp = tmp + connectorShapeNonVisual.ToString();
			tmp = tmp + shapeStyle.ToString();

			tmp = tmp + "</p:cxnSp>";

			return tmp;
		}

		internal static bool IsValidStartTag(string xmlLocalName)
		{
			if (xmlLocalName == "cxnSp")
			{
				return true;
			}

			return false;
		}

		internal ConnectorShapeNonVisual ConnectorShapeNonVisual
		{
			get { return connectorShapeNonVisual; }
		}

		internal ShapeProperties ShapeProperties
		{
			get { return shapeProperties; }
		}

		internal ShapeStyle ShapeStyle
		{
			get { return shapeStyle; }
		}
	}
}
