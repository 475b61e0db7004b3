/*
 * Holds one participant's free/busy data, filled in by reading the view element from an XML
 * reader. Read walks the reader node by node and captures several parts: the view type, the merged
 * free/busy string, a list of calendar events from a nested array, and working hours. Each
 * calendar event and the working hours are built by their own reader-based constructors, which
 * advance the same reader. Parsing stops when the view element closes.
 */
#region Imports

using System;
using System.Collections.Generic;
using Independentsoft.Exchange;
using System.Xml;

#endregion

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Capable of storing free/busy information for a meeting participant. 
    /// </summary>
    public class FreeBusyView
    {
        /// <summary>
        /// The list is created up front, so CalendarEvents is never null and is simply empty when
        /// no events are present.
        /// </summary>
        private List<CalendarEvent> calendarEvents = new List<CalendarEvent>();
        private FreeBusyViewType freeBusyViewType;
        private string mergedFreeBusy;
        private WorkingHours workingHours;
        
        /// <summary>Constructs object.</summary>
        public FreeBusyView()
        {
            
        }

        internal FreeBusyView(XmlTextReader reader)
        {
            Read(reader);
        }

        private void Read(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == NodeName.RESPONSE_TYPE && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    string freeBusyViewTypeValue = reader.ReadString();

                    // An empty or missing type string leaves freeBusyViewType at its default
                    // value, and no parse is attempted.
                    if (freeBusyViewTypeValue != null && freeBusyViewTypeValue.Length > 0)
                    {
                        freeBusyViewType = EnumUtil.ParseFreeBusyViewType(freeBusyViewTypeValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.MERGED_FREE_BUSY && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    mergedFreeBusy = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.CALENDAR_EVENT_ARRAY && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    // This inner loop consumes the event array. For each CalendarEvent start
                    // element it builds an event and appends it, so the events keep the same order
                    // as in the XML.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == NodeName.CALENDAR_EVENT && reader.NamespaceURI == Constants.NS_TYPES)
                        {
                            CalendarEvent calendarEvent = new CalendarEvent(reader);
                            calendarEvents.Add(calendarEvent);
                        }

                        if (reader.LocalName == NodeName.CALENDAR_EVENT_ARRAY && reader.NamespaceURI == Constants.NS_TYPES && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                        else if (reader.LocalName == NodeName.CALENDAR_EVENT_ARRAY && reader.NamespaceURI == Constants.NS_TYPES && reader.IsEmptyElement)
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.WORKING_HOURS && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    workingHours = new WorkingHours(reader);
                }

                // The end test uses Constants.NS, while the child elements above are matched in
                // Constants.NS_TYPES. The view element and its children are therefore expected in
                // different namespaces.
                if (reader.LocalName == NodeName.FREE_BUSY_VIEW && reader.NamespaceURI == Constants.NS && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == NodeName.FREE_BUSY_VIEW && reader.NamespaceURI == Constants.NS && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>Indicates the type of free/busy information in the view.</summary>	
        public FreeBusyViewType Type
        {
            get{ return freeBusyViewType; }
        }

        /// <summary>Contains the string that represents the merged free/busy information for all users specified in a free busy request.</summary>	
        public string MergedFreeBusy
        {
            get{ return mergedFreeBusy; }
        }

        /// <summary>Contains a list of calendar items.</summary>	
        public IList<CalendarEvent> CalendarEvents
        {
            // The internal list itself is returned, so any items a caller adds or removes change
            // this view's contents.
            get{ return calendarEvents; }
        }

        /// <summary>Gets working hours information.</summary>	
        public WorkingHours WorkingHours
        {
            get{ return workingHours; }
        }
    }
}
