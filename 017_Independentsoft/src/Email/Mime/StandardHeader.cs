/*
 * Enumerates header fields with fixed names, grouped as resent, originator, destination,
 * identification, informational, trace and MIME content headers.
 */
namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// The standard header fields that MimeUtil maps to and from their names.
    /// </summary>
    public enum StandardHeader
    {
        /// <summary>
        /// Members take implicit values from zero in declaration order, so inserting or reordering
        /// changes any stored numeric value.
        /// </summary>
        ResentDate,
        ResentFrom,
        ResentSender,
        ResentTo,
        ResentCc,
        ResentBcc,
        ResentMessageID,
        From,
        Sender,
        ReplyTo,
        To,
        Cc,
        Bcc,
        MessageID,
        InReplyTo,
        References,
        Subject,
        Comments,
        Keywords,
        Date,
        /// <summary>
        /// ReturnPath and Received are the trace fields.
        /// </summary>
        ReturnPath,
        Received,
        /// <summary>
        /// The remaining members name MIME headers.
        /// </summary>
        MimeVersion,
        ContentType,
        ContentID,
        ContentTransferEncoding,
        ContentDescription,
        ContentDisposition,
        ContentLocation,
        ContentLength
    }
}
