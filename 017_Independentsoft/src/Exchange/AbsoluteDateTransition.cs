/*
 * Reads and writes a transition XML element whose target switches at a fixed point in time,
 * carrying the inherited target and description plus a date. The reader constructor walks nodes
 * until the element closes, filling the inherited fields and the date along the way. ToString
 * builds the matching t-prefixed XML and writes the date in UTC only when it has been set.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class AbsoluteDateTransition : Transition
	{
		private DateTime date;

        public AbsoluteDateTransition()
        {
        }

 		internal AbsoluteDateTransition(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				// The Kind attribute is read first because ReadString then moves the reader past
				// the To element's content.
				if (reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.GetAttribute("Kind");

					if(str != null && str.Length > 0)
					{
						// An absent or empty Kind leaves the target at its current value.
						this.target = global::EnumStrings.GetTransitionTarget(str);
					}

					this.targetDescription = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str1 = reader.ReadString();

 					date = Util.ParseDateTime(str1);
				}

				// The loop ends on the closing tag or on a self-closing element; any other node
				// advances the reader by one.
				if (reader.LocalName == "AbsoluteDateTransition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		public override string ToString()
		{
			string str = "<t:AbsoluteDateTransition>";

			str = str + "<t:To Kind=\"" + global::EnumStrings.GetTransitionTarget(target) + "\">";

			if (targetDescription != null)
			{
				str = str + Util.EscapeXml(targetDescription);
			}
			
			str = str + "</t:To>";

			// A date left at DateTime.MinValue, the default, omits the DateTime element entirely.
			if (date.CompareTo(DateTime.MinValue) > 0)
			{
                // The time is converted to UTC and formatted with the invariant culture, so the
                // output does not depend on the machine's locale.
                str = str + "<t:DateTime>" + date.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture) + "</t:DateTime>";
			}

			str = str + "</t:AbsoluteDateTransition>";

			return str;
		}

		public DateTime Date
		{
			get{return date;}
			set{date = value;}
		}
	}
}
