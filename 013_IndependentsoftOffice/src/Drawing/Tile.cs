/*
 * Describes how a fill image is tiled: horizontal and vertical offsets, horizontal and vertical
 * scale ratios, an alignment and a flip mode, read from and written to the attributes of a tile
 * element. Unset state is kept with sentinels rather than nullable types: null for offsets, -1 for
 * ratios and None for the two enums. ToString writes only the attributes that differ from those
 * sentinels. Clone duplicates the offsets through Unit.Clone and copies the rest by value.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Tile
	{
		private Unit horzOffset;
		private Unit vertOffset;
		private RectangleAlignment alignment = RectangleAlignment.None;
		private TileFlipMode flip = TileFlipMode.None;
		/// <summary>
		/// -1 marks a ratio as unset, so ToString writes sx or sy only for values of 0 and up; a
		/// parsed negative ratio is therefore not written out.
		/// </summary>
		private int horzRatio = -1;
		private int vertRatio = -1;

		public Tile()
		{

		}

		internal Tile(OoxmlReader reader)
		{
			Read(reader);
		}

		private void Read(OoxmlReader reader)
		{
			while (true)
			{
				// Attributes are read from whichever node the reader is on at each pass; for a
				// self-closing tile element the first pass reads them and the end check then stops
				// the loop.
				string strHorzOffset = reader.GetAttribute("tx");
				string strVertOffset = reader.GetAttribute("ty");
				string strHorzRatio = reader.GetAttribute("sx");
				string strVertRatio = reader.GetAttribute("sy");
                string strAlignment = reader.GetAttribute("algn");
                string strFlip = reader.GetAttribute("flip");


				if (strAlignment != null && strAlignment.Length > 0)
				{
					this.alignment = Util.ParseRectangleAlignment(strAlignment);
				}

				if (strFlip != null && strFlip.Length > 0)
				{
					this.flip = Util.ParseTileFlipMode(strFlip);
				}

				if (strHorzRatio != null && strHorzRatio.Length > 0)
				{
					horzRatio = int.Parse(strHorzRatio);
				}

				if (strVertRatio != null && strVertRatio.Length > 0)
				{
					vertRatio = int.Parse(strVertRatio);
				}

				if (strHorzOffset != null && strHorzOffset.Length > 0)
				{
					horzOffset = new Unit(strHorzOffset);
				}

				if (strVertOffset != null && strVertOffset.Length > 0)
				{
					vertOffset = new Unit(strVertOffset);
				}


				if ((reader.LocalName == "tile" && reader.NamespaceURI == OoxmlNamespace.drawing) &&
					(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public Tile Clone()
		{
			Tile tile = new Tile();
			tile.alignment = alignment;

			if (horzOffset != null)
			{
				tile.horzOffset = horzOffset.Clone();
			}

			tile.horzRatio = horzRatio;

			if (vertOffset != null)
			{
				tile.vertOffset = vertOffset.Clone();
			}

			tile.flip = flip;

			tile.vertRatio = vertRatio;

			return tile;
		}

		public override string ToString()
		{
			string xml = "";

			if (horzOffset != null)
			{
				// Offsets are written through Unit.ToEnglishMetricUnit, the counterpart of the
				// Unit(string) constructor used when reading.
				xml = xml + " tx=" + "\"" + horzOffset.ToEnglishMetricUnit() + "\"";
			}

			if (vertOffset != null)
			{
				xml = xml + " ty=" + "\"" + vertOffset.ToEnglishMetricUnit() + "\"";
			}

			if (horzRatio > -1)
			{
				xml = xml + " sx=" + "\"" + horzRatio.ToString() + "\"";
			}

			if (vertRatio > -1)
			{
				xml = xml + " sy=" + "\"" + vertRatio.ToString() + "\"";
			}

			if (flip != TileFlipMode.None)
			{
				xml = xml + " flip=" + "\"" + Util.GetTileFlipMode(flip) + "\"";
			}

			if (alignment != RectangleAlignment.None)
			{
				xml = xml + " algn=" + "\"" + Util.GetRectangleAlignment(alignment) + "\"";
			}

			return "<a:tile " + xml + "/>";
		}

		public RectangleAlignment Alignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		public TileFlipMode Flip
		{
			get
			{
				return flip;
			}
			set
			{
				flip = value;
			}
		}

		public int HorizontalRatio
		{
			get
			{
				return horzRatio;
			}
			set
			{
				horzRatio = value;
			}
		}

		public int VerticalRatio
		{
			get
			{
				return vertRatio;
			}
			set
			{
				vertRatio = value;
			}
		}

		public Unit HorizontalOffset
		{
			get
			{
				return horzOffset;
			}
			set
			{
				horzOffset = value;
			}
		}

		public Unit VerticalOffset
		{
			get
			{
				return vertOffset;
			}
			set
			{
				vertOffset = value;
			}
		}
	}
}
