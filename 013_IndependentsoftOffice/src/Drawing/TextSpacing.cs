/*
 * Holds a spacing amount as either a percentage or a point value, converting between the scaled
 * integers in the spcPct and spcPts elements and a plain double. Reading stops at the closing or
 * empty element whose name the caller passes, and ToString(tagName) wraps the single child element
 * in that same wrapper tag.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class TextSpacing
	{
		private double val;
		private TextSpacingUnit unit;

		public TextSpacing()
		{
		}

		public TextSpacing(double value, TextSpacingUnit unit)
		{
			this.val = value;
			this.unit = unit;
		}

		internal TextSpacing(OoxmlReader reader, string endTagName)
		{
			Read(reader, endTagName);
		}

		private void Read(OoxmlReader reader, string endTagName)
		{
			while (true)
			{
				if (reader.LocalName == "spcPct" && reader.NamespaceURI == OoxmlNamespace.drawing && reader.IsStartElement())
				{
					unit = TextSpacingUnit.Percent;

					string strVal = reader.GetAttribute("val");

					if (strVal != null && strVal.Length > 0)
					{
						// The attribute holds thousandths of a percent, so "150000" becomes 150; a
						// missing or empty val leaves the current value unchanged.
						double percentageWithDecimals = int.Parse(strVal);
						val = percentageWithDecimals / 1000;
					}
				}
				else if (reader.LocalName == "spcPts" && reader.NamespaceURI == OoxmlNamespace.drawing && reader.IsStartElement())
				{
					unit = TextSpacingUnit.Point;

					string strVal = reader.GetAttribute("val");

					if (strVal != null && strVal.Length > 0)
					{
						double pointWithDecimals = int.Parse(strVal);
						// The attribute holds hundredths of a point, so "1200" becomes 12.
						val = pointWithDecimals / 100;
					}
				}


				if ((reader.LocalName == endTagName && reader.NamespaceURI == OoxmlNamespace.drawing) &&
					(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public TextSpacing Clone()
		{
			return new TextSpacing()
			{
				val = val,
				unit = unit
			};
		}

		internal string ToString(string tagName)
		{
			string xml = "<a:" + tagName + ">";

			TextSpacingUnit currentUnit = unit;

			if (currentUnit == TextSpacingUnit.Percent)
			{
				// Scaling back truncates toward zero, so 12.3456 percent writes 12345 and any
				// finer fraction is lost.
				int pointsWithDecimals = (int)(val * 1000);

				xml = xml + "<a:spcPct " + "val=" + "\"" + pointsWithDecimals.ToString() + "\"" + "/>";
			}
			else
			{
				// Any unit other than Percent is written as points, e.g. 12.5 becomes 1250.
				int pointsWithOnlyOneDecimal = (int)(val * 100);

				xml = xml + "<a:spcPts " + "val=" + "\"" + pointsWithOnlyOneDecimal.ToString() + "\"" + "/>";
			}

			xml = xml + "</a:" + tagName + ">";

			return xml;
		}

		public TextSpacingUnit Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

		public double Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
	}
}
