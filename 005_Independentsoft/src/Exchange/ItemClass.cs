/*
 * Holds well-known message class strings for Exchange items: base item types, delivery and read
 * reports, and protocol-specific or report variants. The class cannot be instantiated, so the
 * strings are reached only through its static fields.
 */
namespace Independentsoft.Exchange
{
    public class ItemClass
	{
		/// <summary>
		/// The fields are static readonly rather than const, so callers read the values at run time
		/// instead of compiling them into their own code.
		/// </summary>
		public static readonly string Journal = "IPM.Activity";
		public static readonly string Appointment = "IPM.Appointment";
		public static readonly string Contact = "IPM.Contact";
		public static readonly string DistributionList = "IPM.DistList";
		public static readonly string Document = "IPM.Document";
        /// <summary>
        /// This value is used exactly as written; its braces-enclosed part is part of the class
        /// string, not something built or parsed here.
        /// </summary>
        public static readonly string AppointmentOccurrenceException = "IPM.OLE.CLASS.{00061055-0000-0000-C000-000000000046}";
		public static readonly string Message = "IPM.Note";
		public static readonly string Notification = "IPM.Notification";
		public static readonly string OutOfOfficeTemplate = "IPM.Note.Rules.OofTemplate.Microsoft";
		public static readonly string Post = "IPM.Post";
		public static readonly string Note = "IPM.StickyNote";
		public static readonly string MessageRecall = "IPM.Outlook.Recall";
        public static readonly string MessageRecallReport = "IPM.Report.Outlook.Recall";
		public static readonly string RuleReplyTemplate = "IPM.Note.Rules.ReplyTemplate.Microsoft";
		/// <summary>
		/// Report and ReportMessage hold the same string, so code comparing against either field
		/// matches the same items.
		/// </summary>
		public static readonly string Report = "REPORT.IPM.Note";
		public static readonly string Resend = "IPM.Resend";
        /// <summary>
        /// Case differs across entries here (schedule.meeting.canceled versus
        /// Schedule.Meeting.Request), and nothing in this class normalizes it, so any comparison
        /// must decide its own case rule.
        /// </summary>
        public static readonly string MeetingCancellation = "IPM.schedule.meeting.canceled";
        public static readonly string MeetingRequest = "IPM.Schedule.Meeting.Request";
        public static readonly string DeclineMeetingResponse = "IPM.Schedule.Meeting.Resp.Neg";
        public static readonly string AcceptMeetingResponse = "IPM.Schedule.Meeting.Resp.Pos";
        public static readonly string TentativeMeetingResponse = "IPM.Schedule.Meeting.Resp.Tent";
		public static readonly string Task = "IPM.Task";
        public static readonly string TaskRequestAccept = "IPM.TaskReqAccept";
        public static readonly string TaskRequestDecline = "IPM.TaskReqDecline";
        public static readonly string TaskRequest = "IPM.TaskReq";
        public static readonly string TaskRequestUpdate = "IPM.TaskReqUpdate";

        /// <summary>
        /// These four report classes use the mixed-case Report. prefix while the later report
        /// variants use REPORT.; the strings are kept exactly as listed.
        /// </summary>
        public static readonly string DeliveryReport = "Report.IPM.Note.DR";
        public static readonly string NonDeliveryReport = "Report.IPM.Note.NDR";
        public static readonly string ReadReceipt = "Report.IPM.Note.IPNRN";
        public static readonly string NonReadReceipt = "Report.IPM.Note.IPNNRN";

        public static readonly string ConflictResolutionMessage = "IPM.ConflictMessage";
        /// <summary>
        /// These extend the base Message string with dot-separated suffixes, so a string prefix
        /// test on IPM.Note also matches them.
        /// </summary>
        public static readonly string P772Message = "IPM.Note.P772";
        public static readonly string Rfc822MimeMessage = "IPM.Note.rfc822ptt";
        public static readonly string SecureMessage = "IPM.Note.Secure";
        public static readonly string SecureServiceReply = "IPM.Note.Secure.SR";
        public static readonly string SignedMessage = "IPM.Note.Secure.Sign";
		public static readonly string SMimeMessage = "IPM.Note.SMIME";
        public static readonly string SMimeMultipartSignedMessage = "IPM.Note.SMIME.MultipartSigned";
        public static readonly string StorageQuotaWarning = "IPM.Note.StorageQuotaWarning.Warning";
        public static readonly string MessageRecallReportFailure = "IPM.Outlook.Recall.FailureReport";
        public static readonly string MessageRecallReportSuccess = "IPM.Outlook.Recall.SuccessReport";
        public static readonly string ReportMessage = "REPORT.IPM.Note";
        /// <summary>
        /// The remaining entries all start with REPORT. followed by an IPM class path and a
        /// report-type suffix such as NonDeliveryReport or ReadReceipt.
        /// </summary>
        public static readonly string MessageRecallReportFailureNonDeliveryReport = "REPORT.IPM.Outlook.Recall.FailureReport.NDR";
        public static readonly string MeetingCancellationNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.NonDeliveryReport";
        public static readonly string MeetingRequestDeliveryReport = "REPORT.IPM.Schedule.Meeting.Request.DeliveryReport";
        public static readonly string MeetingRequestNonReadReceipt = "REPORT.IPM.Schedule.Meeting.Request.NonReadReceipt";
        public static readonly string MeetingRequestReadReceipt = "REPORT.IPM.Schedule.Meeting.Request.ReadReceipt";
        public static readonly string MeetingRequestNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Request.NonDeliveryReport";
        public static readonly string DeclineMeetingResponseNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Resp.Neg.NonDeliveryReport";
        public static readonly string AcceptMeetingResponseNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Resp.Pos.NonDeliveryReport";
        public static readonly string TentativeMeetingResponseNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Resp.Tent.NonDeliveryReport";
        public static readonly string TaskRequestAcceptNonDeliveryReport = "REPORT.IPM.TaskReqAccept.NonDeliveryReport";
        public static readonly string TaskRequestDeclineNonDeliveryReport = "REPORT.IPM.TaskReqDecline.NonDeliveryReport";
        public static readonly string TaskRequestNonDeliveryReport = "REPORT.IPM.TaskReq.NonDeliveryReport";
        public static readonly string TaskRequestUpdateNonDeliveryReport = "REPORT.IPM.TaskReqUpdate.NonDeliveryReport";

        /// <summary>
        /// The private constructor leaves only the static fields usable.
        /// </summary>
        private ItemClass()
        {
        }
    }
}
