using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
    /// Specifies string reference.
	/// </summary>
	public class StringReference
	{
        private string formula;
		private StringCache stringCache;

        /// <summary>
        /// Creates new StringReference.
        /// </summary>
		public StringReference()
		{
		}

		internal StringReference(XmlPrefixReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPrefixReader reader)
		{
            string endElement = ChartTag.StringReference;

			// Stops on the closing strRef tag, or on the tag itself when it is self-closing.
			while (!(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.Chart && (reader.XmlReader.IsEmptyElement || (!reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == XmlNodeType.EndElement))))
			{
				if (reader.XmlReader.LocalName == ChartTag.Formula && reader.XmlReader.NamespaceURI == Namespace.Chart)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// The formula is kept as raw text; nothing here parses or checks it.
						formula = reader.ReadElementContentAsString();
					}
				}
                else if (reader.XmlReader.LocalName == ChartTag.StringCache && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The cache parser stops on its own end tag, and the Read below moves past
                        // it.
                        stringCache = new StringCache(reader);
                    }
                }

				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Creates a new string reference by copying an existing one.
        /// </summary>
        /// <returns>Returns a copy of the current string reference.</returns>
		public StringReference Clone()
		{
            StringReference clone = new StringReference();
            // A string can be shared between the copies because it cannot be changed; the cache
            // gets a deep copy.
            clone.formula = formula;

            if (stringCache != null)
            {
                clone.stringCache = stringCache.Clone();
            }           

            return clone;
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
		public override string ToString()
		{
            // Writes both strRef tags, as the string cache writes both of its own.
            string chartDocumentValue = "<c:strRef>";

            if (formula != null)
            {
                // The formula is encoded because it may contain characters such as ampersands or
                // angle brackets.
                chartDocumentValue += "<c:f>" + Text.EncodePcData(formula) + "</c:f>";
            }

            if (stringCache != null)
            {
                chartDocumentValue += stringCache.ToString();
            }

            chartDocumentValue += "</c:strRef>";

            return chartDocumentValue;
		}

		/// <summary>
        /// Gets or sets the formula.
		/// </summary>
		public string Formula
		{
			set
			{
				formula = value;
			}
			get
			{
				return formula;
			}
		}

        /// <summary>
        /// Gets or sets a string cache instance.
        /// </summary>
		public StringCache StringCache
		{
			set
			{
				stringCache = value;
			}
			get
			{
				return stringCache;
			}
		}
	}
}
