/*
 * Maps a calendar Id to its relative resource path, falling back to the calendars collection path
 * when Id is null.
 */
namespace Independentsoft.Graph.Calendars
{
    public class CalendarId : ResourceId
    {
        public CalendarId()
        {
        }

        public CalendarId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                if (Id == null)
                {
                    return "/calendars";
                }
                else
                {
                    // Example: Id abc yields /calendars/abc.
                    return "/calendars/" + Id;
                }
            }
        }
    }
}
