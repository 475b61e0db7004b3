/*
 * Models the ODF text:bibliography-configuration element and moves it between XML and objects. The
 * internal constructor reads the element's attributes and its text:sort-key children from an
 * XmlReader. Each sort-key child becomes a SortKey in the sortKeys list. ToString writes the
 * settings back out as markup, and Clone makes a copy with its own list of copied keys.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class BibliographyConfiguration
	{
		private string prefix;
		private string suffix;
		private bool numberedEntries;
		private bool sortByPosition;
		private string language;
		private string country;
		private string sortAlgorithm;
		private IList<SortKey> sortKeys = new List<SortKey>();

		public BibliographyConfiguration()
		{

		}

		/// <summary>
		/// The reader must sit on the start of the bibliography-configuration element, because
		/// Parse reads its attributes before it moves the reader.
		/// </summary>
		internal BibliographyConfiguration(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string localName = "bibliography-configuration";
			string namespaceUri = Namespace.TEXT_URI;

			prefix = reader.GetAttribute("prefix", Namespace.TEXT_URI);
			suffix = reader.GetAttribute("suffix", Namespace.TEXT_URI);
			language = reader.GetAttribute("language", Namespace.TEXT_URI);
			country = reader.GetAttribute("country", Namespace.TEXT_URI);
			sortAlgorithm = reader.GetAttribute("sort-algorithm", Namespace.TEXT_URI);
			string attributeNumberedEntries = reader.GetAttribute("numbered-entries", Namespace.TEXT_URI);
			string attributeSortByPosition = reader.GetAttribute("sort-by-position", Namespace.TEXT_URI);

			// A missing or empty attribute leaves the field false. Convert.ToBoolean accepts only
			// "true" or "false" in any letter case and throws FormatException on any other text,
			// such as "1".
			if (attributeNumberedEntries != null && attributeNumberedEntries.Length > 0)
			{
				numberedEntries = Convert.ToBoolean(attributeNumberedEntries);
			}

			if (attributeSortByPosition != null && attributeSortByPosition.Length > 0)
			{
				sortByPosition = Convert.ToBoolean(attributeSortByPosition);
			}

			// Steps through the element's content one node at a time. It stops on the element's
			// own end tag, or on the element itself when it is self-closing, so the caller's
			// reader is left on that node.
			while (true)
			{
				if (reader.IsStartElement())
				{
					// Only text-namespace sort-key elements are kept, in document order. Any other
					// child element is read past and dropped.
					if (reader.LocalName == "sort-key" && reader.NamespaceURI == Namespace.TEXT_URI)
					{
						SortKey sortKey = new SortKey(reader);
						sortKeys.Add(sortKey);
					}
				}

				// Checking IsEmptyElement matters for input like
				// <text:bibliography-configuration/>, which has no end tag; without it the loop
				// would read on into the following siblings.
				if (reader.LocalName == localName && reader.NamespaceURI == namespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// The copy gets its own sortKeys list holding copies of the SortKey objects, so changing
		/// the keys on one does not show in the other.
		/// </summary>
		public BibliographyConfiguration Clone()
		{
			BibliographyConfiguration copy = new BibliographyConfiguration();
			
			copy.prefix = prefix;	
			copy.suffix = suffix;	
			copy.numberedEntries = numberedEntries;
			copy.sortByPosition = sortByPosition;
			copy.language = language;
			copy.country = country;
			copy.sortAlgorithm = sortAlgorithm;
			foreach (SortKey key in sortKeys)
			{
				copy.sortKeys.Add(key.Clone());
			}

			return copy;
		}

		/// <summary>
		/// An attribute with a null value is left out, but an empty string is still written, for
		/// example text:prefix="". The two flags are written only when true, so false is never
		/// written out.
		/// </summary>
		public override string ToString()
		{
			string str = "";
			if (prefix != null)
			{
				str = str + " text:prefix=\"" + Util.ReplaceXmlChars(prefix) + "\"";
			}
			if (suffix != null)
			{
				str = str + " text:suffix=\"" + Util.ReplaceXmlChars(suffix) + "\"";
			}
			if (numberedEntries)
			{
				str = str + " text:numbered-entries=\"true\"";
			}
			if (sortByPosition)
			{
				str = str + " text:sort-by-position=\"true\"";
			}
			if (language != null)
			{
				str = str + " text:language=\"" + Util.ReplaceXmlChars(language) + "\"";
			}
			if (country != null)
			{
				str = str + " text:country=\"" + Util.ReplaceXmlChars(country) + "\"";
			}
			if (sortAlgorithm != null)
			{
				str = str + " text:sort-algorithm=\"" + Util.ReplaceXmlChars(sortAlgorithm) + "\"";
			}

			// The open and close tags are both written even when there are no sort keys.
			string value = "<text:bibliography-configuration" + str + ">";

			for (int i = 0; i < sortKeys.Count; i++)
			{
				value += sortKeys[i].ToString();
			}

			value += "</text:bibliography-configuration>";
			return value;
		}

		public string Prefix
		{
			get
			{
				return this.prefix;
			}
			set
			{
				this.prefix = value;
			}
		}

		public string Suffix
		{
			get
			{
				return this.suffix;
			}
			set
			{
				this.suffix = value;
			}
		}

		public bool NumberedEntries
		{
			get
			{
				return this.numberedEntries;
			}
			set
			{
				this.numberedEntries = value;
			}
		}

		public bool SortByPosition
		{
			get
			{
				return this.sortByPosition;
			}
			set
			{
				this.sortByPosition = value;
			}
		}

		public string Language
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = value;
			}
		}

		public string Country
		{
			get
			{
				return this.country;
			}
			set
			{
				this.country = value;
			}
		}

		public string SortAlgorithm
		{
			get
			{
				return this.sortAlgorithm;
			}
			set
			{
				this.sortAlgorithm = value;
			}
		}

		/// <summary>
		/// There is no setter, so callers change the keys through the returned list. ToString and
		/// Clone read that same list.
		/// </summary>
		public IList<SortKey> SortKeys
		{
			get
			{
				return this.sortKeys;
			}
		}
	}
}
