/*
 * Maps a calendar group Id to its relative resource path, giving the collection path when no Id is
 * set.
 */
namespace Independentsoft.Graph.Calendars
{
    public class CalendarGroupId : ResourceId
    {
        public CalendarGroupId()
        {
        }

        public CalendarGroupId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                if (Id == null)
                {
                    return "/calendarGroups";
                }
                else
                {
                    // Example: Id abc yields /calendarGroups/abc.
                    return "/calendarGroups/" + Id;
                }
            }
        }
    }
}
