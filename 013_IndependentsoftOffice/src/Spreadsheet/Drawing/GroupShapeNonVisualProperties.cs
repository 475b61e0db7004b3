/*
 * Reads and writes the xdr:nvGrpSpPr element of a group shape, which holds a cNvPr
 * drawing-properties child and a cNvGrpSpPr group-properties child. Parse moves the shared
 * XmlReader forward from the current node and hands each recognized child to its own parser, which
 * consumes that child. It stops on the nvGrpSpPr end tag, or at once if the element is empty.
 * ToString writes the drawing properties first and then the group properties, and leaves out any
 * part that serializes to an empty string.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class GroupShapeNonVisualProperties
	{
		private NonVisualGroupShapeProperties          nonVisualGroupShapeProperties = new NonVisualGroupShapeProperties();
		private NonVisualGroupShapeDrawingProperties   nonVisualDrawingProperties    = new NonVisualGroupShapeDrawingProperties();

		internal GroupShapeNonVisualProperties()
		{
		}

		internal GroupShapeNonVisualProperties(SpreadsheetReader reader)
		{
			Parse(reader);
		}

		private void Parse(SpreadsheetReader reader)
		{
			string name = "nvGrpSpPr";

			while (true)
			{
				// No depth check is made here, so a matching cNvGrpSpPr or cNvPr start tag seen
				// before the closing nvGrpSpPr replaces whatever was parsed before it.
				if (reader.XmlReader.LocalName == "cNvGrpSpPr" && reader.XmlReader.NamespaceURI == Namespace.Xdr && reader.XmlReader.IsStartElement())
				{
					nonVisualGroupShapeProperties = new NonVisualGroupShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.Xdr && reader.XmlReader.IsStartElement())
				{
					nonVisualDrawingProperties = new NonVisualGroupShapeDrawingProperties(reader);
				}

				if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				{
					// An empty <xdr:nvGrpSpPr/> has no end tag, so IsEmptyElement is what ends the
					// loop in that case; otherwise only the matching end element does.
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public GroupShapeNonVisualProperties Clone()
		{
			GroupShapeNonVisualProperties copy = new GroupShapeNonVisualProperties();
			// Both fields start as new objects and Parse only replaces them with new objects, so
			// they are cloned without null checks.
			copy.nonVisualGroupShapeProperties = nonVisualGroupShapeProperties.Clone();
			copy.nonVisualDrawingProperties    = nonVisualDrawingProperties.Clone();

			return copy;
		}

		public override string ToString()
		{
			string val = "<xdr:nvGrpSpPr>";

			string drawingPropertiesString = nonVisualDrawingProperties.ToString();

			if (!NonVisualGroupShapeDrawingProperties.IsEmpty(drawingPropertiesString))
			{
				val += drawingPropertiesString;
			}

			string groupShapePropertiesString = nonVisualGroupShapeProperties.ToString();

			if (!NonVisualGroupShapeProperties.IsEmpty(groupShapePropertiesString))
			{
				val += groupShapePropertiesString;
			}

			val += "</xdr:nvGrpSpPr>";

			return val;
		}

		/// <summary>
		/// Returns true only for the empty string; null gives false.
		/// </summary>
		internal static bool IsEmpty(string val)
		{
			if (val == "")
			{
				return true;
			}

			return false;
		}

		internal NonVisualGroupShapeProperties NonVisualGroupShapeProperties
		{
			get { return nonVisualGroupShapeProperties; }
		}

		internal NonVisualGroupShapeDrawingProperties NonVisualDrawingProperties
		{
			get { return nonVisualDrawingProperties; }
		}
	}
}
