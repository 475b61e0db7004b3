/*
 * Wraps the two non-visual parts of a group shape: cNvPr (id, name, description, hidden) and
 * cNvGrpSpPr (locking). It reads them from nvGrpSpPr and writes them back. Both start as empty
 * instances, so the group's pass-through properties can always reach them without null checks.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class GroupShapeNonVisualProperties
	{
		private GroupShapeNonVisualDrawingProperties nonVisualDrawingProperties	 = new GroupShapeNonVisualDrawingProperties();
		private NonVisualProperties nonVisualProperties							 = new NonVisualProperties();

		internal GroupShapeNonVisualProperties()
		{
	
		}

		internal GroupShapeNonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Each child constructor reads its own element. The loop stops on the closing
			// nvGrpSpPr tag, or immediately if the element is empty.
			while (true)
			{
				if(reader.XmlReader.LocalName == "cNvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
				{
					nonVisualDrawingProperties = new GroupShapeNonVisualDrawingProperties(reader);
				}
				else if(reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
				{
					nonVisualProperties = new NonVisualProperties(reader);
				}

				if(reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public GroupShapeNonVisualProperties Clone()
		{
			GroupShapeNonVisualProperties copy = new GroupShapeNonVisualProperties();
			
			copy.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
			copy.nonVisualProperties = nonVisualProperties.Clone();
			
			return copy;
		}

		/// <summary>
		/// cNvPr is written before cNvGrpSpPr, whatever order they were read in.
		/// </summary>
		public override string ToString()
		{	
			string result = "<xdr:nvGrpSpPr>";
			
			string nonVisual = nonVisualProperties.ToString();
			result += nonVisual;
			
			string nonVisualDrawing = nonVisualDrawingProperties.ToString();
			result += nonVisualDrawing;
			
			result += "</xdr:nvGrpSpPr>";

			return result;
		}

		/// <summary>
		/// True only for the exact string of an nvGrpSpPr with nothing inside.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<xdr:nvGrpSpPr></xdr:nvGrpSpPr>")
			{
				return true;
			}

			return false;
		}

		internal GroupShapeNonVisualDrawingProperties NonVisualDrawingProperties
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
