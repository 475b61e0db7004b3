/*
 * Converts this Outlook message into a MIME message. Stored transport headers, when present, are
 * parsed first. Recipients, sender, subject and date are then filled in from the message's own
 * properties. The body is built as a top-level multipart/mixed. Converted embedded messages come
 * first, then an inner multipart/mixed that holds a multipart/alternative (plain and HTML text)
 * plus any inline attachments, then the ordinary attachments. FixMimeMessageHeaders rewrites the
 * To, Cc, Bcc and Reply-To headers of a MIME message from its address lists, and Pos looks up a
 * 16-byte key in a list.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using Stream = System.IO.Stream;
using FileStream = System.IO.FileStream;
using Independentsoft.Email.Mime;

namespace Independentsoft.Msg
{
    	public partial class Message
	{
        /// <summary>
        /// Returns the index of the first entry in propertySets whose first 16 bytes match
        /// propertySet, or -1 when propertySet is null or nothing matches. Both propertySet and
        /// every entry must hold at least 16 bytes, or the comparison throws.
        /// </summary>
        private static int Pos(byte[] propertySet, IList<byte[]> propertySets)
{
    if (propertySet == null)
    {
        return -1;
    }

    for (int i = 0; i < propertySets.Count; i++)
    {
        byte[] entry = propertySets[i];
        bool equal = true;

        // Only the first 16 bytes are compared, so two 20-byte arrays that differ only at byte 17
        // count as a match.
        for (int j = 0; j < 16; j++)
        {
            if (propertySet[j] != entry[j])
            {
                equal = false;
                break;
            }
        }

        // equal stays true only if all 16 bytes matched. The first match wins, so with duplicate
        // entries the lower index is returned.
        if (equal)
        {
            return i;
        }
    }

    return -1; 
        }

		/// <summary>
		/// Embedded messages are converted through this same method, so conversion recurses once
		/// per level of nesting.
		/// </summary>
		public Independentsoft.Email.Mime.Message ConvertToMimeMessage()
		{
		        
		        return ConvertToMimeMessage1();
		    
		}

		private Independentsoft.Email.Mime.Message ConvertToMimeMessage1()
		{
            byte[] b = null;
            Independentsoft.Email.Mime.BodyPart multipart;
            Independentsoft.Email.Mime.BodyPart alternativePart = null;

            Independentsoft.Email.Mime.Message message = new Independentsoft.Email.Mime.Message();

            // When the original transport headers are stored, they are parsed so that From and
            // other headers come from them. The body parts and the To, Cc and Bcc lists are then
            // cleared, so the code below rebuilds them from the message's own content and
            // recipients instead of duplicating them.
            if (TransportMessageHeaders != null)
            {
                string headers = TransportMessageHeaders;
                // This terminates the last header line before parsing; for example, "Subject: x"
                // gains a trailing newline.
                if (!headers.EndsWith(System.Environment.NewLine))
                {
                    headers += System.Environment.NewLine;
                }

                Encoding encoding = Encoding.Default;

                b = encoding.GetBytes(headers);

                message = new Independentsoft.Email.Mime.Message(b);

                message.BodyParts.Clear();
                message.To.Clear();
                message.Cc.Clear();
                message.Bcc.Clear();
              
            }

            // Each recipient becomes a mailbox. The name is the non-empty display name, else the
            // SMTP address, else EmailAddress. The address is the SMTP address, else EmailAddress.
            // For example, an empty display name with SmtpAddress "a@b" gives name "a@b" and
            // address "a@b".
            for (int i = 0; i < Recipients.Count; i++)
            {
                Mailbox mailbox = new Mailbox();

                if (Recipients[i].DisplayName != null && Recipients[i].DisplayName.Length > 0)
                {
                    mailbox.Name = Recipients[i].DisplayName;
                }
                else if (Recipients[i].SmtpAddress != null)
                {
                    mailbox.Name = Recipients[i].SmtpAddress;
                }
                else
                {
                    mailbox.Name = Recipients[i].EmailAddress;
                }

                if (Recipients[i].SmtpAddress != null)
                {
                    mailbox.EmailAddress = Recipients[i].SmtpAddress;
                }
                else
                {
                    mailbox.EmailAddress = Recipients[i].EmailAddress;
                }

                // Recipients whose type is not To, Cc or Bcc are not added to any list.
                if (Recipients[i].RecipientType == Independentsoft.Msg.RecipientType.To)
                {
                    message.To.Add(mailbox);
                }
                else if (Recipients[i].RecipientType == Independentsoft.Msg.RecipientType.Cc)
                {
                    message.Cc.Add(mailbox);
                }
                else if (Recipients[i].RecipientType == Independentsoft.Msg.RecipientType.Bcc)
                {
                    message.Bcc.Add(mailbox);
                }
            }

            // From is built only when it is still null, so a sender parsed from the transport
            // headers is kept.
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

                // The account name is used as the address only when it contains "@"; otherwise the
                // sender's email address is used.
                if(InternetAccountName != null)
                {
                    if(InternetAccountName.Contains("@"))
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

            // Subject and Date always overwrite any values parsed from the transport headers.
            message.Subject = Subject;
            message.Date = ClientSubmitTime;
            // message is the top-level container, multipart is the inner mixed container, and
            // alternativePart holds the text alternatives.
            message.ContentType = new ContentType("multipart", "mixed");
            multipart = new BodyPart();
            multipart.ContentType = new ContentType("multipart", "mixed");
            alternativePart = new BodyPart();
            alternativePart.ContentType = new ContentType("multipart", "alternative");

            // Plain text is added before HTML. By the MIME rule that the last alternative is
            // preferred, readers that can show HTML will choose it.
            if (Body != null && Body.Length > 0)
            {
                BodyPart textPart = new BodyPart();
                textPart.ContentType = new ContentType("text", "plain", "utf-8");
                textPart.ContentTransferEncoding = ContentTransferEncoding.QuotedPrintable;
                textPart.Body = Body;
                alternativePart.BodyParts.Add(textPart);
            }

            string htmlBody = BodyHtmlText;

            if (htmlBody != null && htmlBody.Length > 0)
            {
                // UTF-8 is the decoder used when the HTML declares no charset or declares one the
                // platform does not know; the declared charset text is still written into the
                // part's content type either way.
                Encoding enc = Encoding.UTF8;
                string characterSet = "utf-8";

                int charsetIndex = htmlBody.IndexOf("charset=\"");

                if (charsetIndex > 0)
                {
                    // The search starts after `charset="`, so it finds the closing quote; for
                    // `charset="x"` at index 10 the end is 20 and the name is "x".
                    int charsetIndexEnd = htmlBody.IndexOf("\"", charsetIndex + 9);

                    if (charsetIndexEnd != -1)
                    {
                        // If GetEncoding throws for an unknown name, the empty catch keeps UTF-8
                        // as the decoder.
                        characterSet = htmlBody.Substring(charsetIndex + 9, charsetIndexEnd - charsetIndex - 9);

                        try
                        {
                            enc = Encoding.GetEncoding(characterSet);
                        }
                        catch
                        {

                        }
                    }
                }

                BodyPart htmlPart = new BodyPart();

                byte[] bytes = BodyHtml;

                // When the message encoding is Unicode and the raw HTML bytes are valid UTF-8,
                // they are decoded as UTF-8 and labelled utf-8. This overrides any charset found
                // in the markup.
                if (Encoding == Encoding.Unicode && bytes != null && Utf8Validator.ValidateBytes(bytes, bytes.Length))
                {
                    enc = Encoding.UTF8;
                    characterSet = "utf-8";
                }

                // With Unicode encoding, the raw bytes are decoded with the chosen encoding.
                // Otherwise the HTML text string is used as is, while the content type still
                // carries the charset found in it.
                if (Encoding == Encoding.Unicode && bytes != null)
                {
                    htmlPart.Body = enc.GetString(bytes, 0, bytes.Length);
                }
                else
                {
                    htmlPart.Body = htmlBody;
                }

                htmlPart.ContentType = new ContentType("text", "html", characterSet);
                htmlPart.ContentTransferEncoding = ContentTransferEncoding.QuotedPrintable;
                alternativePart.BodyParts.Add(htmlPart);
            }

            // The alternative part is added only when it holds text or HTML, which avoids an empty
            // multipart.
            if (alternativePart.BodyParts.Count > 0)
            {
                multipart.BodyParts.Add(alternativePart);
            }

            // Collects ordinary attachments, which are appended at the top level after the inner
            // container.
            List<Independentsoft.Email.Mime.Attachment> bodyParts = new List<Independentsoft.Email.Mime.Attachment>();

            for (int i = 0; i < Attachments.Count; i++)
            {
                if (Attachments[i].EmbeddedMessage != null)
                {
                    // This is the same ContentType object as the message's, so the two assignments
                    // below keep the top-level type multipart/mixed for every item with a nested
                    // message.
                    ContentType contentType = message.ContentType;
					Independentsoft.Email.Mime.Message embeddedMessage = Attachments[i].EmbeddedMessage.ConvertToMimeMessage();

                    contentType.Type = "multipart";
                    contentType.SubType = "mixed";
                    ContentType thisPartContentType = new ContentType("application", "octet-stream");
                    thisPartContentType.Parameters.Add(new Parameter("name", "\"" + embeddedMessage.GetFileName() + "\""));

                    BodyPart bodyPart = new BodyPart();
                    // The nested message is serialized to text and sent as an
                    // application/octet-stream attachment. It is added to the top level during the
                    // loop, so these parts come before the inner multipart and the ordinary
                    // attachments.
                    bodyPart.Body = embeddedMessage.ToString();
                    bodyPart.ContentType = thisPartContentType;

                    ContentDisposition disposition = new ContentDisposition(ContentDispositionType.Attachment);
                    disposition.Parameters.Add(new Parameter("filename", "\"" + embeddedMessage.GetFileName() + "\""));
                    bodyPart.ContentDisposition = disposition;


                    message.ContentType = contentType;

                    message.BodyParts.Add(bodyPart);
                }
                else
                {
                    // Every other attachment is wrapped around its raw bytes.
                    Independentsoft.Email.Mime.Attachment bodyPart = new Independentsoft.Email.Mime.Attachment(Attachments[i].GetBytes());

                    if (Attachments[i].MimeTag != null)
                    {
                        bodyPart.ContentType = new ContentType(Attachments[i].MimeTag);
                    }

                    if (Attachments[i].ContentId != null)
                    {
                        // The Content-ID is wrapped in angle brackets, so "img1" becomes "<img1>".
                        // The source attachment's ContentId is changed too. The two checks stop a
                        // second conversion from adding brackets again.
                        if (!Attachments[i].ContentId.StartsWith("<"))
                        {
                            Attachments[i].ContentId = "<" + Attachments[i].ContentId;
                        }

                        if (!Attachments[i].ContentId.EndsWith(">"))
                        {
                            Attachments[i].ContentId = Attachments[i].ContentId + ">";
                        }

                        bodyPart.ContentID = Attachments[i].ContentId;
                    }

                    bodyPart.ContentLocation = Attachments[i].ContentLocation;

                    // The part name prefers the long file name, then the display name, then the
                    // short file name. If all three are null, no name is set.
                    if (Attachments[i].LongFileName != null)
                    {
                        bodyPart.Name = Attachments[i].LongFileName;
                    }
                    else if (Attachments[i].DisplayName != null)
                    {
                        bodyPart.Name = Attachments[i].DisplayName;
                    }
                    else if (Attachments[i].FileName != null)
                    {
                        bodyPart.Name = Attachments[i].FileName;
                    }

                    // Parts with a Content-ID, a Content-Location or an inline disposition go into
                    // the inner container beside the body text, where the HTML can reference them.
                    // All other parts go to the top level.
                    if (bodyPart.ContentID != null || bodyPart.ContentLocation != null || (bodyPart.ContentDisposition != null && bodyPart.ContentDisposition.Type == ContentDispositionType.Inline))
                    {
                        multipart.BodyParts.Add(bodyPart);
                    }
                    else
                    {
                        bodyParts.Add(bodyPart);
                    }
                }
            }

            // The inner container is added only if it holds something, so a message with no text
            // and no inline parts carries only its other parts.
            if (multipart.BodyParts.Count > 0)
            {
                message.BodyParts.Add(multipart);
            }

            for (int i = 0; i < bodyParts.Count; i++)
            {
                message.BodyParts.Add(bodyParts[i]);
            }

            return message;
		}


        /// <summary>
        /// Joins each of the four address lists with "; " and replaces the matching header. For
        /// example, To mailboxes a and b give "a; b". A null entry is skipped but keeps its
        /// separator, so [a, null, c] gives "a; ; c".
        /// </summary>
        private void FixMimeMessageHeaders(Independentsoft.Email.Mime.Message message)
        {
            string to = "";

            for (int i = 0; i < message.To.Count; i++)
            {
                if (message.To[i] != null)
                {
                    to += message.To[i].ToString();
                }

                if (i < message.To.Count - 1)
                {
                    to += "; ";
                }
            }

            string cc = "";

            for (int i = 0; i < message.Cc.Count; i++)
            {
                if (message.Cc[i] != null)
                {
                    cc += message.Cc[i].ToString();
                }

                if (i < message.Cc.Count - 1)
                {
                    cc += "; ";
                }
            }

            string bcc = "";

            for (int i = 0; i < message.Bcc.Count; i++)
            {
                if (message.Bcc[i] != null)
                {
                    bcc += message.Bcc[i].ToString();
                }

                if (i < message.Bcc.Count - 1)
                {
                    bcc += "; ";
                }
            }

            string replyTo = "";

            for (int i = 0; i < message.ReplyTo.Count; i++)
            {
                if (message.ReplyTo[i] != null)
                {
                    replyTo += message.ReplyTo[i].ToString();
                }

                if (i < message.ReplyTo.Count - 1)
                {
                    replyTo += "; ";
                }
            }

            // An empty list leaves any existing header unchanged. Otherwise the old header is
            // removed before the new one is added, so only one header of each kind remains.
            if (to.Length > 0)
            {
                Header header = new Header(StandardHeader.To, to);

                message.Headers.Remove(StandardHeader.To);
                message.Headers.Add(header);
            }

            if (cc.Length > 0)
            {
                Header header = new Header(StandardHeader.Cc, cc);

                message.Headers.Remove(StandardHeader.Cc);
                message.Headers.Add(header);
            }

            if (bcc.Length > 0)
            {
                Header header = new Header(StandardHeader.Bcc, bcc);

                message.Headers.Remove(StandardHeader.Bcc);
                message.Headers.Add(header);
            }

            if (replyTo.Length > 0)
            {
                Header header = new Header(StandardHeader.ReplyTo, replyTo);

                message.Headers.Remove(StandardHeader.ReplyTo);
                message.Headers.Add(header);
            }
         
        }
	}
}
