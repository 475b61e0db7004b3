/*
 * Builds a MIME message from this message's transport headers, recipients, sender, subject, plain
 * and HTML bodies and attachments. The root is multipart/mixed and can hold three kinds of part.
 * Embedded messages are converted by calling ConvertToMimeMessage on them and become
 * message/rfc822 parts. A multipart/related part holds a multipart/alternative body part and the
 * inline attachments. The remaining attachments follow as ordinary parts. Helpers match a 16-byte
 * block against a list, and rewrite the To, Cc, Bcc and Reply-To headers from a message's mailbox
 * lists.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Msg
{
	/// <summary>
	/// Represents a email message.
	/// </summary>
	public partial class Message
	{
		/// <summary>
		/// Returns the index of the first item whose first 16 bytes equal the first 16 bytes of
		/// source, or -1 for an empty list, a null source or no match. Both source and each
		/// compared item must hold at least 16 bytes, or indexing throws.
		/// </summary>
		private static int FindMatchingBlockIndex(byte[] source, IList<byte[]> items)
		{
			for (int j = 0; j < items.Count; j++)
			{
				byte[] item = items[j];

				if(source == null)
				{
					break;
				}

				bool match = true;

				for (int i = 0; i < 16; ++i)
				{
					if (source[i] != item[i])
					{
						match = false;
						break;
					}
				}

				if(match)
				{
					return j;
				}
			}

			return -1;
		}

		/// <summary>
		/// Public entry point for the conversion; BuildMimeMessage also calls it on each embedded
		/// message, so nested messages convert the same way.
		/// </summary>
		public Independentsoft.Email.Mime.Message ConvertToMimeMessage()
		{
			return BuildMimeMessage();
		}
		
		private Independentsoft.Email.Mime.Message BuildMimeMessage()
		{
			Independentsoft.Email.Mime.Message messageRfc822 = new Independentsoft.Email.Mime.Message();

			// The stored transport headers are parsed as a header-only MIME message so that their
			// headers carry over. Its recipient lists and body parts are then cleared because both
			// are rebuilt below from this message's own data.
			if (TransportMessageHeaders != null)
			{
				String headers = TransportMessageHeaders;

				// Makes the last header line end with a line break like the lines before it before
				// the text is parsed.
				if (headers.EndsWith("\r\n") == false)
				{
					headers += "\r\n";
				}

				// Non-ASCII characters in the headers are turned into bytes with the platform
				// default encoding, so their result depends on that encoding.
				Encoding encoding = Encoding.Default;
				byte[] headersBytes = encoding.GetBytes(headers);
				messageRfc822 = new Independentsoft.Email.Mime.Message(headersBytes);
				messageRfc822.Cc.Clear();
				messageRfc822.BodyParts.Clear();
				messageRfc822.To.Clear();
				messageRfc822.Bcc.Clear();
			}

			for (int i = 0; (i < Recipients.Count); i++)
			{

				Independentsoft.Email.Mime.Mailbox mailbox = new Independentsoft.Email.Mime.Mailbox();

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

				// Recipients whose type is not To, Cc or Bcc are left out of the MIME message.
				if(Recipients[i].RecipientType == Independentsoft.Msg.RecipientType.To)
				{
					messageRfc822.To.Add(mailbox);
				}
				else if(Recipients[i].RecipientType == Independentsoft.Msg.RecipientType.Cc)
				{
					messageRfc822.Cc.Add(mailbox);
				}
				else if(Recipients[i].RecipientType == Independentsoft.Msg.RecipientType.Bcc)
				{
					messageRfc822.Bcc.Add(mailbox);
				}
			}


			// A From mailbox is built only when the parsed headers gave none, which includes the
			// case with no transport headers at all.
			if(messageRfc822.From == null)
			{
				Independentsoft.Email.Mime.Mailbox from = new Independentsoft.Email.Mime.Mailbox();

				if (SenderName != null && SenderName.Length > 0)
				{
					from.Name = SenderName;
				}
				else
				{
					from.Name = SenderEmailAddress;
				}

				// InternetAccountName becomes the sender address only when it contains "@";
				// otherwise SenderEmailAddress is used.
				if(InternetAccountName != null)
				{
					if(InternetAccountName.Contains("@"))
					{
						from.EmailAddress = InternetAccountName;
					}
					else
					{
						from.EmailAddress = SenderEmailAddress;
					}
				}
				else
				{
					from.EmailAddress = SenderEmailAddress;
				}
				
				messageRfc822.From = from;
			}
			
			messageRfc822.Subject = Subject;
			
			// part collects the alternative text and HTML bodies, and messagePart wraps it
			// together with the inline attachments.
			Independentsoft.Email.Mime.BodyPart part = new Independentsoft.Email.Mime.BodyPart();
			part.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "alternative");

			Independentsoft.Email.Mime.BodyPart messagePart = new Independentsoft.Email.Mime.BodyPart();
			messagePart.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "related");
			
			messageRfc822.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "mixed");
			// The date is always taken from ClientSubmitTime, replacing any date read from the
			// transport headers.
			messageRfc822.Date = ClientSubmitTime;

			if (this.Body != null && this.Body.Length > 0)
			{
				Independentsoft.Email.Mime.BodyPart bodyAttachment = new Independentsoft.Email.Mime.BodyPart();
				bodyAttachment.ContentType = new Independentsoft.Email.Mime.ContentType("text", "plain", "UTF-8");
				bodyAttachment.ContentTransferEncoding = Independentsoft.Email.Mime.ContentTransferEncoding.QuotedPrintable;
				bodyAttachment.Body = this.Body;
				part.BodyParts.Add(bodyAttachment);
			}

			String bodyHtmlString = this.BodyHtmlText;

			// The charset defaults to UTF-8 unless the HTML carries a meta content-type charset.
			// Example: text/html; charset=iso-8859-1" yields iso-8859-1, the text between
			// "charset=" (8 characters) and the next quote.
			if (bodyHtmlString != null && bodyHtmlString.Length > 0)
			{
                Encoding htmlEncoding = Encoding.UTF8;
				String htmlBoundary = "UTF-8";

				int index = bodyHtmlString.IndexOf("content-type\" content=\"text/html; charset=");

				// The check is index > 0, so a match at position 0 is not used.
				if (index > 0)
				{
					index = bodyHtmlString.IndexOf("charset=", index);
					int index1 = bodyHtmlString.IndexOf("\"", index);

					if (index1 != -1)
					{
						htmlBoundary = bodyHtmlString.Substring(index + 8, index1 - index - 8);

						try
						{
							// If the charset name is not known, the exception is swallowed and
							// decoding stays UTF-8.
							htmlEncoding = System.Text.Encoding.GetEncoding(htmlBoundary);
						}
						catch
						{
						}
					}
				}


				Independentsoft.Email.Mime.BodyPart bodyHtml = new Independentsoft.Email.Mime.BodyPart();
				byte[] bodyHtmlBytes = this.BodyHtml;

				// For a Unicode message with raw HTML bytes, the body is decoded again from those
				// bytes. Bytes that pass UTF-8 validation are decoded as UTF-8 whatever the meta
				// tag says; otherwise the detected encoding is used. In every other case the
				// already decoded HTML string is used.
				if(this.Encoding == Encoding.Unicode && bodyHtmlBytes != null)
				{
					if (Utf8Validator.ValidateBytes(bodyHtmlBytes, bodyHtmlBytes.Length))
					{
						htmlEncoding = System.Text.Encoding.UTF8;
						htmlBoundary = "UTF-8";
					}

					bodyHtml.Body = htmlEncoding.GetString(bodyHtmlBytes, 0, bodyHtmlBytes.Length);
				}
				else
				{
					bodyHtml.Body = bodyHtmlString;
				}
				
				bodyHtml.ContentType = new Independentsoft.Email.Mime.ContentType("text", "html", htmlBoundary);
				bodyHtml.ContentTransferEncoding = Independentsoft.Email.Mime.ContentTransferEncoding.QuotedPrintable;
				part.BodyParts.Add(bodyHtml);
			}

			// The alternative part is added only if it holds a text or HTML body.
			if (part.BodyParts.Count > 0)
			{
				messagePart.BodyParts.Add(part);
			}

			List<Independentsoft.Email.Mime.Attachment> others=new List<Independentsoft.Email.Mime.Attachment>();
			
			for (int i = 0; (i < Attachments.Count); i++)
			{
				// An embedded message is converted recursively and wrapped as a message/rfc822
				// attachment named by its GetFileName result. It is added directly to the root at
				// once, so it comes before the related part and the ordinary attachments.
				if (Attachments[i].EmbeddedMessage != null)
				{
					Independentsoft.Email.Mime.ContentType contentType = messageRfc822.ContentType;
						
					Independentsoft.Email.Mime.Message msg = Attachments[i].EmbeddedMessage.ConvertToMimeMessage();
						
					Independentsoft.Email.Mime.ContentType ct = new Independentsoft.Email.Mime.ContentType("message", "rfc822");
					Independentsoft.Email.Mime.BodyPart submonitor = new Independentsoft.Email.Mime.BodyPart();
					submonitor.ContentType = ct;
					Independentsoft.Email.Mime.ContentDisposition cde = new Independentsoft.Email.Mime.ContentDisposition(Independentsoft.Email.Mime.ContentDispositionType.Attachment);
					cde.Parameters.Add(new Independentsoft.Email.Mime.Parameter("filename", "\"" + msg.GetFileName() + "\""));
					submonitor.ContentDisposition = cde;
					messageRfc822.BodyParts.Add(submonitor);
					submonitor.Body = msg.ToString();
						
					contentType.Type = "multipart";
					contentType.SubType="mixed";
					messageRfc822.ContentType = contentType;
					ct.Parameters.Add(new Independentsoft.Email.Mime.Parameter("name", "\"" + msg.GetFileName() + "\""));

				}
				else
				{
					Independentsoft.Email.Mime.Attachment attachment = new Independentsoft.Email.Mime.Attachment(Attachments[i].GetBytes());

					if (Attachments[i].MimeTag != null)
					{
						attachment.ContentType = new Independentsoft.Email.Mime.ContentType(Attachments[i].MimeTag);
					}

					// The ContentId is wrapped in angle brackets, for example img1 becomes <img1>.
					// The change is written back to the source attachment as well, not only to the
					// MIME copy.
					if(Attachments[i].ContentId != null)
					{
						if (Attachments[i].ContentId.StartsWith("<") == false)
						{
							Attachments[i].ContentId = "<" + Attachments[i].ContentId;
						}

						if (Attachments[i].ContentId.EndsWith(">") == false)
						{
							Attachments[i].ContentId += ">";
						}

						attachment.ContentID = Attachments[i].ContentId;
					}

					attachment.ContentLocation = Attachments[i].ContentLocation;

					// The attachment name is taken from LongFileName, else DisplayName, else
					// FileName; if all are null, no name is set.
					if(Attachments[i].LongFileName != null)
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

					// Attachments with a content ID, a content location or an inline disposition
					// go into the related part beside the bodies, where HTML can reference them.
					// All others are kept to be appended after it.
					if (attachment.ContentID != null || attachment.ContentLocation != null || (attachment.ContentDisposition != null && attachment.ContentDisposition.Type == Independentsoft.Email.Mime.ContentDispositionType.Inline))
					{
						messagePart.BodyParts.Add(attachment);
					}
					else
					{
						others.Add(attachment);
					}
				}
			}

			// The related part is added only when it holds something. A message with no bodies and
			// no inline attachments therefore has only its embedded and ordinary attachments.
			if(messagePart.BodyParts.Count > 0)
			{
				messageRfc822.BodyParts.Add(messagePart);
			}
			
			for(int i=0; i<others.Count; i++)
			{		
				 messageRfc822.BodyParts.Add(others[i]);
			}

			return messageRfc822;
		}
		
		
		/// <summary>
		/// Joins each mailbox list into one comma-separated string of their ToString forms. It
		/// replaces the matching header by removing it and then adding the new one.
		/// </summary>
		private void AddAddressHeaders(Independentsoft.Email.Mime.Message message)
		{
			String toString = "";
			String ccString = "";
			String bccString = "";
			String replyto = "";

            for (int i = 0; i < message.To.Count; i++)
            {
                // A null entry adds no text of its own.
                if(message.To[i] != null)
                {
				    toString += message.To[i].ToString();
                }

                if (i < message.To.Count - 1)
                {
                    toString += ",";
                }
            }

            for (int i = 0; i < message.Cc.Count; i++)
            {
                if(message.Cc[i] != null)
                {
				    ccString += message.Cc[i].ToString();
                }

                if (i < message.Cc.Count - 1)
                {
                    ccString += ",";
                }
            }

            for (int i = 0; i < message.Bcc.Count; i++)
            {
                if(message.Bcc[i] != null)
                {
				    bccString += message.Bcc[i].ToString();
                }

                if (i < message.Bcc.Count - 1)
                {
                    bccString += ",";
                }
            }

            for (int i = 0; i < message.ReplyTo.Count; i++)
            {
                if(message.ReplyTo[i] != null)
                {
				    replyto += message.ReplyTo[i].ToString();
                }
                
                if (i < message.ReplyTo.Count - 1)
                {
                    replyto += ",";
                }
            }

			// A header is replaced only when its list produced text; for an empty list, any header
			// already present is left unchanged.
			if (toString.Length > 0)
            {
                Independentsoft.Email.Mime.Header header = new Independentsoft.Email.Mime.Header(Independentsoft.Email.Mime.StandardHeader.To, toString);
                message.Headers.Remove(Independentsoft.Email.Mime.StandardHeader.To);
                message.Headers.Add(header);
            }

            if (ccString.Length > 0)
            {
                Independentsoft.Email.Mime.Header header = new Independentsoft.Email.Mime.Header(Independentsoft.Email.Mime.StandardHeader.Cc, ccString);
                message.Headers.Remove(Independentsoft.Email.Mime.StandardHeader.Cc);
                message.Headers.Add(header);   
            }

            if (bccString.Length > 0)
            {
                Independentsoft.Email.Mime.Header header = new Independentsoft.Email.Mime.Header(Independentsoft.Email.Mime.StandardHeader.Bcc, bccString);
                message.Headers.Remove(Independentsoft.Email.Mime.StandardHeader.Bcc);
                message.Headers.Add(header);
            }

            if (replyto.Length > 0)
            {
                Independentsoft.Email.Mime.Header header = new Independentsoft.Email.Mime.Header(Independentsoft.Email.Mime.StandardHeader.ReplyTo, replyto);
                message.Headers.Remove(Independentsoft.Email.Mime.StandardHeader.ReplyTo);
                message.Headers.Add(header);
            }
		}
	}
}
