/*
 * Reads and writes one Exchange time-zone transition that recurs on a set weekday of a month, made
 * of an optional time offset, month, weekday and occurrence. The internal constructor fills the
 * fields from an XmlTextReader placed in the element. ToString writes them back as a
 * types-prefixed XML fragment, leaving out each field still at its unset marker.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Independentsoft.Exchange
{
	public class RecurringDayTransition : Transition 
	{
		private Duration timeOffset;
		private Month month=Independentsoft.Exchange.Month.None;
		private DayOfWeek dayOfWeek=Independentsoft.Exchange.DayOfWeek.None;
		/// <summary>
		/// -2 marks the occurrence as unset, and ToString writes Occurrence only when it is greater
		/// than -2, so a value of -1 is still written.
		/// </summary>
		private int occurrence=-2;

		public RecurringDayTransition()
		{

		}

		internal RecurringDayTransition(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Moves forward one node at a time and checks each known child. It stops at the
			// RecurringDayTransition end tag, or at once when the element is empty, as with
			// <RecurringDayTransition/>.
			while(true)
			{
				if(reader.IsStartElement("To", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string to=reader.GetAttribute("Kind");
					
					if(to!=null && to.Length > 0)
					{
						this.target=global::EnumStrings.GetTransitionTarget(to);
					}

					this.targetDescription=reader.ReadString();
				}
				else if(reader.IsStartElement("TimeOffset", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value=reader.ReadString();

					if(value!=null && value.Length > 0)
					{
						// Missing or empty text leaves timeOffset null, so ToString then omits
						// TimeOffset.
						timeOffset=Duration.Parse(value);
					}
				}
				else if(reader.IsStartElement("Month", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value=reader.ReadString();
					
					if(value!=null && value.Length > 0)
					{
						month=EnumUtil.ToMonth(value);
					}
				}
				else if(reader.IsStartElement("DayOfWeek", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value=reader.ReadString();
					
					if(value!=null && value.Length > 0)
					{
						dayOfWeek=EnumUtil.ToDayOfWeek(value);
					}
				}
				else if(reader.IsStartElement("Occurrence", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value=reader.ReadString();
					
					if(value!=null && value.Length > 0)
					{
						// The invariant culture keeps the parse the same under any locale. Text
						// that is not a number throws a FormatException.
						occurrence=int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
					}
				}

				if(reader.LocalName=="RecurringDayTransition" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();				
			}		
		}

		public override string ToString()
		{
			string xml="<types:RecurringDayTransition>";
			// The To element is written every time, even when the target and the description were
			// never set.
			xml+="<types:To Kind=\""+global::EnumStrings.GetTransitionTarget(target)+"\">";

			if(targetDescription!=null)
			{
				// The description is escaped so that markup characters in it cannot break the
				// fragment.
				xml+=Util.EscapeXml(targetDescription);
			}

			xml+="</types:To>";			

			if(timeOffset!=null)
			{
				xml+="<types:TimeOffset>"+timeOffset.ToString()+"</types:TimeOffset>";
			}

			if(month!=Month.None)
			{
				xml+="<types:Month>"+EnumUtil.ToString(month)+"</types:Month>";
			}

			if(dayOfWeek!=DayOfWeek.None)
			{
				xml+="<types:DayOfWeek>"+EnumUtil.ToString(dayOfWeek)+"</types:DayOfWeek>";
			}

			if(occurrence > -2)
			{
				xml+="<types:Occurrence>"+occurrence.ToString()+"</types:Occurrence>";
			}

			xml+="</types:RecurringDayTransition>";

			return xml;
		}	

		/// <summary>Duration</summary>

		public Duration TimeOffset
		{ 
			get{return timeOffset;}
			set{timeOffset=value;}
		}

		/// <summary>Month</summary>

		public Month Month
		{ 
			get{return month;}
			set{month=value;}
		}

		/// <summary>DayOfWeek</summary>

		public DayOfWeek DayOfWeek
		{ 
			get{return dayOfWeek;}
			set{dayOfWeek=value;}
		}

		/// <summary>int</summary>

		public int Occurrence
		{ 
			get{return occurrence;}
			set{occurrence=value;}
		}
	}
}
