/*
 * Wraps one color, kept in the inherited lep field, which the reader constructor chooses from six
 * element kinds. Clone and ToString both pass through to that color and handle it being null.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class HighlightColor : Color
	{
		public HighlightColor()
		{
		}

		/// <summary>
		/// Each start element matching one of six names in the shared namespace replaces lep with a
		/// color built from the reader, so if several appear the last one wins. If none appears,
		/// lep stays null. The loop ends on the closing or self-closing element checked at the
		/// bottom.
		/// </summary>
		internal HighlightColor(af reader)
		{
			while (true) {
				if (reader.wat.LocalName == jv.vtr(101882) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					lep = new HslColor(reader);
				}
				else if (reader.wat.LocalName == jv.vtr(101875) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					lep = new PresetColor(reader);
				}
				else if (reader.wat.LocalName == jv.vtr(101835) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					lep = new SchemeColor(reader);
				}
				else if (reader.wat.LocalName == jv.vtr(101825) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					lep = new RgbColor(reader);
				}
				else if (reader.wat.LocalName == jv.vtr(101848) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					lep = new RgbHexColor(reader);
				}
				else if (reader.wat.LocalName == jv.vtr(101840) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
				{
					lep = new SystemColor(reader);
				}

				if (reader.wat.LocalName == jv.vtr(20569) && reader.wat.NamespaceURI == jv.vtr(83999))
				{
					if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
					{
						break;
					}
				}

				reader.wat.Read();
			}
		}

		/// <summary>
		/// A null color stays null in the copy. Otherwise the copy holds whatever lep.lew()
		/// returns.
		/// </summary>
		public HighlightColor Clone()
		{
			HighlightColor highlightColor = new HighlightColor();
			if (lep != null)
			{
				highlightColor.lep = lep.lew();
			}

			return highlightColor;
		}

		public override string ToString()
		{
			// With no color, the result is just the opening text followed by the closing text.
			string text = jv.vtr(136873);
			if (lep != null)
			{
				text += lep.ToString();
			}

			text += jv.vtr(136891);
			return text;
		}
	}
}
