/*
 * Gives a message get/set properties over private fields and fills them from a parsed MIME
 * message. Convert copies the headers into one transport header string. It turns the To, Cc and
 * Bcc mailboxes into SMTP recipients and "; "-joined display lists, maps priority headers, and
 * picks the sender. It takes the plain and HTML bodies either from the top-level content or from
 * the flat part list that GetAllBodyParts builds. Entry IDs for recipients and sender come from
 * ConvertToEntryId. BodyRtf wraps raw RTF in a checksummed header on write and decompresses the
 * stored bytes on read.
 */
using System;
using System.Text;
using System.IO;
using Independentsoft.Email.Mime;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        /// <summary>
        /// Convert sets this to UTF-16 (Encoding.Unicode) as its last step, so any value set before
        /// a conversion is replaced.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return messageEncoding;
            }
            set
            {
                messageEncoding = value;
            }
        }

        public string MessageClass
        {
            get
            {
                return messageClass;
            }
            set
            {
                messageClass = value;
            }
        }

        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
            }
        }

        public string SubjectPrefix
        {
            get
            {
                return subjectPrefix;
            }
            set
            {
                subjectPrefix = value;
            }
        }

        public string ConversationTopic
        {
            get
            {
                return conversationTopic;
            }
            set
            {
                conversationTopic = value;
            }
        }

        public string DisplayBcc
        {
            get
            {
                return displayBcc;
            }
            set
            {
                displayBcc = value;
            }
        }

        public string DisplayCc
        {
            get
            {
                return displayCc;
            }
            set
            {
                displayCc = value;
            }
        }

        /// <summary>
        /// Convert appends to this rather than resetting it, so a value already present gets the
        /// recipient names added after it without a separator; a null start simply becomes the
        /// first name.
        /// </summary>
        public string DisplayTo
        {
            get
            {
                return displayTo;
            }
            set
            {
                displayTo = value;
            }
        }

        public string OriginalDisplayTo
        {
            get
            {
                return originalDisplayTo;
            }
            set
            {
                originalDisplayTo = value;
            }
        }

        public string ReplyTo
        {
            get
            {
                return replyTo;
            }
            set
            {
                replyTo = value;
            }
        }

        public string NormalizedSubject
        {
            get
            {
                return normalizedSubject;
            }
            set
            {
                normalizedSubject = value;
            }
        }

        public string Body
        {
            get
            {
                return body;
            }
            set
            {
                body = value;
            }
        }

        /// <summary>
        /// Reads and writes plain RTF, while the backing field rtfCompressed holds the wrapped form
        /// that RtfCompressed exposes directly.
        /// </summary>
        public byte[] BodyRtf
        {
            get
            {
                // A null or zero-length stored buffer yields null, so the getter never passes
                // empty input to MessageUtil.Decompress.
                if (rtfCompressed != null && rtfCompressed.Length > 0)
                {
                    return MessageUtil.Decompress(rtfCompressed);
                }

                return null;
            }
            set
            {
                // Assigning null is ignored and keeps the previous rtfCompressed and RtfInSync
                // unchanged.
                if (value != null)
                {
                    using (MemoryStream stream = new MemoryStream(value.Length))
                    {
                        BinaryWriter compressedRtfWriter = new BinaryWriter(stream);

                        // The size field counts every byte after itself: raw size, magic and CRC
                        // (4 bytes each) plus the data, so a 100-byte RTF gives compSize 112,
                        // rawSize 100 and a 116-byte buffer overall.
                        uint compSize = (uint)(value.Length + 12);
                        uint rawSize = (uint)(value.Length);
                        uint magic = 0x414C454D;  /* "MELA" */

                        compressedRtfWriter.Write(compSize);
                        compressedRtfWriter.Write(rawSize);
                        compressedRtfWriter.Write(magic);

                        // The checksum covers only the RTF bytes, not the 16-byte header written
                        // before them.
                        Crc32 crc = new Crc32();
                        crc.Update(value, 0, value.Length);

                        // The field order is compSize, rawSize, magic, CRC, then the data;
                        // MessageUtil.Decompress reads this layout back when BodyRtf is read.
                        compressedRtfWriter.Write(crc.Value);
                        compressedRtfWriter.Write(value);

                        // The capacity passed to the MemoryStream is only a starting size; the
                        // stream grows to hold the header, and stream.Length gives the exact count
                        // of written bytes to copy out.
                        rtfCompressed = new byte[stream.Length];
                        Array.Copy(stream.ToArray(), 0, rtfCompressed, 0, rtfCompressed.Length);

                        // Marks the RTF as matching the other bodies because it was just set from
                        // caller-supplied RTF.
                        RtfInSync = true;
                    }
                }
            }
        }

        /// <summary>
        /// Raw access that skips the wrapping and unwrapping BodyRtf performs; bytes set here are
        /// returned unchanged.
        /// </summary>
        public byte[] RtfCompressed
        {
            get
            {
                return rtfCompressed;
            }
            set
            {
                rtfCompressed = value;
            }
        }

        public byte[] SearchKey
        {
            get
            {
                return searchKey;
            }
            set
            {
                searchKey = value;
            }
        }

        public byte[] ChangeKey
        {
            get
            {
                return changeKey;
            }
            set
            {
                changeKey = value;
            }
        }

        public byte[] EntryId
        {
            get
            {
                return entryId;
            }
            set
            {
                entryId = value;
            }
        }

        public byte[] ReadReceiptEntryId
        {
            get
            {
                return readReceiptEntryId;
            }
            set
            {
                readReceiptEntryId = value;
            }
        }

        public byte[] ReadReceiptSearchKey
        {
            get
            {
                return readReceiptSearchKey;
            }
            set
            {
                readReceiptSearchKey = value;
            }
        }

        public DateTime CreationTime
        {
            get
            {
                return creationTime;
            }
            set
            {
                creationTime = value;
            }
        }

        public DateTime LastModificationTime
        {
            get
            {
                return lastModificationTime;
            }
            set
            {
                lastModificationTime = value;
            }
        }

        public DateTime MessageDeliveryTime
        {
            get
            {
                return messageDeliveryTime;
            }
            set
            {
                messageDeliveryTime = value;
            }
        }

        public DateTime ClientSubmitTime
        {
            get
            {
                return clientSubmitTime;
            }
            set
            {
                clientSubmitTime = value;
            }
        }

        public DateTime DeferredDeliveryTime
        {
            get
            {
                return deferredDeliveryTime;
            }
            set
            {
                deferredDeliveryTime = value;
            }
        }

        public DateTime ProviderSubmitTime
        {
            get
            {
                return providerSubmitTime;
            }
            set
            {
                providerSubmitTime = value;
            }
        }

        public DateTime ReportTime
        {
            get
            {
                return reportTime;
            }
            set
            {
                reportTime = value;
            }
        }

        public DateTime LastVerbExecutionTime
        {
            get
            {
                return lastVerbExecutionTime;
            }
            set
            {
                lastVerbExecutionTime = value;
            }
        }

        public string ReportText
        {
            get
            {
                return reportText;
            }
            set
            {
                reportText = value;
            }
        }

        public string CreatorName
        {
            get
            {
                return creatorName;
            }
            set
            {
                creatorName = value;
            }
        }

        public string LastModifierName
        {
            get
            {
                return lastModifierName;
            }
            set
            {
                lastModifierName = value;
            }
        }

        public string InternetMessageId
        {
            get
            {
                return internetMessageId;
            }
            set
            {
                internetMessageId = value;
            }
        }

        public string InReplyTo
        {
            get
            {
                return inReplyTo;
            }
            set
            {
                inReplyTo = value;
            }
        }

        public string InternetReferences
        {
            get
            {
                return internetReferences;
            }
            set
            {
                internetReferences = value;
            }
        }

        /// <summary>
        /// The setter narrows to uint with a cast, so in an unchecked context a value outside 0 to
        /// 4294967295 wraps, for example -1 is stored as 4294967295; the same holds for IconIndex,
        /// Size and InternetCodePage.
        /// </summary>
        public long MessageCodePage
        {
            get
            {
                return messageCodePage;
            }
            set
            {
                messageCodePage = (uint)value;
            }
        }

        public long IconIndex
        {
            get
            {
                return iconIndex;
            }
            set
            {
                iconIndex = (uint)value;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = (uint)value;
            }
        }

        /// <summary>
        /// Convert sets this from the charset of the HTML or plain body it picks, or to 65001 when
        /// that body has no charset.
        /// </summary>
        public long InternetCodePage
        {
            get
            {
                return internetCodePage;
            }
            set
            {
                internetCodePage = (uint)value;
            }
        }

        /// <summary>
        /// A null message leaves every property unchanged. Otherwise the header string is rebuilt
        /// from scratch, but recipients, attachments and display lists are appended to whatever the
        /// object already holds.
        /// </summary>
        private void Convert(Independentsoft.Email.Mime.Message message)
        {
            if (message != null)
            {
                transportMessageHeaders = "";
                // Called before the header loop, so the transport header text is built from the
                // headers as they stand after this call.
                FixMimeMessageHeaders(message);

                foreach (Independentsoft.Email.Mime.Header header in message.Headers)
                {
                    // Each header's text is followed by the string ch.hgy(18725) returns,
                    // including after the last header.
                    transportMessageHeaders = transportMessageHeaders + header.ToString() + ch.hgy(18725);
                }

                // Each To mailbox becomes one SMTP recipient whose display name falls back to the
                // bare address when the name is null or empty; for To "Ann" <a@x> and <b@y>,
                // DisplayTo gains "Ann; b@y".
                for (int i = 0; i < message.To.Count; i++)
                {
                    Mailbox to = message.To[i];
                    Recipient recipient = new Recipient();
                    recipient.RecipientType = RecipientType.To;
                    // ConvertToEntryId is called even when the address is null, which still yields
                    // a 36-byte ID built from the fixed header and the text "/;CN=\0".
                    recipient.EntryId = ConvertToEntryId(to.EmailAddress);

                    if (to.Name != null && to.Name.Length > 0)
                    {
                        recipient.DisplayName = to.Name;
                        DisplayTo += to.Name;
                    }
                    else
                    {
                        recipient.DisplayName = to.EmailAddress;
                        DisplayTo += to.EmailAddress;
                    }

                    // The separator goes only between entries, so a single recipient adds no
                    // trailing "; ".
                    if (i < message.To.Count - 1)
                    {
                        DisplayTo += "; ";
                    }

                    recipient.AddressType = "SMTP";
                    recipient.EmailAddress = to.EmailAddress;
                    Recipients.Add(recipient);
                }

                // Same conversion as the To loop, with Cc type and DisplayCc as the joined list.
                for (int i = 0; i < message.Cc.Count; i++)
                {
                    Mailbox cc = message.Cc[i];
                    Recipient recipient = new Recipient();
                    recipient.RecipientType = RecipientType.Cc;
                    recipient.EntryId = ConvertToEntryId(cc.EmailAddress);

                    if (cc.Name != null && cc.Name.Length > 0)
                    {
                        recipient.DisplayName = cc.Name;
                        DisplayCc += cc.Name;
                    }
                    else
                    {
                        recipient.DisplayName = cc.EmailAddress;
                        DisplayCc += cc.EmailAddress;
                    }

                    if (i < message.Cc.Count - 1)
                    {
                        DisplayCc += "; ";
                    }

                    recipient.AddressType = "SMTP";
                    recipient.EmailAddress = cc.EmailAddress;

                    Recipients.Add(recipient);
                }

                // Same conversion again for Bcc mailboxes, building DisplayBcc.
                for (int i = 0; i < message.Bcc.Count; i++)
                {
                    Mailbox bcc = message.Bcc[i];
                    Recipient recipient = new Recipient();
                    recipient.RecipientType = RecipientType.Bcc;
                    recipient.EntryId = ConvertToEntryId(bcc.EmailAddress);

                    if (bcc.Name != null && bcc.Name.Length > 0)
                    {
                        recipient.DisplayName = bcc.Name;
                        DisplayBcc += bcc.Name;
                    }
                    else
                    {
                        recipient.DisplayName = bcc.EmailAddress;
                        DisplayBcc += bcc.EmailAddress;
                    }

                    if (i < message.Bcc.Count - 1)
                    {
                        DisplayBcc += "; ";
                    }

                    recipient.AddressType = "SMTP";
                    recipient.EmailAddress = bcc.EmailAddress;

                    Recipients.Add(recipient);
                }

                // The Date header is the only source of creation, delivery and submit times, so
                // all three come out equal.
                CreationTime = message.Date;
                MessageDeliveryTime = message.Date;
                ClientSubmitTime = message.Date;

                InternetMessageId = message.MessageID;

                // The checks run in a fixed order and the first match wins: X-Priority, then
                // X-MSMail-Priority, then Importance. With X-Priority "3 (Normal)" and Importance
                // "high", the first four fail and the fifth sets High. If none match, Priority and
                // Importance keep their earlier values.
                if (message.Headers["X-Priority"] != null && message.Headers["X-Priority"].Value != null && message.Headers["X-Priority"].Value.ToLower() == "1 (highest)")
                {
                    Priority = Priority.High;
                    Importance = Importance.High;
                }
                else if (message.Headers["X-Priority"] != null && message.Headers["X-Priority"].Value != null && message.Headers["X-Priority"].Value.ToLower() == "5 (lowest)")
                {
                    Priority = Priority.Low;
                    Importance = Importance.Low;
                }
                else if (message.Headers["X-MSMail-Priority"] != null && message.Headers["X-MSMail-Priority"].Value != null && message.Headers["X-MSMail-Priority"].Value == "High")
                {
                    Priority = Priority.High;
                    Importance = Importance.High;
                }
                else if (message.Headers["X-MSMail-Priority"] != null && message.Headers["X-MSMail-Priority"].Value != null && message.Headers["X-MSMail-Priority"].Value == "Low")
                {
                    Priority = Priority.Low;
                    Importance = Importance.Low;
                }
                else if (message.Headers["Importance"] != null && message.Headers["Importance"].Value != null && message.Headers["Importance"].Value.ToLower() == "high")
                {
                    Priority = Priority.High;
                    Importance = Importance.High;
                }
                else if (message.Headers["Importance"] != null && message.Headers["Importance"].Value != null && message.Headers["Importance"].Value.ToLower() == "low")
                {
                    Priority = Priority.Low;
                    Importance = Importance.Low;
                }

                // The Sender header takes precedence over From for the sender fields, and From is
                // used only when Sender is absent.
                if (message.Sender != null)
                {
                    // An empty or null display name falls back to the address, so SenderName is
                    // null only if the address is null as well.
                    if (message.Sender.Name != null && message.Sender.Name.Length > 0)
                    {
                        SenderName = message.Sender.Name;
                    }
                    else
                    {
                        SenderName = message.Sender.EmailAddress;
                    }

                    SenderEmailAddress = message.Sender.EmailAddress;
                    SenderAddressType = "SMTP";

                    // The entry ID is skipped for a null address, unlike the recipient loops.
                    if (message.Sender.EmailAddress != null)
                    {
                        SenderEntryId = ConvertToEntryId(message.Sender.EmailAddress);
                    }
                }
                else if (message.From != null)
                {
                    if (message.From.Name != null && message.From.Name.Length > 0)
                    {
                        SenderName = message.From.Name;
                    }
                    else
                    {
                        SenderName = message.From.EmailAddress;
                    }

                    SenderEmailAddress = message.From.EmailAddress;
                    SenderAddressType = "SMTP";

                    if (message.From.EmailAddress != null)
                    {
                        SenderEntryId = ConvertToEntryId(message.From.EmailAddress);
                    }
                }

                // The sent-representing fields always come from From, even when Sender filled the
                // sender fields, and the name is copied as is, with no fallback to the address.
                if (message.From != null)
                {
                    this.sentRepresentingEmailAddress = message.From.EmailAddress;
                    this.sentRepresentingName = message.From.Name;
                    this.sentRepresentingAddressType = "SMTP";
                }

                Subject = message.Subject;
                BodyPartList bodyParts = new BodyPartList();

                // A message with no Content-Type is treated as plain text and its body is taken as
                // is.
                if (message.ContentType == null)
                {
                    Body = message.Body;
                }
                else if (message.ContentType != null && message.ContentType.Type != null && message.ContentType.Type.ToLower() == "text" && message.ContentType.SubType != null && message.ContentType.SubType.ToLower() == "plain")
                {
                    Body = message.Body;
                }
                else if (message.ContentType != null && message.ContentType.Type != null && message.ContentType.Type.ToLower() == "text" && message.ContentType.SubType != null && message.ContentType.SubType.ToLower() == "html")
                {
                    if (message.ContentType.CharSet != null)
                    {
                        Encoding contentEncoding = MimeUtil.GetEncoding(message.ContentType.CharSet);
                        InternetCodePage = contentEncoding.CodePage;

                        if (message.Body != null)
                        {
                            BodyHtml = MimeUtil.GetEncoding(message.ContentType.CharSet).GetBytes(message.Body);
                        }
                    }
                    else
                    {
                        InternetCodePage = 65001; //UTF-8
                        BodyHtmlText = message.Body;
                    }
                }
                else
                {
                    // For any other content type, every nested part is flattened first, children
                    // before their container, and the loop below then scans them in that order.
                    BodyPartList allBodyPart = GetAllBodyParts(message.BodyParts);

                    foreach (BodyPart part in allBodyPart)
                    {
                        bodyParts.Add(part);
                    }

                    foreach (BodyPart part in bodyParts)
                    {
                        // Only inline plain parts count, meaning no Content-Disposition or one
                        // whose Type equals 0; attached text files are skipped here and handled as
                        // attachments.
                        if (part.ContentType != null && part.ContentType.Type != null && part.ContentType.Type.ToLower() == "text" && part.ContentType.SubType != null && part.ContentType.SubType.ToLower() == "plain" && (part.ContentDisposition == null || part.ContentDisposition.Type == 0))
                        {
                            // The first qualifying plain part wins, and later plain parts are
                            // ignored once Body is set.
                            if (Body == null)
                            {
                                if (part.ContentType.CharSet != null)
                                {
                                    Encoding contentEncoding = MimeUtil.GetEncoding(part.ContentType.CharSet);
                                    InternetCodePage = contentEncoding.CodePage;
                                    Body = part.Body;
                                }
                                else
                                {
                                    InternetCodePage = 65001; //UTF-8
                                    Body = part.Body;
                                }
                            }
                        }
                        else if (part.ContentType != null && part.ContentType.Type != null && part.ContentType.Type.ToLower() == "text" && part.ContentType.SubType != null && part.ContentType.SubType.ToLower() == "html" && (part.ContentDisposition == null || part.ContentDisposition.Type == 0))
                        {

                            if (part.ContentType.CharSet != null)
                            {
                                Encoding contentEncoding = MimeUtil.GetEncoding(part.ContentType.CharSet);
                                InternetCodePage = contentEncoding.CodePage;

                                if (part.Body != null)
                                {
                                    BodyHtml = MimeUtil.GetEncoding(part.ContentType.CharSet).GetBytes(part.Body);
                                }
                            }
                            else
                            {
                                InternetCodePage = 65001;
                                BodyHtmlText = part.Body;
                            }
                        }
                    }
                }

                // Each MIME attachment becomes a message attachment carrying its name, bytes,
                // Content-ID and Content-Location.
                Independentsoft.Email.Mime.Attachment[] attachments = message.GetAttachments(true);

                for (int i = 0; i < attachments.Length; i++)
                {
                    Attachment attachment = new Attachment(attachments[i].Name, attachments[i].GetBytes());
                    attachment.ContentId = attachments[i].ContentID;
                    attachment.ContentLocation = attachments[i].ContentLocation;

                    // When both the file name and the display name come out null, the
                    // Content-Description, if present, fills both.
                    if (attachment.FileName == null && attachment.DisplayName == null)
                    {
                        if (attachments[i].ContentDescription != null)
                        {
                            attachment.FileName = attachments[i].ContentDescription;
                            attachment.DisplayName = attachments[i].ContentDescription;
                        }
                    }

                    this.Attachments.Add(attachment);
                }

                Encoding = System.Text.Encoding.Unicode;
            }
        }

        /// <summary>
        /// Recursively flattens a part tree depth-first, adding each part's descendants before the
        /// part itself. For a container holding parts A and B, the result is A, B, container.
        /// Containers stay in the list, so callers must filter by content type. An empty list
        /// returns an empty list.
        /// </summary>
        private static BodyPartList GetAllBodyParts(BodyPartList bodyParts)
        {
            BodyPartList all = new BodyPartList();

            foreach (BodyPart part in bodyParts)
            {
                if (part.BodyParts.Count > 0)
                {
                    BodyPartList embedded = GetAllBodyParts(part.BodyParts);

                    foreach (BodyPart embeddedPart in embedded)
                    {
                        all.Add(embeddedPart);
                    }
                }

                all.Add(part);
            }

            return all;
        }

        /// <summary>
        /// Builds an entry ID by appending the UTF-16 text address + "/;CN=" + address + "\0" to a
        /// fixed 24-byte prefix. For "a@b", the text has 12 characters, which is 24 bytes, so the
        /// ID is 48 bytes. A null address concatenates as empty, leaving "/;CN=\0".
        /// </summary>
        private static byte[] ConvertToEntryId(string emailAddress)
        {
            string name = emailAddress + "/;CN=" + emailAddress + "\0";

            byte[] header = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x81, 0x2B, 0x1F, 0xA4, 0xBE, 0xA3, 0x10, 0x19, 0x9D, 0x6E, 0x00, 0xDD, 0x01, 0x0F, 0x54, 0x02, 0x00, 0x00, 0x01, 0x80 };

            byte[] footer = System.Text.Encoding.Unicode.GetBytes(name);

            // The result is sized exactly as the prefix plus the encoded name, with no padding or
            // length field.
            byte[] entryId = new byte[header.Length + footer.Length];

            Array.Copy(header, 0, entryId, 0, header.Length);
            Array.Copy(footer, 0, entryId, header.Length, footer.Length);

            return entryId;
        }
    }
}
