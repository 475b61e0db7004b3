/*
 * Reads and writes the bibliography configuration element of an OpenDocument text document. The
 * internal constructor passes an XML reader positioned on that element to Parse. Parse takes the
 * element's attributes, then collects each sort-key element inside it as a SortKey until the
 * element ends. ToString turns the stored values back into the element's XML, with each sort key's
 * own XML nested inside. Clone makes an independent copy that includes new copies of every sort
 * key.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class BibliographyConfiguration
    {
		private string prefix;
		private string suffix;
		private bool numberedEntries;
		/// <summary>
		/// Nullable so that an absent attribute stays distinct from an explicit false; the
		/// attribute is written only when a value is set.
		/// </summary>
		private bool? sortByPosition;
		private string language;
		private string country;
		private string sortAlgorithm;

		/// <summary>
		/// Keys are added in the order they are read, and ToString writes them back in that same
		/// order.
		/// </summary>
		private IList<SortKey> sortKeys = new List<SortKey>();

		public BibliographyConfiguration()
		{

		}

        internal BibliographyConfiguration(InternalXmlReader reader)
        {
			Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string node = "bibliography-configuration";
			string ns = Namespace.Text;

			// The attributes are read before the loop moves the reader, because GetAttribute only
			// works on the current element.
			prefix = reader.XmlReader.GetAttribute("prefix", Namespace.Text);
			suffix = reader.XmlReader.GetAttribute("suffix", Namespace.Text);
			language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			country = reader.XmlReader.GetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			sortAlgorithm = reader.XmlReader.GetAttribute("sort-algorithm", Namespace.Text);

			string numberedEntriesString = reader.XmlReader.GetAttribute("numbered-entries", Namespace.Text);
			string sortByPositionString = reader.XmlReader.GetAttribute("sort-by-position", Namespace.Text);

			// An absent or empty attribute leaves the default in place: false here, or null for
			// sort-by-position.
			if (numberedEntriesString != null && numberedEntriesString.Length > 0)
			{
				numberedEntries = Util.ParseBoolean(numberedEntriesString);
			} 
			
			if (sortByPositionString != null && sortByPositionString.Length > 0)
			{
				sortByPosition = Util.ParseBoolean(sortByPositionString);
			}

			// Stops on this element's end tag, or at once when the element is empty, and leaves
			// the reader there for the caller.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sort-key" && reader.XmlReader.NamespaceURI == Namespace.Text)
				{
					SortKey key = new SortKey(reader);
					sortKeys.Add(key);
				}

				if (reader.XmlReader.LocalName == node && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public BibliographyConfiguration Clone()
        {
			BibliographyConfiguration clone = new BibliographyConfiguration();

			clone.prefix = prefix;
			clone.suffix = suffix;
			clone.numberedEntries = numberedEntries;
			clone.sortByPosition = sortByPosition;
			clone.language = language;
			clone.country = country;
			clone.sortAlgorithm = sortAlgorithm;

			foreach (SortKey key in sortKeys)
			{
				// Each key is cloned so that editing the copy's keys leaves this instance's keys
				// unchanged.
				clone.sortKeys.Add(key.Clone());
			}

			return clone;
		}

		public override string ToString()
		{
			string xml = "";

			if (prefix != null)
			{
				xml += " text:prefix=\"" + Util.EncodeEscapeCharacters(prefix) + "\"";
			}

			if (suffix != null)
			{
				xml += " text:suffix=\"" + Util.EncodeEscapeCharacters(suffix) + "\"";
			}

			// False is never written, so reading the output back still gives false by default.
			if (numberedEntries)
			{
				xml += " text:numbered-entries=\"true\"";
			}

			if (sortByPosition.HasValue)
			{
				xml += " text:sort-by-position=\"" + (sortByPosition.Value ? "true":"false") + "\"";
			}

			if (language != null)
			{
				// Language and country are read from and written with the fo namespace.
				xml += " fo:language=\"" + Util.EncodeEscapeCharacters(language) + "\"";
			}

			if (country != null)
			{
				xml += " fo:country=\"" + Util.EncodeEscapeCharacters(country) + "\"";
			}

			if (sortAlgorithm != null)
			{
				xml += " text:sort-algorithm=\"" + Util.EncodeEscapeCharacters(sortAlgorithm) + "\"";
			}

			// Example: with NumberedEntries true, SortByPosition false and nothing else set, the
			// result is <text:bibliography-configuration text:numbered-entries="true"
			// text:sort-by-position="false"></text:bibliography-configuration>.
			xml = "<text:bibliography-configuration" + xml + ">";

			for (int i = 0; i < sortKeys.Count; i++)
			{
				xml += sortKeys[i].ToString();
			}

			xml += "</text:bibliography-configuration>";

			return xml;
		}

		public string Prefix
		{
			get { return prefix; }
			set { prefix = value; }
		}

		public string Suffix
		{
			get { return suffix; }
			set { suffix = value; }
		}

		public bool NumberedEntries
		{
			get { return numberedEntries; }
			set { numberedEntries = value; }
		}

		public bool SortByPosition
		{
			// An unset value reads as false, and any assignment makes the attribute appear in the
			// ToString output.
			get { return sortByPosition.GetValueOrDefault(); }
			set { sortByPosition = value; }
		}

		public string Language
		{
			get { return language; }
			set { language = value; }
		}

		public string Country
		{
			get { return country; }
			set { country = value; }
		}

		public string SortAlgorithm
		{
			get { return sortAlgorithm; }
			set { sortAlgorithm = value; }
		}

		/// <summary>
		/// Returns the live list, so callers add or remove sort keys through it directly.
		/// </summary>
		public IList<SortKey> SortKeys
		{
			get { return sortKeys; }
		}
	}
}
