/*
 * Reads and writes the nvSpPr element, which holds a cNvPr child (common properties) and a cNvSpPr
 * child. Both fields start as default instances, so they stay non-null when a child is missing.
 * Parse passes each child start tag, on the same reader, to that child's parsing constructor.
 * ToString writes cNvPr before cNvSpPr and leaves out an empty cNvPr. IsEmpty recognises the
 * output of a default instance, so a parent shape can omit the whole element.
 */
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class NonVisualShapeProperties
	{
		private NonVisualDrawingProperties shapeDrawingProperties = new NonVisualDrawingProperties();
		private NonVisualCommonProperties drawingProperties = new NonVisualCommonProperties();

		internal NonVisualShapeProperties()
		{
			
		}

		internal NonVisualShapeProperties(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader reader)
		{
			while(!(reader.Reader.LocalName == "nvSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.NodeType == XmlNodeType.EndElement))
			{
				if(reader.Reader.LocalName == "cNvSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.IsStartElement())
				{
					shapeDrawingProperties = new NonVisualDrawingProperties(reader);
				}
				else if(reader.Reader.LocalName == "cNvPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.IsStartElement())
				{
					drawingProperties = new NonVisualCommonProperties(reader);
				}

				// The IsEmptyElement test stops the loop on a self-closing <xdr:nvSpPr/>, which
				// has no end tag.
				if(reader.Reader.LocalName == "nvSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		internal NonVisualShapeProperties Clone()
		{
			NonVisualShapeProperties clone = new NonVisualShapeProperties();

			clone.shapeDrawingProperties = shapeDrawingProperties.Clone();
			// No null checks are needed, because both fields are always set.
			clone.drawingProperties = drawingProperties.Clone();

			return clone;
		}

		public override string ToString()
		{
			string xml = "<xdr:nvSpPr>";

			string drawingPropertiesXml = drawingProperties.ToString();
			if(!NonVisualCommonProperties.IsEmpty(drawingPropertiesXml))
			{
				xml += drawingPropertiesXml;
			}

			// cNvSpPr is always written, even when empty. The default output is therefore an empty
			// cNvSpPr inside nvSpPr, which is the string IsEmpty checks for.
			xml += shapeDrawingProperties.ToString();

			xml += "</xdr:nvSpPr>";

			return xml;
		}

		internal static bool IsEmpty(string element)
		{
			if (element == "<xdr:nvSpPr><xdr:cNvSpPr></xdr:cNvSpPr></xdr:nvSpPr>")
			{
				return true;
			}

			return false;
		}

		internal NonVisualDrawingProperties ShapeDrawingProperties
		{
			get
			{
				return shapeDrawingProperties;
			}
		}

		internal NonVisualCommonProperties DrawingProperties
		{
			get
			{
				return drawingProperties;
			}
		}
	}
}
