/*
 * Reads and writes the l, t, r and b integer offsets of a tileRect element and stores them in the
 * offset properties inherited from RelativeRectangle. Clone builds a new TileRectangle with the
 * same four offsets. InternalClone routes the base class's cloning to it, so a copy made through a
 * RelativeRectangle reference keeps the derived type.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class TileRectangle : RelativeRectangle
	{
		public TileRectangle()
		{

		}

		internal TileRectangle(OoxmlReader reader)
		{
			Read(reader);
		}

        private void Read(OoxmlReader reader)
        {
			while (true)
			{
				string strLeftOffset = reader.GetAttribute("l");
				string strTopOffset = reader.GetAttribute("t");
				string strRightOffset = reader.GetAttribute("r");
				string strBottomOffset = reader.GetAttribute("b");


				// Each attribute is parsed only when present and non-empty; an absent one leaves
				// the inherited property as it was.
				if (strBottomOffset != null && strBottomOffset.Length > 0)
				{
					BottomOffset = int.Parse(strBottomOffset);
				}

				if (strLeftOffset != null && strLeftOffset.Length > 0)
				{
					LeftOffset = int.Parse(strLeftOffset);
				}

				if (strRightOffset != null && strRightOffset.Length > 0)
				{
					RightOffset = int.Parse(strRightOffset);
				}

				if (strTopOffset != null && strTopOffset.Length > 0)
				{
					TopOffset = int.Parse(strTopOffset);
				}


				if ((reader.LocalName == "tileRect" && reader.NamespaceURI == OoxmlNamespace.drawing) &&
					(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
        }

		public new TileRectangle Clone()
		{
			return new TileRectangle()
			{
				BottomOffset = BottomOffset,
				LeftOffset = LeftOffset,
				RightOffset = RightOffset,
				TopOffset = TopOffset
			};
		}

		internal override RelativeRectangle InternalClone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			// int.MinValue is the unset marker, so any offset still at that value produces no
			// attribute, and an all-unset rectangle writes an element with no attributes.
			if (LeftOffset > int.MinValue)
			{
				xml = xml + " l=" + "\"" + LeftOffset.ToString() + "\"";
			}

			if (TopOffset > int.MinValue)
			{
				xml = xml + " t=" + "\"" + TopOffset.ToString() + "\"";
			}

			if (RightOffset > int.MinValue)
			{
				xml = xml + " r=" + "\"" + RightOffset.ToString() + "\"";
			}

			if (BottomOffset > int.MinValue)
			{
				xml = xml + " b=" + "\"" + BottomOffset.ToString() + "\"";
			}

			return "<a:tileRect " + xml + "/>";
		}
	}
}
