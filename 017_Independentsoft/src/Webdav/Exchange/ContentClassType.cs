/*
 * Gathers Exchange content-class URN strings, for items such as messages, appointments, people and
 * tasks and for folder kinds, as static readonly fields. The static constructor assigns them once
 * before the class is first used, and because they are readonly they cannot be reassigned
 * afterwards. Every value is "urn:content-classes:" followed by the kind's name.
 */
namespace Independentsoft.Webdav.Exchange
{
    public class ContentClassType
    {
        public static readonly string Activity;
        public static readonly string Appointment;
        public static readonly string CalendarMessage;
        public static readonly string Document;
        public static readonly string DSN;
        public static readonly string Group;
        public static readonly string MDN;
        public static readonly string Message;
        public static readonly string Person;
        public static readonly string RecallMesage;
        public static readonly string RecallReport;
        public static readonly string ReportMessage;
        public static readonly string Note;
        public static readonly string Task;

        /// <summary>
        /// The folder content classes begin here; the fields above are for items.
        /// </summary>
        public static readonly string CalendarFolder;
        public static readonly string ContactFolder;
        public static readonly string Folder;
        public static readonly string JournalFolder;
        public static readonly string MailFolder;
        public static readonly string NoteFolder;
        public static readonly string TaskFolder;

        /// <summary>
        /// An instance can be created, but it carries no state; every value is static.
        /// </summary>
        public ContentClassType()
        {
        }
        
        /// <summary>
        /// Runs once, before the first access to any static field, so all of these values are set
        /// by the time any code reads them.
        /// </summary>
        static ContentClassType()
        {
            Activity       = "urn:content-classes:activity";
            Appointment    = "urn:content-classes:appointment";
            CalendarMessage = "urn:content-classes:calendarmessage";
            Document       = "urn:content-classes:document";
            DSN            = "urn:content-classes:dsn";
            Group          = "urn:content-classes:group";
            MDN            = "urn:content-classes:mdn";
            Message        = "urn:content-classes:message";
            Person         = "urn:content-classes:person";
            RecallMesage   = "urn:content-classes:recallmessage";
            RecallReport   = "urn:content-classes:recallreport";
            ReportMessage  = "urn:content-classes:reportmessage";
            Note           = "urn:content-classes:note";
            Task           = "urn:content-classes:task";

            CalendarFolder = "urn:content-classes:calendarfolder";
            ContactFolder  = "urn:content-classes:contactfolder";
            Folder         = "urn:content-classes:folder";
            JournalFolder  = "urn:content-classes:journalFolder";
            MailFolder     = "urn:content-classes:mailfolder";
            NoteFolder     = "urn:content-classes:notefolder";
            TaskFolder     = "urn:content-classes:taskfolder";
        }
    }
}
