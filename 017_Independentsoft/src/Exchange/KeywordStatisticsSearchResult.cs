/*
 * Reads one keyword-statistics result from an XmlTextReader positioned inside its element. It
 * captures a keyword string, an item hit count and a size, and exposes them through read-only
 * properties. The public constructor leaves all three at their defaults.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class KeywordStatisticsSearchResult
	{
		private string keyword;
		private int itemHits;
		private long size;

		public KeywordStatisticsSearchResult()
		{
		}

		internal KeywordStatisticsSearchResult(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Advances node by node until it reaches the closing tag of the enclosing element in
			// the T namespace, or that element itself when it is empty, and leaves the reader on
			// that node.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == ch.hgy(38321) && reader.NamespaceURI == Namespace.T)
				{
					keyword = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == ch.hgy(38329) && reader.NamespaceURI == Namespace.T)
				{
					string val = reader.ReadString();

					if (val != null && val.Length > 0)
					{
						itemHits = int.Parse(val);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == ch.hgy(27712) && reader.NamespaceURI == Namespace.T)
				{
					string val = reader.ReadString();

					if (val != null && val.Length > 0)
					{
						size = long.Parse(val);
					}
				}

				if (reader.LocalName == ch.hgy(38306) && reader.NamespaceURI == Namespace.T)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public string Keyword
		{
			get
			{
				return keyword;
			}
		}

		public int ItemHits
		{
			get
			{
				return itemHits;
			}
		}

		public long Size
		{
			get
			{
				return size;
			}
		}
	}
}
