/*
 * Carries the hue and amount attributes of a tintEffect element, reading each only when present
 * and writing each only when it differs from its unset marker.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TintEffect
	{
		/// <summary>
		/// Hue uses -1 as unset and amount uses int.MinValue. As a result hue 0 is written but a
		/// negative hue is not, while amount may be any value above int.MinValue, negatives
		/// included.
		/// </summary>
		private int hue = -1;
		private int amount = int.MinValue;

		public TintEffect()
		{
		}

		internal TintEffect(OoxmlReader reader)
		{
			Read(reader);
		}

		private void Read(OoxmlReader reader)
		{
			while (true)
			{
				string strHue = reader.GetAttribute("hue");
				string strAmount = reader.GetAttribute("amt");


				if (strHue != null && strHue.Length > 0)
				{
					hue = int.Parse(strHue);
				}

				if (strAmount != null && strAmount.Length > 0)
				{
					amount = int.Parse(strAmount);
				}


				if ((reader.LocalName == "tintEffect" && reader.NamespaceURI == OoxmlNamespace.drawing) &&
					(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public TintEffect Clone()
		{
			return new TintEffect()
			{
				hue = hue,
				amount = amount
			};
		}

		public override string ToString()
		{
			string xml = "";

			if (hue > -1)
			{
				xml = xml + " hue=" + "\"" + hue.ToString() + "\"";
			}

			if (amount > int.MinValue)
			{
				xml = xml + " amt=" + "\"" + amount.ToString() + "\"";
			}

			return "<a:tintEffect " + xml + "/>";
		}

		public int Hue
		{
			get
			{
				return hue;
			}
			set
			{
				hue = value;
			}
		}

		public int Amount
		{
			get
			{
				return amount;
			}
			set
			{
				amount = value;
			}
		}
	}
}
