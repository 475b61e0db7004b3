/*
 * Turns this Outlook-style message into a MIME message. ConvertToMimeMessage hands off to
 * ConvertToMessage, which works in stages: it seeds headers from the saved transport headers, maps
 * recipients and the sender to mailboxes, and nests plain-text and HTML bodies in a
 * multipart/alternative part. That part goes inside a multipart/related part, which sits inside a
 * multipart/mixed message. Embedded messages are converted recursively and attached as
 * message/rfc822 parts. IndexOf matches a 16-byte prefix against a list of byte arrays, and
 * AddRecipients rewrites the To, Cc, Bcc and Reply-To headers from a MIME message's mailbox lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Email.Mime;
using Mime = Independentsoft.Email.Mime;

namespace Independentsoft.Msg
{
	public partial class Message
	{
        /// <summary>
        /// Returns the position of the first entry in searched whose first 16 bytes equal the first
        /// 16 bytes of array, or -1 if array is null or nothing matches. The array and every entry
        /// checked must hold at least 16 bytes, or indexing throws. The inner loop leaves j at 16
        /// only when no byte differed.
        /// </summary>
        private static int IndexOf(byte[] array, IList<byte[]> searched)
        {
            if (array == null)
            {
                return -1;
            }

            for (int i = 0; i < searched.Count; i++)
            {
                byte[] searchedArray = searched[i];

                int j;

                for (j = 0; j < 16; j++)
                {
                    if (array[j] != searchedArray[j])
                    {
                        break;
                    }
                }

                if (j == 16)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Public entry point; all of the conversion work is done in ConvertToMessage.
        /// </summary>
        public Mime.Message ConvertToMimeMessage()
        {
            return ConvertToMessage();
        }

        private Mime.Message ConvertToMessage()
        {
            Mime.Message message = new Mime.Message();

            // The saved header block is parsed as a MIME message, so headers such as From and
            // Subject start out with their transmitted values. A trailing CRLF is appended so that
            // the last header line is terminated before parsing.
            if (TransportMessageHeaders != null)
            {
                string headers = TransportMessageHeaders;

                if (!headers.EndsWith("\r\n"))
                {
                    headers += "\r\n";
                }

                Encoding encoding = Encoding.Default;

                message = new Mime.Message(encoding.GetBytes(headers));
                // The parsed recipient lists and body parts are cleared so that these come only
                // from this message's recipient, body and attachment data below. From is kept,
                // which is why the sender block further down runs only when From is still null.
                message.To.Clear();
                message.BodyParts.Clear();
                message.Cc.Clear();
                message.Bcc.Clear();                

            }

            // Each recipient's display name falls back to SmtpAddress and then to EmailAddress
            // when empty. The address prefers SmtpAddress over EmailAddress. Recipients whose type
            // is not To, Cc or Bcc are dropped.
            for (int i = 0; i < Recipients.Count; i++)
            {
                Mailbox mailbox = new Mailbox();

                if (Recipients[i].DisplayName != null && Recipients[i].DisplayName.Length > 0)
                {
                    mailbox.Name = Recipients[i].DisplayName;
                }
                else
                {
                    if (Recipients[i].SmtpAddress != null)
                    {
                        mailbox.Name = Recipients[i].SmtpAddress;
                    }
                    else
                    {
                        mailbox.Name = Recipients[i].EmailAddress;
                    }
                }

                if (Recipients[i].SmtpAddress != null)
                {
                    mailbox.EmailAddress = Recipients[i].SmtpAddress;
                }
                else
                {
                    mailbox.EmailAddress = Recipients[i].EmailAddress;
                }

                if (Recipients[i].RecipientType == RecipientType.To)
                {
                    message.To.Add(mailbox);
                }
                else if (Recipients[i].RecipientType == RecipientType.Cc)
                {
                    message.Cc.Add(mailbox);
                }
                else if (Recipients[i].RecipientType == RecipientType.Bcc)
                {
                    message.Bcc.Add(mailbox);
                }
            }

            // Builds the sender only when From was not set by the header step. InternetAccountName
            // is used as the address only when it contains "@"; otherwise SenderEmailAddress is
            // used.
            if (message.From == null)
            {
                Mailbox mailbox = new Mailbox();
                
                if (SenderName != null && SenderName.Length > 0)
                {
                    mailbox.Name = SenderName;
                }
                else
                {
                    mailbox.Name = SenderEmailAddress;
                }

                if (InternetAccountName != null)
                {
                    if (InternetAccountName.Contains("@"))
                    {
                        mailbox.EmailAddress = InternetAccountName;
                    }
                    else
                    {
                        mailbox.EmailAddress = SenderEmailAddress;
                    }
                }
                else
                {
                    mailbox.EmailAddress = SenderEmailAddress;
                }

                message.From = mailbox;
            }

            message.Subject = Subject;
            message.Date = ClientSubmitTime;

            // The resulting tree is mixed[related[alternative[text, html], inline attachments],
            // other attachments]. Embedded-message parts are added to the top level during the
            // attachment loop, so they come before the related part.
            message.ContentType = new ContentType(ContentSubType.Multipart, Mime.MultipartSubType.Mixed);

            BodyPart alternativeBodyPart = new BodyPart();
            alternativeBodyPart.ContentType = new ContentType(ContentSubType.Multipart, Mime.MultipartSubType.Alternative);

            BodyPart relatedBodyPart = new BodyPart();
            relatedBodyPart.ContentType = new ContentType(ContentSubType.Multipart, Mime.MultipartSubType.Related);

            // The plain-text part is created only for a non-empty Body and is always labelled
            // UTF-8 quoted-printable.
            if (Body != null && Body.Length > 0)
            {
                BodyPart textBodyPart = new BodyPart();
                textBodyPart.ContentType = new ContentType(ContentSubType.Text, Mime.TextSubType.Plain, "utf-8");
                textBodyPart.ContentTransferEncoding = Mime.ContentTransferEncoding.QuotedPrintable;
                textBodyPart.Body = Body;

                alternativeBodyPart.BodyParts.Add(textBodyPart);
            }


            string bodyHtmlText = BodyHtmlText;

            if (bodyHtmlText != null && bodyHtmlText.Length > 0)
            {
                Encoding encoding = Encoding.UTF8;
                string charset = "utf-8";

                // Takes the charset from the HTML text up to the next double quote. For example,
                // ...charset=iso-8859-1" gives "iso-8859-1". A match at index 0 is skipped because
                // the test is > 0. With no closing quote, UTF-8 is kept.
                int charsetIndex = bodyHtmlText.IndexOf("charset=");

                if (charsetIndex > 0)
                {
                    int charsetEndIndex = bodyHtmlText.IndexOf("\"", charsetIndex);

                    if (charsetEndIndex != -1)
                    {
                        charset = bodyHtmlText.Substring(charsetIndex + 8, charsetEndIndex - charsetIndex - 8);

                        // If the name is not a known encoding, GetEncoding throws; the exception
                        // is swallowed and the encoding stays UTF-8.
                        try
                        {
                            encoding = Encoding.GetEncoding(charset);
                        }
                        catch
                        {

                        }
                    }
                }

                BodyPart htmlBodyPart = new BodyPart();

                byte[] bodyHtmlArray = BodyHtml;

                // Only when the message's Encoding is Unicode are the raw BodyHtml bytes decoded
                // here. They are decoded as UTF-8 if Util.IsUtf8 recognises them, otherwise with
                // the charset found above. In every other case, and when there are no raw bytes,
                // BodyHtmlText is used unchanged.
                if (Encoding == Encoding.Unicode)
                {
                    if (bodyHtmlArray != null)
                    {
                        if (Util.IsUtf8(bodyHtmlArray, bodyHtmlArray.Length))
                        {
                            encoding = Encoding.UTF8;
                            charset = "utf-8";
                        }

                        htmlBodyPart.Body = encoding.GetString(bodyHtmlArray, 0, bodyHtmlArray.Length);
                    }
                    else
                    {
                        htmlBodyPart.Body = bodyHtmlText;
                    }
                }
                else
                {
                    htmlBodyPart.Body = bodyHtmlText;
                }

                // The declared charset follows the choice made above, so the Content-Type
                // parameter names the charset used for decoding the raw bytes.
                htmlBodyPart.ContentType = new ContentType(ContentSubType.Text, Mime.TextSubType.Html, charset);
                htmlBodyPart.ContentTransferEncoding = Mime.ContentTransferEncoding.QuotedPrintable;

                alternativeBodyPart.BodyParts.Add(htmlBodyPart);
            }

            // An alternative part with no text or HTML child is left out entirely rather than
            // emitted empty.
            if (alternativeBodyPart.BodyParts.Count > 0)
            {
                relatedBodyPart.BodyParts.Add(alternativeBodyPart);
            }

            IList<Mime.Attachment> messageInnerContainerAttachments = new List<Mime.Attachment>();

            for (int i = 0; i < Attachments.Count; i++)
            {
                if (Attachments[i].EmbeddedMessage != null)
                {
                    ContentType contentType = message.ContentType;

                    contentType.Type = ContentSubType.Multipart;
                    contentType.SubType = Mime.MultipartSubType.Mixed;
                    message.ContentType = contentType;

                    // Embedded messages are converted by the same method, recursively. The nested
                    // result is serialised to text and carried as the body of a message/rfc822
                    // part.
                    Mime.Message innerMessage = Attachments[i].EmbeddedMessage.ConvertToMimeMessage();

                    BodyPart innerContainerBodyPart = new BodyPart();
                    innerContainerBodyPart.Body = innerMessage.ToString();

                    ContentType innerContainerContentType = new ContentType(ContentSubType.Message, Mime.MessageSubType.Rfc822);
                    // The name parameter of the content type and the filename parameter of the
                    // disposition both take the inner message's GetFileName value, wrapped in
                    // double quotes.
                    innerContainerContentType.Parameters.Add(new Parameter(ParameterAttribute.Name, "\"" + innerMessage.GetFileName() + "\""));
                    innerContainerBodyPart.ContentType = innerContainerContentType;

                    ContentDisposition contentDisposition = new ContentDisposition(ContentDispositionType.Attachment);
                    contentDisposition.Parameters.Add(new Parameter(ParameterAttribute.FileName, "\"" + innerMessage.GetFileName() + "\""));
                    innerContainerBodyPart.ContentDisposition = contentDisposition;

                    message.BodyParts.Add(innerContainerBodyPart);
                }
                else
                {
                    // Regular attachments are built from their bytes. MimeTag, when present,
                    // overrides the content type.
                    Mime.Attachment attachment = new Mime.Attachment(Attachments[i].GetBytes());

                    if (Attachments[i].MimeTag != null)
                    {
                        attachment.ContentType = new ContentType(Attachments[i].MimeTag);
                    }

                    if (Attachments[i].ContentId != null)
                    {
                        // Wraps the Content-ID in angle brackets, for example "img1" becomes
                        // "<img1>". The change is written back to the source attachment, so a
                        // later conversion finds the brackets already there and does not add them
                        // twice.
                        if (!Attachments[i].ContentId.StartsWith("<"))
                        {
                            Attachments[i].ContentId = "<" + Attachments[i].ContentId;
                        }

                        if (!Attachments[i].ContentId.EndsWith(">"))
                        {
                            Attachments[i].ContentId = Attachments[i].ContentId + ">";
                        }

                        attachment.ContentID = Attachments[i].ContentId;
                    }

                    attachment.ContentLocation = Attachments[i].ContentLocation;

                    // The name comes from LongFileName, then DisplayName, then FileName, taking
                    // the first that is not null.
                    if (Attachments[i].LongFileName != null)
                    {
                        attachment.Name = Attachments[i].LongFileName;
                    }
                    else if(Attachments[i].DisplayName != null)
                    {
                        attachment.Name = Attachments[i].DisplayName;
                    }
                    else if(Attachments[i].FileName != null)
                    {
                        attachment.Name = Attachments[i].FileName;
                    }

                    // Attachments that can be referenced from the HTML, meaning those with a
                    // Content-ID, a Content-Location or an inline disposition, go into the related
                    // part. All others are held back and appended at the top level.
                    if (attachment.ContentID != null || attachment.ContentLocation != null || (attachment.ContentDisposition != null && attachment.ContentDisposition.Type == ContentDispositionType.Inline))
                    {
                        relatedBodyPart.BodyParts.Add(attachment);
                    }
                    else
                    {
                        messageInnerContainerAttachments.Add(attachment);
                    }
                }
            }

            // The related part is added only when it has children. Held-back attachments follow
            // it, so the top-level order is: embedded messages, the related part, then ordinary
            // attachments.
            if (relatedBodyPart.BodyParts.Count > 0)
            {
                message.BodyParts.Add(relatedBodyPart);
            }

            for (int i = 0; i < messageInnerContainerAttachments.Count; i++)
            {
                message.BodyParts.Add(messageInnerContainerAttachments[i]);
            }

            return message;
        }

        /// <summary>
        /// Serialises each mailbox list of the given MIME message into a comma-separated header
        /// value.
        /// </summary>
        private void AddRecipients(Mime.Message message)
        {
            string to = "";
            string cc = "";
            string bcc = "";
            string replyTo = "";

            for (int i = 0; i < message.To.Count; i++)
            {
                // A null entry adds no text, but its separator is still written. For example, [a,
                // null, b] gives "a, , b".
                if (message.To[i] != null)
                {
                    to += message.To[i].ToString();
                }
                
                if (i < message.To.Count - 1)
                {
                    to += ", ";
                }
            }

            for (int i = 0; i < message.Cc.Count; i++)
            {
                if (message.Cc[i] != null)
                {
                    cc += message.Cc[i].ToString();
                }

                if (i < message.Cc.Count - 1)
                {
                    cc += ", ";
                }
            }

            for (int i = 0; i < message.Bcc.Count; i++)
            {
                if (message.Bcc[i] != null)
                {
                    bcc += message.Bcc[i].ToString();
                }

                if (i < message.Bcc.Count - 1)
                {
                    bcc += ", ";
                }
            }

            for (int i = 0; i < message.ReplyTo.Count; i++)
            {
                if (message.ReplyTo[i] != null)
                {
                    replyTo += message.ReplyTo[i].ToString();
                }

                if (i < message.ReplyTo.Count - 1)
                {
                    replyTo += ", ";
                }
            }

            // Remove followed by Add replaces any existing header of the same name. An empty list
            // leaves an existing header untouched rather than clearing it.
            if (to.Length > 0)
            {
                Header toHeader = new Header(StandardHeader.To, to);
                message.Headers.Remove(StandardHeader.To);
                message.Headers.Add(toHeader);
            }

            if (cc.Length > 0)
            {
                Header ccHeader = new Header(StandardHeader.Cc, cc);
                message.Headers.Remove(StandardHeader.Cc);
                message.Headers.Add(ccHeader);
            }

            if (bcc.Length > 0)
            {
                Header bccHeader = new Header(StandardHeader.Bcc, bcc);
                message.Headers.Remove(StandardHeader.Bcc);
                message.Headers.Add(bccHeader);
            }

            if (replyTo.Length > 0)
            {
                Header replyHeader = new Header(StandardHeader.ReplyTo, replyTo);
                message.Headers.Remove(StandardHeader.ReplyTo);
                message.Headers.Add(replyHeader);
            }
        }

	}
}
