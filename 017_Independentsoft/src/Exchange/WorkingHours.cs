/*
 * Reads a mailbox's working hours from the WorkingHours XML element into a time zone and a flat
 * list of working periods. Parse scans until the WorkingHours end tag or an empty WorkingHours
 * element. It hands the Occurrence element to SerializableTimeZone. It hands each Day element
 * found inside a WorkingPeriod container to WorkingPeriod, which reads up to that Day's end tag
 * before control returns here.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the mailbox working hours.
	/// </summary>
	public class WorkingHours
	{
		private SerializableTimeZone timeZone;
		/// <summary>
		/// Day entries from every WorkingPeriod container are appended to this one list in document
		/// order, so the container boundaries are not kept.
		/// </summary>
		private IList<WorkingPeriod> workingPeriods = new List<WorkingPeriod>();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WorkingHours()
		{
		}

		internal WorkingHours(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Occurrence" && reader.NamespaceURI == Namespace.Types)
				{
					timeZone = new SerializableTimeZone(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "WorkingPeriod" && reader.NamespaceURI == Namespace.Types)
				{
					// The inner loop stays inside the WorkingPeriod container until its end tag or
					// an empty container, and the outer loop then steps past it with its own Read.
					while(true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Day" && reader.NamespaceURI == Namespace.Types)
						{
							WorkingPeriod workingPeriod = new WorkingPeriod(reader);
							workingPeriods.Add(workingPeriod);
						}
					
						if (reader.LocalName == "WorkingPeriod" && reader.NamespaceURI == Namespace.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							if (reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}
			
				if (reader.LocalName == "WorkingHours" && reader.NamespaceURI == Namespace.Types)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the timezone property.
		/// </summary>
		/// <value>Time zone.</value>
		public SerializableTimeZone TimeZone
		{
			get
			{
				return timeZone;
			}
		}

		/// <summary>
		/// Gets the working periods property.
		/// </summary>
		/// <value>Working period list.</value>
		public IList<WorkingPeriod> WorkingPeriods
		{
			get
			{
				return workingPeriods;
			}
		}
	}
}
