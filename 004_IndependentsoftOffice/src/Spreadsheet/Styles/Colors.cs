/*
 * Holds a `colors` element: a list of indexed RGB colors and a list of recently used colors. Parse
 * reads each inner list with its own nested loop up to that list's end tag, then continues to the
 * closing `colors`. Clone copies each entry, and ToString writes the lists back in a fixed order.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class Colors
	{
		/// <summary>
		/// Both lists start empty and are exposed as the live collections, so callers add entries
		/// to them directly.
		/// </summary>
		private IList<RgbColor> indexedColors = new List<RgbColor>();
		private IList<DataBarColor> mruColors = new List<DataBarColor>();

		public Colors()
		{
		}

		internal Colors(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "colors";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "indexedColors" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// Inner loop that stays inside `indexedColors` and collects each `rgbColor`
					// until that element closes. Other child names are skipped.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rgbColor" && reader.XmlReader.NamespaceURI == Util.S)
						{
							RgbColor color = new RgbColor(reader);
							indexedColors.Add(color);
						}
						// The end test also accepts an empty `<indexedColors/>`, which yields no
						// entries and does not read beyond it.
						if (reader.XmlReader.LocalName == "indexedColors" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "mruColors" && reader.XmlReader.NamespaceURI == Util.S)
				{
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "color" && reader.XmlReader.NamespaceURI == Util.S)
						{
							DataBarColor color = new DataBarColor(reader);
							mruColors.Add(color);
						}
						if (reader.XmlReader.LocalName == "mruColors" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						reader.XmlReader.Read();
					}
				}

				// The outer loop ends only on the closing or self-closing `colors` element.
				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// A deep copy. Each color is cloned, so changing the copy's lists or entries leaves the
		/// original untouched.
		/// </summary>
		public Colors Clone()
		{
			Colors copy = new Colors();

			foreach (RgbColor clone in indexedColors)
			{
				copy.indexedColors.Add(clone.Clone());
			}

			foreach (DataBarColor clone in mruColors)
			{
				copy.mruColors.Add(clone.Clone());
			}

			return copy;
		}

		public override string ToString()
		{
			string innerXml = "<colors>";

			// An empty list is left out entirely. With both empty the result is just
			// `<colors></colors>`.
			if (indexedColors.Count > 0)
			{
				innerXml += "<indexedColors>";

				for (int i = 0; i < indexedColors.Count; i++)
				{
					innerXml += indexedColors[i];
				}

				innerXml += "</indexedColors>";
			}

			if (mruColors.Count > 0)
			{
				innerXml += "<mruColors>";

				for (int i = 0; i < mruColors.Count; i++)
				{
					innerXml += mruColors[i];
				}

				innerXml += "</mruColors>";
			}

			innerXml = innerXml + "</colors>";

			return innerXml;
		}

		public IList<RgbColor> IndexedColors
		{
			get
			{
				return indexedColors;
			}
		}

		public IList<DataBarColor> MruColors
		{
			get
			{
				return mruColors;
			}
		}
	}
}
