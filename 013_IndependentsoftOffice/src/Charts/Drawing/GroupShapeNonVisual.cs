/*
 * Groups a group shape's cNvPr properties and its cNvGrpSpPr locking, parsed from an nvGrpSpPr
 * element and written back as one xdr:nvGrpSpPr. GroupShape reads and writes its ID, Name,
 * Description, IsHidden and Locking through these two parts. Both therefore start as empty
 * instances and are replaced only when Parse meets the matching child.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class GroupShapeNonVisual
	{
		private Independentsoft.Office.Charts.Drawing.GroupShapeLocking nonVisualGroupShapeLocking = new Independentsoft.Office.Charts.Drawing.GroupShapeLocking();
		private NonVisualProperties nonVisualShapeProperties = new NonVisualProperties();

		internal GroupShapeNonVisual()
		{
		}

		internal GroupShapeNonVisual(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			string endTagName = "nvGrpSpPr";

			// Children may come in any order, and the loop ends on the nvGrpSpPr end tag or on a
			// self-closing start tag.
			while (true)
			{
				if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						nonVisualShapeProperties = new NonVisualProperties(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "cNvGrpSpPr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						nonVisualGroupShapeLocking = new Independentsoft.Office.Charts.Drawing.GroupShapeLocking(reader);
					}
				}

				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal GroupShapeNonVisual Clone()
		{
			// Both parts are cloned, so edits to the copy's name or lock do not reach the
			// original.
			return new GroupShapeNonVisual()
			{
				nonVisualGroupShapeLocking = nonVisualGroupShapeLocking.Clone(),
				nonVisualShapeProperties = nonVisualShapeProperties.Clone()
			};
		}

		public override string ToString()
		{
			string xml = "<xdr:nvGrpSpPr>";

			string xml2 = nonVisualShapeProperties.ToString();

			if (NonVisualProperties.IsNullOrEmpty(xml2) == false)
			{
				xml += xml2;
			}

			// Each part is appended only if it differs from its empty form, so with no lock set
			// only the cNvPr element lands inside nvGrpSpPr.
			xml2 = nonVisualGroupShapeLocking.ToString();

			if (Independentsoft.Office.Charts.Drawing.GroupShapeLocking.IsNullOrEmpty(xml2) == false)
			{
				xml += xml2;
			}

			xml += "</xdr:nvGrpSpPr>";
			return xml;
		}

		internal static bool IsNullOrEmpty(string xml)
		{
			// True only for this exact pair, which ToString gives when both parts were dropped.
			if (xml == "<xdr:nvGrpSpPr></xdr:nvGrpSpPr>")
			{
				return true;
			}

			return false;
		}

		internal NonVisualProperties NonVisualGroupShapeProperties
		{
			get { return nonVisualShapeProperties; }
			set { nonVisualShapeProperties = value; }
		}

		internal Independentsoft.Office.Charts.Drawing.GroupShapeLocking NonVisualGroupShapeLocking
		{
			get { return nonVisualGroupShapeLocking; }
			set { nonVisualGroupShapeLocking = value; }
		}
	}
}
