/*
 * Holds the two children of a shape's nvSpPr element: the general non-visual properties (cNvPr)
 * and the shape-specific ones (cNvSpPr). Each child is parsed by passing the reader to that
 * child's own class. Both fields start as empty instances and have no setters, so Clone and
 * ToString use them without null checks.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class ShapeNonVisualProperties
	{
		private ShapeNonVisualDrawingProperties nonVisualDrawingProperties = new ShapeNonVisualDrawingProperties();
		private NonVisualProperties nonVisualProperties = new NonVisualProperties();

		internal ShapeNonVisualProperties()
		{
		}

		internal ShapeNonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The children may appear in either order, and each one is handed the reader at its start
		/// tag. The loop stops on the nvSpPr end tag, or immediately if nvSpPr is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "nvSpPr";

			while (true)
			{
				if (reader.XmlReader.LocalName == "cNvSpPr" && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && reader.XmlReader.IsStartElement())
				{
					nonVisualDrawingProperties = new ShapeNonVisualDrawingProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && reader.XmlReader.IsStartElement())
				{
					nonVisualProperties = new NonVisualProperties(reader);
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		internal ShapeNonVisualProperties Clone()
		{
			ShapeNonVisualProperties properties = new ShapeNonVisualProperties();

			properties.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
			properties.nonVisualProperties = nonVisualProperties.Clone();

			return properties;
		}

		/// <summary>
		/// cNvPr is always written before cNvSpPr, following the nvSpPr sequence, whatever order
		/// the children were read in.
		/// </summary>
		public override string ToString()
		{
			string nodeString = "<xdr:nvSpPr>";

			string nonVisualPropertiesXml = nonVisualProperties.ToString();

			nodeString += nonVisualPropertiesXml;
			string nonVisualDrawingPropertiesXml = nonVisualDrawingProperties.ToString();

			nodeString += nonVisualDrawingPropertiesXml;
			nodeString += "</xdr:nvSpPr>";

			return nodeString;
		}

		/// <summary>
		/// True only for the exact text of an nvSpPr element with no attributes and no children.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "<xdr:nvSpPr></xdr:nvSpPr>")
			{
				return true;
			}

			return false;
		}

		internal ShapeNonVisualDrawingProperties NonVisualDrawingProperties
		{
			get
			{
				return nonVisualDrawingProperties;
			}
		}

		internal NonVisualProperties NonVisualProperties
		{
			get
			{
				return nonVisualProperties;
			}
		}
	}
}
