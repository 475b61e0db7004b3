/*
 * Wraps an event Id and builds its resource path as "/events/" plus Id.
 */
namespace Independentsoft.Graph.Calendars
{
    public class EventId : OutlookResourceId
    {
        public EventId(string id)
        {
            this.Id = id;
        }

        public override string Path
        {
            get { return "/events/" + Id; }
        }
    }
}
