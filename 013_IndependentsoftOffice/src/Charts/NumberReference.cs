namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represent a NumberReference.
	/// </summary>
	public class NumberReference
	{
		private string formula;
		private NumberCache cache;

		/// <summary>
		/// Initializes a new instance of the NumberReference class.
		/// </summary>
		public NumberReference()
		{
		}

		internal NumberReference(XmlStreamReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The loop stops on the closing c:numRef tag, or at once if that element is empty.
		/// </summary>
		private void Parse(XmlStreamReader reader)
		{
			while (true)
			{
				if (reader.Name == "c:f" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					formula = reader.ReadElementContentAsString();
				}
				else if (reader.Name == "c:numCache" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					// The cache parser consumes its own subtree, so nested c:pt elements are not
					// read here.
					cache = new NumberCache(reader);
				}

				if (reader.Name == "c:numRef" && reader.NamespaceURI == Namespace.C && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Creates a new NumberReference object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new NumberReference object that is a copy of the this instance.</returns>
		public NumberReference Clone()
		{
			NumberReference clone = new NumberReference();

			clone.formula = formula;

			// A null cache stays null in the copy, and a set cache is cloned deeply, so the copy
			// shares no points.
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
			string xml = "<c:numRef>";

			if (formula != null)
			{
				xml += "<c:f>" + XmlHelper.Encode(formula) + "</c:f>";
			}

			if (cache != null)
			{
				xml += cache.ToString();
			}

			xml += "</c:numRef>";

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
		/// Gets or sets the cache for the numeric ranges.
		/// </summary>
		public NumberCache NumberCache
		{
			get { return cache; }
			set { cache = value; }
		}
	}
}
