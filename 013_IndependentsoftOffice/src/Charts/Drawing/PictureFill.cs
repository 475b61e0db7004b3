/*
 * Holds the image fill of a chart picture: the image object, optional crop, stretch and tile
 * settings, and an id and hidden flag read from the element's attributes. Picture creates one by
 * default or from the blipFill element. It forwards its image effect, buffer, file name, crop,
 * stretch and tile properties straight to this object's Image, SourceRectangle, Stretch and Tile
 * properties.
 */
using Independentsoft.Office.Drawing;
using System;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class PictureFill
	{
		/// <summary>
		/// -1 marks the id as unset. ToString writes the attribute only for values above -1, so a
		/// parsed id of 0 is written back but a negative one is dropped.
		/// </summary>
		private int id = -1;
		private bool hidden;
		private gx image = new gx();
		/// <summary>
		/// Each of these stays null unless the matching child element is read or a value is set,
		/// and a null one is left out of ToString and Clone.
		/// </summary>
		private Independentsoft.Office.Drawing.SourceRectangle sourceRectangle;
		private Independentsoft.Office.Drawing.Stretch stretch;
		private Independentsoft.Office.Drawing.Tile tile;

		public PictureFill()
		{
		}

		internal PictureFill(AttributesAndContentReader reader)
		{
			string xId = reader.wat.GetAttribute("id");
			string xHidden = reader.wat.GetAttribute("hidden");

			if (xId != null && xId.Length > 0)
			{
				// Int32.Parse throws on text that is not a whole number or does not fit an int,
				// for example "abc" or "99999999999", so such input stops the read.
				id = Int32.Parse(xId);
			}

			if (xHidden != null && xHidden.Length > 0)
			{
				hidden = hb.ljn(xHidden);
			}

			// Loops until the closing or empty "blipFill" element in the chart namespace. The image
			// is built from the "extLst" element when one is found.
			while (true)
			{
				if (reader.wat.LocalName == "extLst" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					image = new gx(reader);
				}
				else if (reader.wat.LocalName == "srcRect" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					sourceRectangle = new Independentsoft.Office.Drawing.SourceRectangle(reader);
				}
				else if (reader.wat.LocalName == "stretch" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					stretch = new Independentsoft.Office.Drawing.Stretch(reader);
				}
				else if (reader.wat.LocalName == "tile" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.wat.IsStartElement())
				{
					tile = new Independentsoft.Office.Drawing.Tile(reader);
				}

				if (reader.wat.LocalName == "blipFill" && reader.wat.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement))
				{
					break;
				}

				reader.wat.Read();
			}
		}

		internal PictureFill Clone()
		{
			PictureFill element = new PictureFill();
			element.id = id;

			if (this.image != null)
			{
				element.image = image.laf();
			}

			element.hidden = hidden;

			if (sourceRectangle != null)
			{
				element.sourceRectangle = sourceRectangle.Clone();
			}

			if (stretch != null)
			{
				element.stretch = stretch.Clone();
			}

			if (tile != null)
			{
				element.tile = tile.Clone();
			}

			return element;
		}

		public override string ToString()
		{
			string xml = "";

			string attributes = "";
			if (id > -1)
			{
				attributes += " id=\"" + id.ToString() + "\"";
			}

			if (hidden)
			{
				attributes += " hidden=\"1\"";
			}

			xml = "<xdr:cNvPr" + attributes + ">";

			string xImage = image.ToString();

			// Children are written in a fixed order, image first, then crop, stretch and tile,
			// independent of the order they were read in; the image is left out when gx.lag
			// returns true for its text.
			if (!gx.lag(xImage))
			{
				xml += xImage;
			}

			if (sourceRectangle != null)
			{
				xml += sourceRectangle.ToString();
			}
			if (stretch != null)
			{
				xml += stretch.ToString();
			}            

			if (tile != null)
			{
				xml += tile.ToString();
			}

			xml += "</xdr:cNvPr>";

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

		internal gx Image
		{
			get
			{
				return image;
			}
			
			set
			{
				image = value;
			}
		}

		internal Independentsoft.Office.Drawing.SourceRectangle SourceRectangle
		{
			get
			{
				return sourceRectangle;
			}

			set
			{
				sourceRectangle = value;
			}
		}

		internal Independentsoft.Office.Drawing.Stretch Stretch
		{
			get
			{
				return stretch;
			}

			set
			{
				stretch = value;
			}
		}

		internal Independentsoft.Office.Drawing.Tile Tile
		{
			get
			{
				return tile;
			}

			set
			{
				tile = value;
			}
		}
	}
}
