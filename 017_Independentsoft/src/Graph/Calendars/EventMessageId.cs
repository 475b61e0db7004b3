/*
 * Identifies an event message by id and gives a Path that appends Id to "/event/messages/".
 */
using System;

namespace Independentsoft.Graph.Calendars
{
    public class EventMessageId : OutlookResourceId
    {
        public EventMessageId(String id)
        {
            this.Id = id;
        }

        public override String Path
        {
            get
            {
                return "/event/messages/" + Id;
            }
        }
    }
}
