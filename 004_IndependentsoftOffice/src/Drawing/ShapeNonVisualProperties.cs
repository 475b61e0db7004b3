/*
 * Holds the nvSpPr element, which pairs a cNvPr part with a cNvSpPr part. Both fields start as
 * fresh empty objects, so Clone and ToString use them without null checks. Parse runs on a reader
 * positioned on the nvSpPr start element and replaces either part when its child element appears
 * before the nvSpPr end.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	internal class ShapeNonVisualProperties
	{
		private ShapeNonVisualDrawingProperties nonVisualDrawingProperties = new ShapeNonVisualDrawingProperties();
		private NonVisualDrawingProperties nonVisualProperties = new NonVisualDrawingProperties();
		
		internal ShapeNonVisualProperties()
		{
        }

        internal ShapeNonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "nvSpPr";


			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "cNvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					nonVisualDrawingProperties = new ShapeNonVisualDrawingProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					nonVisualProperties = new NonVisualDrawingProperties(reader);
				}
				
				reader.XmlReader.Read();
			}
		}

		internal ShapeNonVisualProperties Clone()
		{
			return new ShapeNonVisualProperties
			{
				nonVisualDrawingProperties = nonVisualDrawingProperties.Clone(),
				nonVisualProperties = nonVisualProperties.Clone()
			};
		}

		/// <summary>
		/// Writes cNvPr before cNvSpPr, whatever order they were read in. Both are always written,
		/// because neither field is ever null here.
		/// </summary>
		public override string ToString()
		{
			string str = "<a:nvSpPr>";

			string nonVisualPropertiesXml = nonVisualProperties.ToString();
			str += nonVisualPropertiesXml;

			string nonVisualDrawingPropertiesXml = nonVisualDrawingProperties.ToString();
			str += nonVisualDrawingPropertiesXml;

            return str + "</a:nvSpPr>";
		}

		/// <summary>
		/// Returns true only for this exact string. Any attribute or child content makes it false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
            if (value == "<a:nvSpPr></a:nvSpPr>")
            {
                return true;
            }

            return false;
		}

		/// <summary>
		/// There is no setter, so callers edit the existing object in place, and those edits show
		/// up in ToString.
		/// </summary>
		internal ShapeNonVisualDrawingProperties NonVisualDrawingProperties
		{
			get
			{
				return nonVisualDrawingProperties;
			}
		}

		internal NonVisualDrawingProperties NonVisualProperties
		{
			get
			{
				return nonVisualProperties;
			}
		}
	}
}
