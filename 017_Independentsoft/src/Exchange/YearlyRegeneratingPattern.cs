/*
 * Holds a task pattern that regenerates every given number of years and converts it to and from
 * the t:YearlyRegeneration element: the internal constructor reads Interval from an XmlTextReader,
 * and ToString writes the element back out.
 */
using System;
using System.Xml;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// YearlyRegeneratingPattern.
	/// </summary>
	public class YearlyRegeneratingPattern : TaskRecurrencePattern
	{
		/// <summary>
		/// Defaults to zero, which ToString leaves out.
		/// </summary>
		private int interval;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public YearlyRegeneratingPattern()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="interval">Interval.</param>
		public YearlyRegeneratingPattern(int interval)
		{
			this.interval = interval;
		}
		
		internal YearlyRegeneratingPattern(XmlTextReader reader)
		{
			Parse(reader);
				
		}
		
		/// <summary>
		/// Stops with the reader on the YearlyRegeneration end tag or on an empty element of that
		/// name, so the caller resumes after it; other child elements are skipped.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{			
				if (reader.IsStartElement() && reader.LocalName == "Interval" && reader.NamespaceURI == Namespace.Types)
				{
					String stringvalue = reader.ReadString();
				
					if (stringvalue != null && stringvalue.Length > 0)
					{
						interval = int.Parse(stringvalue);
					}
				}
				
				if (reader.LocalName == "YearlyRegeneration" && reader.NamespaceURI == Namespace.Types)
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
		
		/// <summary>
		/// Show details of this yearly regenerating pattern.
		/// </summary>
		/// <returns>Detail string.</returns>
		public override string ToString()
		{
			string result = "<t:YearlyRegeneration>";

			// Only a positive interval is written; zero or less yields an empty YearlyRegeneration
			// element.
			if (interval > 0)
			{
				result += "<t:Interval>" + interval + "</t:Interval>";
			}

			result += "</t:YearlyRegeneration>";

			return result;
		}
		
		/// <summary>
		/// Gets or sets the Interval property.
		/// </summary>
		/// <value>Interval.</value>
		public int Interval
		{
			get
			{
				return interval;
			}
			set
			{
				interval = value;
			}
		}
	}
}
