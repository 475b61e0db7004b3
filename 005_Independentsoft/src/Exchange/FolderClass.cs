namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies folder classes.
    /// </summary>
    public class FolderClass
    {
        /// <summary>
        /// Holds references to other folders.
        /// </summary>
        public static readonly string Folder = "IPF";

        /// <summary>
        /// Name and e-mail address information. 
        /// </summary>
        public static readonly string ContactFolder = "IPF.Contact";

        /// <summary>
        /// Used for logs of activities. 
        /// </summary>
        public static readonly string JournalFolder = "IPF.Journal";

        /// <summary>
        /// Holds standard e-mail messages. 
        /// </summary>
        public static readonly string MailFolder = "IPF.Note";

        /// <summary>
        /// Informal written messages. 
        /// </summary>
        public static readonly string NoteFolder = "IPF.StickyNote";

        /// <summary>
        /// Lists of tasks to do. 
        /// </summary>
        public static readonly string TaskFolder = "IPF.Task";

        /// <summary>
        /// Holds calendar appointments.
        /// </summary>
        public static readonly string CalendarFolder = "IPF.Appointment";

        /// <summary>
        /// Only static class-name strings are held here. The private constructor stops instances
        /// from being created.
        /// </summary>
        private FolderClass()
        {
        }
    }
}
