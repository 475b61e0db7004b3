/*
 * Holds one point in time as a time-change pattern. It is read from a types-namespace Date element
 * and written back as a t:Date XML fragment.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class AbsoluteDate : TimeChangePattern
	{
		private DateTime date;

        public AbsoluteDate()
        {
        }

        public AbsoluteDate(DateTime date)
        {
            this.date = date;
        }

 		internal AbsoluteDate(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				// For plain text content, ReadString leaves the reader on the Date end tag. The
				// end check below then matches in the same pass, so the loop stops without another
				// Read.
				if (reader.IsStartElement() && reader.LocalName == "Date" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.ReadString();

                    date = Util.ParseDateTime(str);
				}

				if (reader.LocalName == "Date" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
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
			string str = "";

			// An unset date equals DateTime.MinValue and yields an empty string, so no Date
			// element is written.
			if (date.CompareTo(DateTime.MinValue) > 0)
			{
                str = str + "<t:Date>" + date.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture) + "</t:Date>";
			}

			return str;
		}

		public DateTime Date
		{
			get{return date;}
			set{date = value;}
		}
	}
}
