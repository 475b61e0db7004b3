/*
 * Groups the two non-visual parts of a chart picture, a NonVisualPictureDrawingProperties and an
 * hy object. Picture owns one instance, reads it from the nvPicPr element, and reaches both parts
 * through the two get-only properties to set locking, resize, ID, name, description and hidden
 * state.
 */
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class NonVisualPictureProperties
	{
		/// <summary>
		/// Both fields start as new objects and are only ever replaced by new ones, so neither is
		/// null; Clone and ToString rely on this and do no null checks.
		/// </summary>
		private NonVisualPictureDrawingProperties pictureDrawingProperties = new NonVisualPictureDrawingProperties();
		private hy drawingProperties = new hy();

		public NonVisualPictureProperties()
		{
		}

		internal NonVisualPictureProperties(AttributesAndContentReader reader)
		{
			// Stops at the closing or empty "nvPicPr" element in the chart namespace, which Picture
			// hands to this reader.
			while (true)
			{
				// A child element that is absent keeps its default object, so an nvPicPr without
				// cNvPicPr still serializes its drawing settings.
				if (reader.wat.LocalName == "cNvPicPr" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.wat.IsStartElement())
				{
					pictureDrawingProperties = new NonVisualPictureDrawingProperties(reader);
				}
				else if (reader.wat.LocalName == "nvPr" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.wat.IsStartElement())
				{
					drawingProperties = new hy(reader);
				}

				if (reader.wat.LocalName == "nvPicPr" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement))
				{
					break;
				}

				reader.wat.Read();
			}
		}

		internal NonVisualPictureProperties Clone()
		{
			NonVisualPictureProperties element = new NonVisualPictureProperties();

			element.pictureDrawingProperties = pictureDrawingProperties.Clone();

			element.drawingProperties = drawingProperties.oyu();

			return element;
		}

		public override string ToString()
		{
			string xml = "<xdr:nvPicPr>";

			// The hy part is written before the picture-drawing part, whatever their order in the
			// source XML.
			string xNvPr = drawingProperties.ToString();

			if (!hy.oyv(xNvPr))
			{
				xml += xNvPr;
			}

			string xCNvPicPr = pictureDrawingProperties.ToString();

			if (!NonVisualPictureDrawingProperties.IsEmpty(xCNvPicPr))
			{
				xml += xCNvPicPr;
			}

			xml += "</xdr:nvPicPr>";

			return xml;
		}

		internal static bool IsEmpty(string value)
		{
			if (value == "1")
			{
				return true;
			}

			return false;
		}

		internal NonVisualPictureDrawingProperties PictureDrawingProperties
		{
			get
			{
				return pictureDrawingProperties;
			}
		}

		internal hy DrawingProperties
		{
			get
			{
				return drawingProperties;
			}
		}
	}
}
