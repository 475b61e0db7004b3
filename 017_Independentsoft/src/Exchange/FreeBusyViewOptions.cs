#region Imports

using System;

#endregion

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies a set of options that are used when requesting free/busy information for one or more users.
    /// </summary>
    public class FreeBusyViewOptions
    {
        private TimeDuration timeWindow;
        /// <summary>
        /// -1 means not set; 0 is a valid value and is sent.
        /// </summary>
        private int mergedFreeBusyInterval = -1;
        /// <summary>
        /// Defaults to FreeBusyViewType.None, so RequestedView is omitted unless set.
        /// </summary>
        private FreeBusyViewType requestedView;

        /// <summary>Constructs object.</summary>
        public FreeBusyViewOptions()
		{
		}

        /// <summary>Constructs object.</summary>
        /// <param name="timeWindow">Defines the time span in which free/busy window events are returned.</param>
        public FreeBusyViewOptions(TimeDuration timeWindow)
        {
            this.timeWindow = timeWindow;
        }

        /// <summary>Constructs object.</summary>
        /// <param name="timeWindow">Defines the time span in which free/busy window events are returned.</param>
        /// <param name="mergedFreeBusyInterval">Defines the number of minutes for each entry in the MergedFreeBusy string</param>
        public FreeBusyViewOptions(TimeDuration timeWindow, int mergedFreeBusyInterval)
        {
            this.timeWindow = timeWindow;
            this.mergedFreeBusyInterval = mergedFreeBusyInterval;
        }

        /// <summary>Constructs object.</summary>
        /// <param name="timeWindow">Defines the time span in which free/busy window events are returned.</param>
        /// <param name="requestedView">Specifies the type of free/busy information to include in the request results.</param>
        public FreeBusyViewOptions(TimeDuration timeWindow, FreeBusyViewType requestedView)
        {
            this.timeWindow = timeWindow;
            this.requestedView = requestedView;
        }

        /// <summary>Constructs object.</summary>
        /// <param name="timeWindow">Defines the time span in which free/busy window events are returned.</param>
        /// <param name="mergedFreeBusyInterval">Defines the number of minutes for each entry in the MergedFreeBusy string</param>
        /// <param name="requestedView">Specifies the type of free/busy information to include in the request results.</param>
        public FreeBusyViewOptions(TimeDuration timeWindow, int mergedFreeBusyInterval, FreeBusyViewType requestedView)
        {    
            this.timeWindow = timeWindow;
            this.mergedFreeBusyInterval = mergedFreeBusyInterval;
            this.requestedView = requestedView;
        }

        /// <summary>Constructs object.</summary>                
        /// <param name="startTime">Specifies start time of the time window that free/busy information is returned for.</param>
        /// <param name="endTime">Specifies end time of the time window that free/busy information is returned for.</param>
        public FreeBusyViewOptions(DateTime startTime, DateTime endTime)
        {
            // Start and end are passed unchecked; an end before the start goes to the server as
            // is.
            this.timeWindow = new TimeDuration(startTime, endTime);
        }

        /// <summary>Constructs object.</summary>        
        /// <param name="startTime">Specifies start time of the time window that free/busy information is returned for.</param>
        /// <param name="endTime">Specifies end time of the time window that free/busy information is returned for.</param>        
        /// <param name="mergedFreeBusyInterval">Defines the number of minutes for each entry in the MergedFreeBusy string</param>
        public FreeBusyViewOptions(DateTime startTime, DateTime endTime, int mergedFreeBusyInterval)
        {
            this.timeWindow = new TimeDuration(startTime, endTime);
            this.mergedFreeBusyInterval = mergedFreeBusyInterval;
        }

        /// <summary>Constructs object.</summary>                
        /// <param name="startTime">Specifies start time of the time window that free/busy information is returned for.</param>
        /// <param name="endTime">Specifies end time of the time window that free/busy information is returned for.</param>        
        /// <param name="requestedView">Specifies the type of free/busy information to include in the request results.</param>
        public FreeBusyViewOptions(DateTime startTime, DateTime endTime, FreeBusyViewType requestedView)
        {
            this.timeWindow = new TimeDuration(startTime, endTime);
            this.requestedView = requestedView;
        }

        /// <summary>Constructs object.</summary>                
        /// <param name="startTime">Specifies start time of the time window that free/busy information is returned for.</param>
        /// <param name="endTime">Specifies end time of the time window that free/busy information is returned for.</param>        
        /// <param name="mergedFreeBusyInterval">Defines the number of minutes for each entry in the MergedFreeBusy string</param>
        /// <param name="requestedView">Specifies the type of free/busy information to include in the request results.</param>
        public FreeBusyViewOptions(DateTime startTime, DateTime endTime, int mergedFreeBusyInterval, FreeBusyViewType requestedView)
        {
            this.timeWindow = new TimeDuration(startTime, endTime);
            this.mergedFreeBusyInterval = mergedFreeBusyInterval;
            this.requestedView = requestedView;
        }

        /// <summary>
        /// Child elements are written in a fixed order of TimeWindow,
        /// MergedFreeBusyIntervalInMinutes, then RequestedView; keep this order when adding
        /// elements.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:FreeBusyViewOptions>";

            // A null time window omits TimeWindow from the request.
            if (timeWindow != null)
            {
		        xml += timeWindow.ToXml(NodeName.TIME_WINDOW, false);
            }

            // For example, 30 yields
            // <t:MergedFreeBusyIntervalInMinutes>30</t:MergedFreeBusyIntervalInMinutes>; -1 or
            // less leaves it out.
            if (mergedFreeBusyInterval > -1)
            {
                xml += "<t:MergedFreeBusyIntervalInMinutes>" + mergedFreeBusyInterval + "</t:MergedFreeBusyIntervalInMinutes>";
            }

		    // None is the not-set marker and is never written as a value.
		    if(requestedView != FreeBusyViewType.None)
		    {
			    xml += "<t:RequestedView>" + global::EnumStrings.GetFreeBusyViewType(requestedView) + "</t:RequestedView>";
		    }
                    
            xml += "</t:FreeBusyViewOptions>";

            return xml; 
        }
        /// <summary>Gets or sets time span in which free/busy window events are returned.</summary>	
        public TimeDuration TimeWindow
        {
            get{ return timeWindow; }
            set{ timeWindow = value; }
        }

        /// <summary>Gets or sets number of minutes for each entry in the MergedFreeBusy string.</summary>	
        public int MergedFreeBusyInterval
        {
            get{ return mergedFreeBusyInterval; }
            set{ mergedFreeBusyInterval = value; }
        }

        /// <summary>Gets or sets mode of free/busy information that is returned in the request.</summary>	
        public FreeBusyViewType RequestedView
        {
            get{ return requestedView; }
            set{ requestedView = value; }
        }
    }
}
