namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represent a MultiLevelStringReference.
	/// </summary>
	public class MultiLevelStringReference
	{
		private string formula;
		private MultiLevelStringCache cache;

		/// <summary>
		/// Initializes a new instance of the MultiLevelStringReference class.
		/// </summary>
		public MultiLevelStringReference()
		{
		}

		internal MultiLevelStringReference(XmlStreamReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlStreamReader reader)
		{
			// The loop runs until the closing c:multiLvlStrRef tag, or stops at once if the
			// element is empty, so the reader is left on that tag for the caller.
			while (true)
			{
				if (reader.Name == "c:multiLvlStrCache" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					// The cache parser consumes its own subtree, so its child elements are not
					// seen by this loop.
					cache = new MultiLevelStringCache(reader);
				}
				else if (reader.Name == "c:f" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					formula = reader.ReadElementContentAsString();
					continue;
				}

				// This check also runs right after a child element was read, so it catches the end
				// tag if the read landed on it.
				if (reader.Name == "c:multiLvlStrRef" && reader.NamespaceURI == Namespace.C && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Creates a new MultiLevelStringReference object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new MultiLevelStringReference object that is a copy of the this instance.</returns>
		public MultiLevelStringReference Clone()
		{
			MultiLevelStringReference clone = new MultiLevelStringReference();

			// Strings are immutable, so sharing the formula reference is enough; the cache is
			// cloned deeply.
			clone.formula = formula;

			if (cache != null)
			{
				clone.cache = cache.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			// The formula is written before the cache, whatever order they had in the source
			// markup.
			string xml = "<c:multiLvlStrRef>";

			if (formula != null)
			{
				xml += "<c:f>" + XmlHelper.Encode(formula) + "</c:f>";
			}

			if (cache != null)
			{
				xml += cache.ToString();
			}

			xml += "</c:multiLvlStrRef>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the formula.
		/// </summary>
		public string Formula
		{
			get { return formula; }
			set { formula = value; }
		}

		/// <summary>
		/// Gets or sets the cache.
		/// </summary>
		public MultiLevelStringCache Cache
		{
			get { return cache; }
			set { cache = value; }
		}
	}
}
