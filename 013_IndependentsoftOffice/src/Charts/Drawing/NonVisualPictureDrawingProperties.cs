/*
 * Reads and writes the picture-specific non-visual settings, a preferRelativeResize flag and an
 * optional PictureLocking child. NonVisualPictureProperties builds it on a cNvPicPr start element
 * in the chart namespace, and Picture exposes both values through its own Locking and
 * PreferRelativeResize properties.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class NonVisualPictureDrawingProperties
	{
        /// <summary>
        /// Null unless a picLocks child was read or a value was set, and Clone and ToString skip it
        /// when null.
        /// </summary>
        private PictureLocking locking;
		private bool preferRelativeResize;

		internal NonVisualPictureDrawingProperties()
		{
		}

		internal NonVisualPictureDrawingProperties(AttributesAndContentReader reader)
		{
			string xPreferRelativeResize = reader.wat.GetAttribute("preferRelativeResize");

			// The flag stays false when the attribute is missing or empty, so an absent attribute
			// reads the same as false.
			if (xPreferRelativeResize != null && xPreferRelativeResize.Length > 0)
			{
				preferRelativeResize = hr.nxx(xPreferRelativeResize);
			}

			// Stops at the closing or empty "cNvPicPr" element in the spreadsheet drawing or chart namespace. Only
			// picLocks is kept, and extLst is consumed whole.
			while (true)
			{
				if (reader.wat.LocalName == "picLocks" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					locking = new PictureLocking(reader);
				}
				else if (reader.wat.LocalName == "extLst" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					reader.wat.ReadInnerXml(); // we skip extLst element
				}

				// An empty cNvPicPr start element ends the loop at once, before any Read, so the
				// reader is left on that element for the caller.
				if (reader.wat.LocalName == "cNvPicPr" && (reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" || reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart") && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement))
				{
					break;
				}

				reader.wat.Read();
			}
		}

		internal NonVisualPictureDrawingProperties Clone()
		{
			NonVisualPictureDrawingProperties element = new NonVisualPictureDrawingProperties();

			if (locking != null)
			{
				element.locking = locking.Clone();
			}

			element.preferRelativeResize = preferRelativeResize;

			return element;
		}

		public override string ToString()
		{
			string xml = "";

			string attributes = "";

			// Only true is written, as "1". False is left out, which matches how the constructor
			// treats a missing attribute.
			if (preferRelativeResize)
			{
				attributes += " preferRelativeResize=\"1\"";
			}

			xml = "<xdr:cNvPicPr" + attributes + ">";

			if (locking != null)
			{
				xml += locking.ToString();
			}

			xml += "</xdr:cNvPicPr>";

			return xml;
		}

		/// <summary>
		/// Returns true only for the exact string "1"; any other value, null included, gives false.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "1")
			{
				return true;
			}

			return false;
		}

		internal PictureLocking Locking
		{
			get
			{
				return locking;
			}
			
			set
			{
				locking = value;
			}
		}

		internal bool PreferRelativeResize
		{
			get
			{
				return preferRelativeResize;
			}

			set
			{
				preferRelativeResize = value;
			}
		}
	}

}
