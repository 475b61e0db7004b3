namespace Independentsoft.Exchange
{
    /// <summary>
    /// Define constants for the different categories of items that are defined in the message store.
    /// </summary>
	public class ItemClass
	{
        /// <summary>
        /// Contains information about a hypothetical instance of a message in the Journal folder. A Journal item class can
        /// also be used to track tasks and other [MS-OXCDATA] Message objects.
        /// </summary>
        public static readonly string Journal = "IPM.Activity";

        /// <summary>
        /// Contains information about a hypothetical instance of a meeting or appointment in a calendar.
        /// </summary>
        public static readonly string Appointment = "IPM.Appointment";

        /// <summary>
        /// Contains information about a hypothetical instance of a user or distribution list in the recipients folder.
        /// </summary>
        public static readonly string Contact = "IPM.Contact";

        /// <summary>
        /// Contains information about a hypothetical instance of a type of contact item. May contain one or more
        /// IPM.Contact items.
        /// </summary>
        public static readonly string DistributionList = "IPM.DistList";

        /// <summary>
        /// Contains information about a hypothetical instance of a message in theInbox folder. This message can be a draft
        /// message that contains data prior to final review by the client. Message instances represented by this item class
        /// can be of any message types.
        /// </summary>
        public static readonly string Document = "IPM.Document";

        /// <summary>
        /// Contains information about a hypothetical instance of a modification to an actual time within a recurring
        /// appointment in a calendar.
        /// </summary>
        public static readonly string AppointmentOccurrenceException = "IPM.OLE.Class.{00061055-0000-0000-C000-000000000046}";

        /// <summary>
        /// Contains information about a hypothetical instance of a message in the Inbox and Sent Items folders.
        /// </summary>
        public static readonly string Message = "IPM.Note";

        /// <summary>
        /// Contains information about a hypothetical instance of a notification message. A client uses it to determine
        /// whether an application requires an update.
        /// </summary>
        public static readonly string Notification = "IPM.Notification";

        /// <summary>
        /// Contains information about a hypothetical instance of an out-of-office reply template, which is a special
        /// message saved in the hidden folder of a mailbox and distributed via the Exchange Web Services operation request.
        /// </summary>
        public static readonly string OutOfOfficeTemplate = "IPM.Note.Rules.OofTemplate.Microsoft";

        /// <summary>
        /// Contains information about a hypothetical instance of a post in a newsgroup or public folder.
        /// </summary>
        public static readonly string Post = "IPM.Post";

        /// <summary>
        /// Contains information about a hypothetical instance of an Inbox message. Common in IMAP or POP, Note does not
        /// support as many properties as described by the Message item class.
        /// </summary>
        public static readonly string Note = "IPM.Note";

        /// <summary>
        /// Contains information about a hypothetical instance of an attempt to remove an email message from the shared
        /// message store. A message recall is a type of [MS-OXOMSG] Report Message object.
        /// </summary>
        public static readonly string MessageRecall = "IPM.Recall.Report";

        /// <summary>
        /// Contains information about a hypothetical instance of an attempt to remove an email message from the shared
        /// message store. A message recall is a type of [MS-OXOMSG] Report Message object.
        /// </summary>
        public static readonly string MessageRecallReport = "IPM.Recall.Report";

        /// <summary>
        /// Contains information about a hypothetical instance of a notification message that, when sent by the Server, indicate
        /// that the named rule is to be sent to the specified recipients and no other recipients. For more details, see the
        /// summary section for the Reply and Oof Template Creation section.
        /// </summary>
        public static readonly string RuleReplyTemplate = "IPM.Note.Rules.ReplyTemplate.Microsoft";

        /// <summary>
        /// Contains information about a hypothetical instance of a nondelivery report. It is similar to the Note class.
        /// </summary>
        public static readonly string Report = "REPORT.IPM.Note";

        /// <summary>
        /// Contains information about a hypothetical instance of a message that is being resent to an additional group of 
        /// recipients. MDN processing uses this item class. <Section number="10.1.4.1.10" Name="Message Resend" />
        /// </summary>
        public static readonly string Resend = "IPM.Resend";

        /// <summary>
        /// Contains information about a hypothetical instance of a meeting cancellation.
        /// </summary>
        public static readonly string MeetingCancellation = "IPM.Schedule.Meeting.Canceled";

        /// <summary>
        /// Contains information about a hypothetical instance of a meeting request.
        /// </summary>
        public static readonly string MeetingRequest = "IPM.Schedule.Meeting.Request";

        /// <summary>
        /// Contains information about a hypothetical instance of a response to a meeting request that declines the meeting.
        /// </summary>
        public static readonly string DeclineMeetingResponse = "IPM.Schedule.Meeting.Resp.Neg";

        /// <summary>
        /// Contains information about a hypothetical instance of a response to a meeting request that accepts the meeting.
        /// </summary>
        public static readonly string AcceptMeetingResponse = "IPM.Schedule.Meeting.Resp.Pos";

        /// <summary>
        /// Contains information about a hypothetical instance of a response to a meeting request that neither accepts nor declines
        /// the meeting, i.e., "tentative".
        /// </summary>
        public static readonly string TentativeMeetingResponse = "IPM.Schedule.Meeting.Resp.Tent";

        /// <summary>
        /// Contains information about a hypothetical instance of a task.
        /// </summary>
        public static readonly string Task = "IPM.Task";

        /// <summary>
        /// Contains information about a hypothetical instance of a response to a task request that accepts the task.
        /// </summary>
        public static readonly string TaskRequestAccept = "IPM.TaskRequest.Accept";

        /// <summary>
        /// Contains information about a hypothetical instance of a response to a task request that declines the task.
        /// </summary>
        public static readonly string TaskRequestDecline = "IPM.TaskRequest.Decline";

        /// <summary>
        /// Contains information about a hypothetical instance of a task request.
        /// </summary>
        public static readonly string TaskRequest = "IPM.TaskRequest";

        /// <summary>
        /// Contains information about a hypothetical instance of an update to an existing task, sent to the task owner.
        /// </summary>
        public static readonly string TaskRequestUpdate = "IPM.TaskRequest.Update";

        /// <summary>
        /// Contains information about a hypothetical instance of an email delivery status notification.
        /// </summary>
        public static readonly string DeliveryReport = "REPORT.IPM.Note.DR";

        /// <summary>
        /// Contains information about a hypothetical instance of an email nondelivery report.
        /// </summary>
        public static readonly string NonDeliveryReport = "REPORT.IPM.Note.NDR";

        /// <summary>
        /// Contains information about a hypothetical instance of an MDN.
        /// </summary>
        public static readonly string ReadReceipt = "REPORT.IPM.Note.IPNRN";

        /// <summary>
        /// Contains information about a hypothetical instance of an MDN for a delivered message that is not received by all
        /// recipients. Used when handling both nondelivery and nonreceipt.
        /// </summary>
        public static readonly string NonReadReceipt = "REPORT.IPM.Note.IPNNRN";

        /// <summary>
        /// Contains a reply generated by the Server resulting from a replica synchronizing the value of a property that
        /// contains a time.
        /// </summary>
        public static readonly string ConflictResolutionMessage = "IPM.Conflict.Message";

        /// <summary>
        /// Contains information about a message body in the P772 format.
        /// </summary>
        public static readonly string P772Message = "IPM.Note.P772";

        /// <summary>
        /// Contains information about a message body in RFC 822 MIME format.
        /// </summary>
        public static readonly string Rfc822MimeMessage = "IPM.Note.RFC822.MIME";

        /// <summary>
        /// Contains information about a secured message body.
        /// </summary>
        public static readonly string SecureMessage = "IPM.Note.Secure";

        /// <summary>
        /// Contains information about a reply to a certificate request.
        /// </summary>
        public static readonly string SecureServiceReply = "IPM.Note.Secure.Sign";

        /// <summary>
        /// Contains information about a message body with a digital signature.
        /// </summary>
        public static readonly string SignedMessage = "IPM.Note.Signed";

        /// <summary>
        /// Contains information about a message body in S/MIME format.
        /// </summary>
        public static readonly string SMimeMessage = "IPM.Note.S/MIME";

        /// <summary>
        /// Contains information about a multipart signed message body in S/MIME format. For more information, see [RFC2311],
        /// [RFC2633].
        /// </summary>
        public static readonly string SMimeMultipartSignedMessage = "IPM.Note.S/MIME.MultipartSigned";

        /// <summary>
        /// Contains information about a warning that a mailbox is nearing its configured limit.
        /// </summary>
        public static readonly string StorageQuotaWarning = "IPM.StoreQuotaWarning";

        /// <summary>
        /// Contains information about a failure to recall a message from the shared message store. A Failure is a type of [MS-OXOMSG]
        /// Report Message object.
        /// </summary>
        public static readonly string MessageRecallReportFailure = "IPM.Recall.Report.Failure";

        /// <summary>
        /// Contains information about a successful message recall from the shared message store. A successful message recall
        /// is a type of [MS-OXOMSG] Report Message object.
        /// </summary>
        public static readonly string MessageRecallReportSuccess = "IPM.Recall.Report.Success";

        /// <summary>
        /// Contains information about a recall status report message, which is a particular type of a Report Message delivery
        /// status notification.
        /// </summary>
        public static readonly string ReportMessage = "REPORT.IPM.Note";

        /// <summary>
        /// Contains information about a hypothetical instance of a delivery failure generated in response to a failed
        /// recall sent to a sender.
        /// </summary>
        public static readonly string MessageRecallReportFailureNonDeliveryReport = "REPORT.IPM.Note.Recall.Report.Failure.NDR";

        /// <summary>
        /// Contains information about a delivery failure generated in response to a meeting cancellation sent to the sender.
        /// </summary>
        public static readonly string MeetingCancellationNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Canceled.NOTFOUND";

        /// <summary>
        /// Contains information about a delivery notice in response to an attempt to request a meeting. Used when reporting
        /// on a delegate mailbox.
        /// </summary>
        public static readonly string MeetingRequestDeliveryReport = "REPORT.IPM.Schedule.Meeting.Request.DR";

        /// <summary>
        /// Contains information about an MDN that is not received in response to a meeting request.
        /// </summary>
        public static readonly string MeetingRequestNonReadReceipt = "REPORT.IPM.Schedule.Meeting.Request.IPNNRN";

        /// <summary>
        /// Contains information about a read notice in response to a meeting request.
        /// </summary>
        public static readonly string MeetingRequestReadReceipt = "REPORT.IPM.Schedule.Meeting.Request.IPNRN";

        /// <summary>
        /// Contains information about an NDR from an attempt to request a meeting.
        /// </summary>
        public static readonly string MeetingRequestNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Request.NDR";

        /// <summary>
        /// Contains information about a NDR in response to a message containing a meeting response that declines
        /// the meeting. This report is sent to the organizer of the meeting.
        /// </summary>
        public static readonly string DeclineMeetingResponseNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Resp.Neg.NDR";

        /// <summary>
        /// Contains information about a NDR in response to a message containing a meeting response that accepts the
        /// meeting.
        /// </summary>
        public static readonly string AcceptMeetingResponseNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Resp.Pos.NDR";

        /// <summary>
        /// Contains information about a NDR in response to a message containing a meeting response that neither accepts
        /// nor declines the meeting, i.e., "tentative".
        /// </summary>
        public static readonly string TentativeMeetingResponseNonDeliveryReport = "REPORT.IPM.Schedule.Meeting.Resp.Tent.NDR";

        /// <summary>
        /// Contains information about a messages sent as a result of a user's deletion of a task the user owns.
        /// </summary>
        public static readonly string TaskRequestAcceptNonDeliveryReport = "REPORT.IPM.TaskRequest.Accept.NDR";

        /// <summary>
        /// Contains information about a NDR in response to a message containing a task response that declines the task.
        /// </summary>
        public static readonly string TaskRequestDeclineNonDeliveryReport = "REPORT.IPM.TaskRequest.Decline.NDR";

        /// <summary>
        /// Contains information about a NDR in response to a message containing a task request.
        /// </summary>
        public static readonly string TaskRequestNonDeliveryReport = "REPORT.IPM.TaskRequest.NDR";

        /// <summary>
        /// Contains information about a NDR in response to a message containing a task request update.
        /// </summary>
        public static readonly string TaskRequestUpdateNonDeliveryReport = "REPORT.IPM.TaskRequest.Update.NDR";

        /// <summary>
        /// A private constructor, so the class is used only through its static fields. Some fields
        /// share one value, for example Message and Note, and MessageRecall and
        /// MessageRecallReport, so comparing an item's class against them cannot tell those pairs
        /// apart.
        /// </summary>
        private ItemClass()
        {

        }
	}
}
