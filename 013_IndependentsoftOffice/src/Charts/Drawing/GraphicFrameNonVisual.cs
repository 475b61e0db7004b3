/*
 * Groups a graphic frame's cNvPr properties and its cNvGraphicFramePr locking, parsed from an
 * nvGraphicFramePr element and written back as one xdr:nvGraphicFramePr. GraphicFrame reaches ID,
 * Name, Description, IsHidden and Locking through the two read-only properties. Both parts are
 * therefore created up front and replaced only when Parse finds the matching child.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class GraphicFrameNonVisual
	{
		/// <summary>
		/// The default instances keep GraphicFrame's pass-through properties from meeting null on a
		/// frame built in code or read without these children.
		/// </summary>
		private GraphicFrameLocking nonVisualGraphicFramePropertiesLocking = new GraphicFrameLocking();
		private NonVisualProperties nonVisualProperties = new NonVisualProperties();

		internal GraphicFrameNonVisual()
		{

		}

		internal GraphicFrameNonVisual(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			string endTagName = "nvGraphicFramePr";

			// Child order does not matter, and a missing child keeps its default instance. The
			// loop ends on the nvGraphicFramePr end tag or on a self-closing start tag.
			while (true)
			{
				if (reader.XmlReader.LocalName == "cNvGraphicFramePr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						nonVisualGraphicFramePropertiesLocking = new GraphicFrameLocking(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						nonVisualProperties = new NonVisualProperties(reader);
					}
				}

				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal GraphicFrameNonVisual Clone()
		{
			return new GraphicFrameNonVisual()
			{
				nonVisualProperties = nonVisualProperties.Clone(),
				nonVisualGraphicFramePropertiesLocking = nonVisualGraphicFramePropertiesLocking.Clone()
			};
		}

		public override string ToString()
		{
			string xml = "<xdr:nvGraphicFramePr>";

			string xml2 = nonVisualProperties.ToString();

			if (NonVisualProperties.IsNullOrEmpty(xml2) == false)
			{
				xml += xml2;
			}

			// Unlike cNvPr, the locking part is always appended, even when it holds no lock and is
			// only an empty pair.
			xml += nonVisualGraphicFramePropertiesLocking.ToString();

			xml += "</xdr:nvGraphicFramePr>";
			return xml;
		}

		internal static bool IsNullOrEmpty(string xml)
		{
			if (xml == "<xdr:nvGraphicFramePr></xdr:nvGraphicFramePr>")
			{
				return true;
			}

			return false;
		}

		internal GraphicFrameLocking NonVisualGraphicFramePropertiesLocking
		{
			get { return nonVisualGraphicFramePropertiesLocking; }
		}

		internal NonVisualProperties NonVisualProperties
		{
			get { return nonVisualProperties; }
		}
	}
}
