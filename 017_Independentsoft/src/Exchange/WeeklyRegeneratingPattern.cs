/*
 * Holds a task pattern that regenerates every given number of weeks and converts it to and from
 * the t:WeeklyRegeneration element: the internal constructor reads Interval from an XmlTextReader,
 * and ToString writes the element back out.
 */
using System;
using System.Xml;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// WeeklyRegeneratingPattern.
	/// </summary>
	public class WeeklyRegeneratingPattern : TaskRecurrencePattern
	{
		private int interval;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public WeeklyRegeneratingPattern()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="interval">Interval.</param>
		public WeeklyRegeneratingPattern(int interval)
		{
			this.interval = interval;
		}
		
		internal WeeklyRegeneratingPattern(XmlTextReader reader)
		{
			Parse(reader);
				
		}
		
		/// <summary>
		/// Reads until the reader sits on the WeeklyRegeneration end tag or on an empty element of
		/// that name; an empty Interval keeps the current value, and non-numeric text makes
		/// int.Parse throw.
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
				
				if (reader.LocalName == "WeeklyRegeneration" && reader.NamespaceURI == Namespace.Types)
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
		/// Show details of this weekly regenerating pattern.
		/// </summary>
		/// <returns>Detail string.</returns>
		public override string ToString()
		{
			string result = "<t:WeeklyRegeneration>";

			// Zero or a negative value is left out, which gives just the opening and closing
			// WeeklyRegeneration tags.
			if (interval > 0)
			{
				result += "<t:Interval>" + interval + "</t:Interval>";
			}

			result += "</t:WeeklyRegeneration>";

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
