/*
 * Writes log messages for the current sync run to log4net, when a logger is assigned, and as a row
 * in the CalendarImportLogs table through the data context. The state is static and shared:
 * ConnectionString, Ress and SessionId must be set before Log or Debug runs, because both read
 * Ress and Log opens a database connection on every call.
 */
using System;

namespace CalendarSync.Help
{
    using CalendarSync.Properties;
    using log4net;
    using log4net.Repository.Hierarchy;

    public static class Logger
    {
        private static Ress ress;
        private static string sessionId;
        private static string connectionString;

        public static ILog Log4Net;

        public static string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public static string SessionId { get => sessionId; set => sessionId = value; }
        public static Ress Ress { get => ress; set => ress = value; }

        public static void Log(string msg, Exception ex = null)
        {
            using (var dc = new DataClasses.DataClassesDataContext(ConnectionString))
            {
                string exMessage = ex != null ? ex.Message : null;
                string exString = ex != null ? ex.ToString() : null;
                // The timestamp, resource ID and import user are placed in front of the message
                // text.
                string log4NetMessage = string.Format("{1}: {2}/{3} - {0}", msg, DateTime.Now, Ress.RessID, Ress.CalendarImportUser);

                if (Log4Net != null)
                    Log4Net.Info(log4NetMessage);

                // Any logged exception marks the resource's last sync as unsuccessful. Messages
                // without an exception leave that flag as it is.
                if (!string.IsNullOrEmpty(exString))
                    Ress.CalenderImportLastSyncSuccessful = false;

                DataClasses.CalendarImportLog logItem = new DataClasses.CalendarImportLog()
                {
                    Created = DateTime.Now,
                    Exception = exString,
                    ExceptionMessage = exMessage,
                    MessageText = msg,
                    ResourceId = Ress.RessID,
                    SessionId = SessionId
                };

                dc.CalendarImportLogs.InsertOnSubmit(logItem);
                // Each call submits its own insert immediately, so a failed database write
                // propagates to the caller.
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Writes only to log4net and is dropped when Log4Net is null; nothing goes to the
        /// database.
        /// </summary>
        public static void Debug(string msg)
        {
            string log4NetMessage = string.Format("DEBUG: {1}: {2} - {0}", msg, DateTime.Now, Ress.RessID);

            if (Log4Net != null)
                Log4Net.Debug(log4NetMessage);
        }
    }
}
