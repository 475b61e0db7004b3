/*
 * Holds an optional minimum and maximum message size for a rule condition, read from EWS XML and
 * written back as a Range fragment. Int32.MinValue marks a bound as unset: both fields start at
 * it, and ToXml leaves out any bound still at that value. The reader constructor stops at the end
 * of the enclosing Value element.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	public class RulePredicateSizeRange
	{
		private int minimumSize = Int32.MinValue;
		private int maximumSize = Int32.MinValue;

		public RulePredicateSizeRange()
		{
		}

		internal RulePredicateSizeRange(XmlTextReader reader)
		{
				while (true)
				{
					if (reader.IsStartElement())
					{
						if (reader.LocalName == "MinimumSize" && reader.NamespaceURI == "EWS:")
						{
							string stringMinimumSize = reader.ReadString();

							if (stringMinimumSize != null && stringMinimumSize.Length > 0)
							{
								// Empty text keeps the unset marker, while non-numeric or
								// out-of-range text makes int.Parse throw.
								minimumSize = int.Parse(stringMinimumSize, CultureInfo.InvariantCulture);
							}
						}
						else if (reader.LocalName == "MaximumSize" && reader.NamespaceURI == "EWS:")
						{
							string stringMaximumSize = reader.ReadString();

							if (stringMaximumSize != null && stringMaximumSize.Length > 0)
							{
								maximumSize = int.Parse(stringMaximumSize, CultureInfo.InvariantCulture);
							}
						}
					}

					if (reader.LocalName == "Value" && reader.NamespaceURI == "EWS:" && reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.LocalName == "Value" && reader.NamespaceURI == "EWS:" && reader.IsEmptyElement)
					{
						break;
					}

					reader.Read();
				}
		}

		internal string ToXml()
		{
			string xml = "<Range xsi:type=\"SizeRange\">";

			// For example, MinimumSize 1024 with MaximumSize left unset yields a SizeRange Range
			// holding only a MinimumSize element with text 1024. Assigning Int32.MinValue through
			// the setter also drops that bound.
			if (minimumSize > Int32.MinValue)
			{
				xml += "<MinimumSize>" + minimumSize + "</MinimumSize>";
			}

			if (maximumSize > Int32.MinValue)
			{
				xml += "<MaximumSize>" + maximumSize + "</MaximumSize>";
			}

			xml += "</Range>";
			
			return xml;

		}


		public int MinimumSize
		{
			get
			{
				return minimumSize;
			}
			set
			{
				minimumSize = value;
			}
		}

		public int MaximumSize
		{
			get
			{
				return maximumSize;
			}
			set
			{
				maximumSize = value;
			}
		}

			
	}	
}
