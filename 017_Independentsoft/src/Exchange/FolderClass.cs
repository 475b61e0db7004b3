/*
 * Defines the folder-class strings, one per folder kind, as static read-only fields.
 */
namespace Independentsoft.Exchange
{
    public class FolderClass
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated; Folder and MailFolder
        /// share one value.
        /// </summary>
        private FolderClass()
        {
        }

        public static readonly string Folder = "IPF.Note";
        public static readonly string CalendarFolder = "IPF.Appointment";
        public static readonly string ContactFolder = "IPF.Contact";
        public static readonly string JournalFolder = "IPF.Journal";
        public static readonly string MailFolder = "IPF.Note";
        public static readonly string NoteFolder = "IPF.StickyNote";
        public static readonly string TaskFolder = "IPF.Task";
    }
}
