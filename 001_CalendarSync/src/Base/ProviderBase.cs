using System;
using System.Collections.Generic;

namespace CalendarSync.Base
{
    /// <summary>
    /// A calendar a resource is synced with. Run() reads the external items, lets the Worker decide what
    /// to do and applies WorkBook's changes through AddEvent, UpdateEvent and DeleteEvent.
    /// </summary>
    public abstract class ProviderBase
    {
        public List<string> IgnoreCats { get; set; }
        public string ConnectionString { get; set; }
        public Ress Ress { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int AgentId { get; set; }
        /// <summary>Hours added to WorkBook's times to get the calendar's.</summary>
        public decimal Offset { get; set; }

        /// <summary>Exchange: the resource's own login.</summary>
        public string Username { get { return Ress.CalendarImportUser; } }
        public string Password { get { return Ress.CalendarImportPassword; } }
        /// <summary>Exchange: read the mailbox of the resource's domain login through the admin account.</summary>
        public bool UseAdminUser { get; set; }

        private AdminUser adminUser;
        /// <summary>Exchange: the admin account; its server URL is system variable 878.</summary>
        public AdminUser AdminUser
        {
            get
            {
                if (adminUser == null)
                    using (var dc = new WorkBookDataContext(ConnectionString))
                        adminUser = new AdminUser { URL = dc.GetSysVal("878") };
                return adminUser;
            }
        }

        public abstract void Run();

        /// <summary>Creates the item in the external calendar and returns its event id.</summary>
        protected abstract string AddEvent(CalendarEvent calendarEvent);
        protected abstract bool DeleteEvent(CalendarEvent calendarEvent);
        protected abstract bool UpdateEvent(CalendarEvent calendarEvent);
        protected abstract List<CalendarEvent> GetExternalEvents();
    }
}
