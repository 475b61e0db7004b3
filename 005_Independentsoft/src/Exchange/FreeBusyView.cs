/*
 * Holds one mailbox's free/busy data parsed from a reader: view type, merged free/busy string,
 * calendar events and working hours. Parse moves forward node by node and matches elements in the
 * types namespace. A nested loop collects each CalendarEvent until the array ends. CalendarEvent
 * and WorkingHours parse their own subtrees. The outer loop stops at the FreeBusyView end tag in
 * the messages namespace, where FreeBusyResponse expects the reader. The public constructor gives
 * an empty view.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class FreeBusyView
	{
		private FreeBusyViewType type;
		private string mergedFreeBusy;
		/// <summary>
		/// Created up front so CalendarEvents is not null when no CalendarEventArray appears.
		/// </summary>
		private IList<CalendarEvent> calendarEvents = new List<CalendarEvent>();
		private WorkingHours workingHours;

		public FreeBusyView()
		{
		}

		internal FreeBusyView(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				// The FreeBusyViewType text is mapped to the view type; an empty value leaves the default
				// type.
				if (reader.IsStartElement() && reader.LocalName == "FreeBusyViewType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string hasErrorString = reader.ReadString();

					if(hasErrorString != null && hasErrorString.Length > 0)
					{
						type = EnumHelper.ParseFreeBusyViewType(hasErrorString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MergedFreeBusy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mergedFreeBusy = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "CalendarEventArray" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Collects events until the array closes. A self-closed CalendarEventArray
					// breaks on the first pass and adds nothing.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "CalendarEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							CalendarEvent calendarEvent = new CalendarEvent(reader);
							calendarEvents.Add(calendarEvent);
						}

						// Tested after an event is parsed, so the node CalendarEvent leaves the
						// reader on is checked before advancing.
						if (reader.LocalName == "CalendarEventArray" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "WorkingHours" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					workingHours = new WorkingHours(reader);
				}

				// The end check uses the messages namespace, while the children above are matched
				// in the types namespace.
				if (reader.LocalName == "FreeBusyView" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets operation result.
		/// </summary>
		public FreeBusyViewType Type
		{
			get { return type; }
		}

		public string MergedFreeBusy
		{
			get { return mergedFreeBusy; }
		}

		/// <summary>
		/// Gets operation result.
		/// </summary>
		public IList<CalendarEvent> CalendarEvents
		{
			// Returns the stored list itself, so changes made by callers are seen by this view.
			get { return calendarEvents; }
		}

		public WorkingHours WorkingHours
		{
			get { return workingHours; }
		}
	}
}
