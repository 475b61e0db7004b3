/*
 * Holds the message's text, address, binary key and time properties as plain accessors over
 * private fields, and fills those properties, recipients and attachments from a parsed MIME
 * message. BodyRtf and RtfCompressed share one buffer: setting BodyRtf wraps raw RTF bytes in a
 * header before storing them, and reading BodyRtf passes the stored buffer to
 * RTFCompressor.ConvertToRaw. GetMessage reads the headers, the To, Cc and Bcc lists, the dates,
 * the priority headers, the sender, the subject, the body parts and the attachments, in that
 * order. It uses GetAuthorEntryId for every entry id and GetBodyParts to flatten nested parts. It
 * appends to DisplayTo, DisplayCc, DisplayBcc, Recipients and Attachments rather than replacing
 * them, and sets Encoding to Unicode as its last step.
 */
using System;
using System.Text;
using System.IO;

namespace Independentsoft.Msg
{
    /// <summary>
    /// Represents a message in a Microsoft Outlook Message File (.msg). A .msg file conforms to the Compound File Binary file format.
    /// </summary>
    public partial class Message
    {
        /// <summary>
        /// Gets or sets the character set of the message.
        /// </summary>
        public Encoding Encoding
        {
            // GetMessage overwrites this with Encoding.Unicode as its final step, whatever charset
            // the MIME parts declared; the declared charsets reach InternetCodePage instead.
            get
            {
                return dxi;
            }
            set
            {
                dxi = value;
            }
        }

        /// <summary>
        /// Gets or sets the message class.
        /// </summary>
        public string MessageClass 
        { 
            get
            {
                return don;
            }
            set
            {
                don = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject of the message.
        /// </summary>
        public string Subject 
        { 
            get
            {
                return doo;
            }
            set
            {
                doo = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject prefix of the message.
        /// </summary>
        public string SubjectPrefix 
        { 
            get
            {
                return dop;
            }
            set
            {
                dop = value;
            }
        }

        /// <summary>
        /// Gets or sets the topic of the conversation.
        /// </summary>
        public string ConversationTopic 
        { 
            get
            {
                return doq;
            }
            set
            {
                doq = value;
            }
        }

        /// <summary>
        /// Gets or sets the recipients that are blind carbon-copied on the message.
        /// </summary>
        public string DisplayBcc 
        { 
            get
            {
                return dor;
            }
            // GetMessage extends this value with += instead of assigning it, so anything already
            // here stays in front of the parsed Bcc names. A null starting value acts as empty in
            // string concatenation.
            set
            {
                dor = value;
            }
        }

        /// <summary>
        /// Gets or sets the recipients that are carbon-copied on the message.
        /// </summary>
        public string DisplayCc 
        { 
            get
            {
                return dos;
            }
            set
            {
                dos = value;
            }
        }

        /// <summary>
        /// Gets or sets the recipients that are sent the message.
        /// </summary>
        public string DisplayTo 
        { 
            get
            {
                return dot;
            }
            // Filled by GetMessage as the To display names or addresses joined with "; ", appended
            // to whatever value was already set.
            set
            {
                dot = value;
            }
        }

        /// <summary>
        /// Gets or sets the original recipients that are sent the message.
        /// </summary>
        public string OriginalDisplayTo 
        { 
            get
            {
                return dou;
            }
            set
            {
                dou = value;
            }
        }

        /// <summary>
        /// Gets or sets the recipients who are to receive the message reply.
        /// </summary>
        public string ReplyTo 
        { 
            get
            {
                return dov;
            }
            set
            {
                dov = value;
            }
        }

        /// <summary>
        /// Gets or sets the normalized subject, or the subject with prefixes and encodings removed.
        /// </summary>
        public string NormalizedSubject 
        { 
            // GetMessage sets only Subject from the MIME message; NormalizedSubject and
            // SubjectPrefix keep whatever values they had before.
            get
            {
                return dow;
            }
            set
            {
                dow = value;
            }
        }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        public string Body 
        { 
            get
            {
                // Inside GetMessage a non-null Body stops later text/plain parts from being taken,
                // so only the first plain part wins while this is still null.
                return dox;
            }
            set
            {
                dox = value;
            }
        }

        /// <summary>
        /// Gets or sets the uncompressed message text in Rich Text Format (RTF)
        /// </summary>
        public byte[] BodyRtf
        {
            get
            {
                // A null or zero-length buffer returns null without calling the converter, so an
                // empty RtfCompressed never reaches RTFCompressor.
                if (doy != null && doy.Length > 0)
                {
                    // The buffer may have been built by this property's setter or assigned
                    // directly through RtfCompressed; both paths reach the same conversion.
                    return RTFCompressor.ConvertToRaw(doy);
                }

                return null;
            }
            set
            {
                // A null value leaves doy and RtfInSync as they were; there is no way to clear the
                // RTF through this setter.
                if (value != null)
                {
                    // The initial capacity is only a size hint; the stream grows as the header and
                    // data are written past it.
                    using (MemoryStream stream = new MemoryStream(value.Length))
                    {
                        BinaryWriter writer = new BinaryWriter(stream);
                        // The first field is the raw length plus 12. For a 100-byte RTF input it
                        // is 112, and the next field is 100.
                        writer.Write((UInt32)(value.Length + 12));     //total compressed size + header size
                        writer.Write((UInt32)value.Length);            //raw
                        // The format-type field written here marks how the data that follows is
                        // stored. The raw bytes are appended unchanged below, with no compression
                        // step.
                        writer.Write(0x414C454D);                      //format type
                        l checksum = new l();
                        // The value written as ehb comes from the checksum object after dlr has
                        // been given the whole raw array, from offset 0 for value.Length bytes.
                        checksum.dlr(value, 0, value.Length);
                        writer.Write(checksum.ehb);
                        writer.Write(value);
                        // The stored buffer is exactly as long as everything written: header
                        // fields plus the raw bytes, copied out of the stream's array.
                        doy = new byte[stream.Length];
                        Array.Copy(stream.ToArray(), 0, doy, 0, doy.Length);
                        // Marks the RTF as matching the other body forms once the new buffer is in
                        // place; it is set only when a non-null value was stored.
                        RtfInSync = true;
                    }
                }
            }
        }
 
        /// <summary>
        /// Gets or sets the compressed message text in Rich Text Format (RTF).
        /// </summary>
        public byte[] RtfCompressed 
        { 
            get
            {
                // Returns the stored buffer itself, with its header, and not a copy. The setter
                // keeps the reference it is given without checking its format, and BodyRtf's
                // getter later hands that same buffer to RTFCompressor.ConvertToRaw.
                return doy;
            }
            set
            {
                doy = value;
            }
        }

        /// <summary>
        /// Gets or sets the canonical representation of the message contents.
        /// </summary>
        public byte[] SearchKey 
        { 
            get
            {
                return doz;
            }
            set
            {
                doz = value;
            }
        }

        /// <summary>
        /// Gets or sets the change key of the message.
        /// </summary>
        public byte[] ChangeKey 
        { 
            get
            {
                return dpa;
            }
            set
            {
                dpa = value;
            }
        }

        /// <summary>
        /// Gets or sets the entry id of the message.
        /// </summary>
        public byte[] EntryId 
        { 
            // The entry ids built by GetAuthorEntryId go to recipients and SenderEntryId;
            // GetMessage leaves this property untouched.
            get
            {
                return dpb;
            }
            set
            {
                dpb = value;
            }
        }

        /// <summary>
        /// Gets or sets the sender's read receipt entry id.
        /// </summary>
        public byte[] ReadReceiptEntryId 
        { 
            get
            {
                return dpc;
            }
            set
            {
                dpc = value;
            }
        }

        /// <summary>
        /// Gets or sets the sender's read receipt search key.
        /// </summary>
        public byte[] ReadReceiptSearchKey 
        { 
            get
            {
                return dpd;
            }
            set
            {
                dpd = value;
            }
        }

        /// <summary>
        /// Gets or sets the date and time the message was created in the message store.
        /// </summary>
        public DateTime CreationTime 
        { 
            get
            {
                // GetMessage sets CreationTime, MessageDeliveryTime and ClientSubmitTime all from
                // the same MIME Date value.
                return dpe;
            }
            set
            {
                dpe = value;
            }
        }

        /// <summary>
        /// Gets or sets the date and time the message was last modified in the message store.
        /// </summary>
        public DateTime LastModificationTime 
        { 
            get
            {
                return dpf;
            }
            set
            {
                dpf = value;
            }
        }

        /// <summary>
        /// Gets or sets the date and time the message was delivered from the sender's Outbox to the recipient's Inbox folder.
        /// </summary>
        public DateTime MessageDeliveryTime 
        { 
            get
            {
                return dpg;
            }
            set
            {
                dpg = value;
            }
        }

        /// <summary>
        /// Gets or sets the date and time the message was submitted by the client.
        /// </summary>
        public DateTime ClientSubmitTime
        {
            get
            {
                return dph;
            }
            set
            {
                dph = value;
            }
        }

        /// <summary>
        /// Gets or sets the time when the deferred delivery message can be delivered.
        /// </summary>
        public DateTime DeferredDeliveryTime 
        { 
            get
            {
                return dpi;
            }
            set
            {
                dpi = value;
            }
        }

        /// <summary>
        /// Gets or sets the time when the message was submitted to the message store.
        /// </summary>
        public DateTime ProviderSubmitTime 
        { 
            get
            {
                return dpj;
            }
            set
            {
                dpj = value;
            }
        }

        /// <summary>
        /// Parse the provided MIME message.
        /// </summary>
        /// <param name="message">Message instance.</param>
        private void GetMessage(Independentsoft.Email.Mime.Message message)
        {
            // A null message leaves every property unchanged. This includes Encoding, which is
            // reset to Unicode only on the non-null path.
            if (message != null)
            {
                // drh is cleared before dxr runs and before the header loop, so the header text is
                // rebuilt from scratch on each call rather than appended.
                drh = "";
                dxr(message);

                for (int i = 0; i < message.Headers.Count; i++)
                {
                    // Every header is written in list order and followed by the same separator
                    // string, including the last one.
                    drh += message.Headers[i].ToString() + aa.ecv(23416);
                }

                // To, Cc and Bcc are each optional; a null list adds no recipients and leaves the
                // matching display string as it was.
                if (message.To != null)
                {
                    for (int i = 0; i < message.To.Count; i++)
                    {
                        Independentsoft.Email.Mime.Mailbox mailbox = message.To[i];

                        Recipient recipient = new Recipient();
                        recipient.RecipientType = RecipientType.To;

                        // The display name falls back to the address when the name is null or
                        // empty. For mailboxes named N1 and N2 the display string becomes "N1;
                        // N2".
                        if (mailbox.Name != null && mailbox.Name.Length > 0)
                        {
                            recipient.DisplayName = mailbox.Name;
                            DisplayTo += mailbox.Name;
                        }
                        else
                        {
                            recipient.DisplayName = mailbox.EmailAddress;
                            DisplayTo += mailbox.EmailAddress;
                        }

                        // The separator goes after every entry except the last, so a single
                        // recipient gets no trailing "; ".
                        if (i < message.To.Count - 1)
                        {
                            DisplayTo += "; ";
                        }

                        recipient.EmailAddress = mailbox.EmailAddress;
                        recipient.AddressType = "SMTP";
                        // The entry id is built even when the address is null, because null
                        // concatenates as empty inside GetAuthorEntryId.
                        recipient.EntryId = GetAuthorEntryId(mailbox.EmailAddress);
                        Recipients.Add(recipient);
                    }
                }

                if (message.Cc != null)
                {
                    for (int i = 0; i < message.Cc.Count; i++)
                    {
                        Independentsoft.Email.Mime.Mailbox mailbox = message.Cc[i];
                        Recipient recipient = new Recipient();
                        // Cc recipients get the same fields and fallback rules as To recipients,
                        // only assigned in a different order.
                        recipient.AddressType = "SMTP";
                        recipient.RecipientType = RecipientType.Cc;
                        recipient.EmailAddress = mailbox.EmailAddress;
                        recipient.EntryId = GetAuthorEntryId(mailbox.EmailAddress);

                        if (mailbox.Name != null && mailbox.Name.Length > 0)
                        {
                            recipient.DisplayName = mailbox.Name;
                            DisplayCc += mailbox.Name;
                        }
                        else
                        {
                            recipient.DisplayName = mailbox.EmailAddress;
                            DisplayCc += mailbox.EmailAddress;
                        }

                        if (i < message.Cc.Count - 1)
                        {
                            DisplayCc += "; ";
                        }

                        Recipients.Add(recipient);
                    }
                }

                if (message.Bcc != null)
                {
                    for (int i = 0; i < message.Bcc.Count; i++)
                    {
                        Independentsoft.Email.Mime.Mailbox mailbox = message.Bcc[i];
                        Recipient recipient = new Recipient();
                        recipient.AddressType = "SMTP";
                        recipient.RecipientType = RecipientType.Bcc;
                        recipient.EmailAddress = mailbox.EmailAddress;
                        recipient.EntryId = GetAuthorEntryId(mailbox.EmailAddress);

                        if (mailbox.Name != null && mailbox.Name.Length > 0)
                        {
                            recipient.DisplayName = mailbox.Name;
                            DisplayBcc += mailbox.Name;
                        }
                        else
                        {
                            recipient.DisplayName = mailbox.EmailAddress;
                            DisplayBcc += mailbox.EmailAddress;
                        }

                        if (i < message.Bcc.Count - 1)
                        {
                            DisplayBcc += "; ";
                        }

                        Recipients.Add(recipient);
                    }
                }

                // All three timestamps take the same value, since the MIME message carries only a
                // single Date.
                CreationTime = message.Date;
                MessageDeliveryTime = message.Date;
                ClientSubmitTime = message.Date;

                InternetMessageId = message.MessageID;

                // Priority headers are tried in a fixed order and the first match wins. Importance
                // is compared case-insensitively with "high" or "low", then X-Priority, then
                // X-MSMail-Priority.
                if (message.Headers[Constants.Importance] != null && message.Headers[Constants.Importance].Value != null && (message.Headers[Constants.Importance].Value.ToLower() == "high"))
                {
                    Priority = Priority.High;
                    Importance = Importance.High;
                }
                else if (message.Headers[Constants.Importance] != null && message.Headers[Constants.Importance].Value != null && (message.Headers[Constants.Importance].Value.ToLower() == "low"))
                {
                    Priority = Priority.Low;
                    Importance = Importance.Low;
                }
                else if (message.Headers[Constants.XPriority] != null && message.Headers[Constants.XPriority].Value != null && message.Headers[Constants.XPriority].Value == "1")
                {
                    // The X-Priority check is an exact string compare, so only "1" maps to High
                    // and only "5" to Low. A value with extra text after the digit matches
                    // neither.
                    Priority = Priority.High;
                    Importance = Importance.High;
                }
                else if (message.Headers[Constants.XPriority] != null && message.Headers[Constants.XPriority].Value != null && message.Headers[Constants.XPriority].Value == "5")
                {
                    Priority = Priority.Low;
                    Importance = Importance.Low;
                }
                else if (message.Headers[Constants.XMsmailPriority] != null && message.Headers[Constants.XMsmailPriority].Value != null && message.Headers[Constants.XMsmailPriority].Value.ToLower() == "high")
                {
                    // When no branch matches, Priority and Importance keep their previous values
                    // instead of being reset to a normal level.
                    Priority = Priority.High;
                    Importance = Importance.High;
                }
                else if (message.Headers[Constants.XMsmailPriority] != null && message.Headers[Constants.XMsmailPriority].Value != null && message.Headers[Constants.XMsmailPriority].Value.ToLower() == "low")
                {
                    Priority = Priority.Low;
                    Importance = Importance.Low;
                }

                // Sender takes precedence over From for the sender properties; From is used only
                // when Sender is null.
                if (message.Sender != null)
                {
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

                    // SenderEntryId is built only for a non-null address, so a sender with no
                    // address leaves the previous entry id in place.
                    if (message.Sender.EmailAddress != null)
                    {
                        SenderEntryId = GetAuthorEntryId(message.Sender.EmailAddress);
                    }
                }
                else if (message.From != null)
                {
                    // Same name-or-address fallback as the Sender branch, applied to From.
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
                        SenderEntryId = GetAuthorEntryId(message.From.EmailAddress);
                    }
                }

                // drc, drf and drb come from From even when a Sender header was present and used
                // above, so the two sets of fields can differ.
                if (message.From != null)
                {
                    drc = message.From.EmailAddress;
                    drf = message.From.Name;
                    drb = "SMTP";
                }

                Subject = message.Subject;

                // This list is filled only on the multipart path below; the other branches never
                // use it.
                Independentsoft.Email.Mime.BodyPartList list = new Independentsoft.Email.Mime.BodyPartList();

                // A message without a Content-Type, or with text/plain, takes the top-level body
                // as plain text without touching InternetCodePage.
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
                    // A declared charset sets InternetCodePage and encodes the HTML into bytes
                    // with that encoding. Without one, code page 65001 is recorded and the text is
                    // stored as a string.
                    if (message.ContentType.CharSet != null)
                    {
                        Encoding e = StringHelper.GetEncoding(message.ContentType.CharSet);
                        InternetCodePage = e.CodePage;

                        if (message.Body != null)
                        {
                            // BodyHtml is set only when the body is non-null; a null body still
                            // changes InternetCodePage.
                            BodyHtml = StringHelper.GetEncoding(message.ContentType.CharSet).GetBytes(message.Body);
                        }
                    }
                    else
                    {
                        InternetCodePage = 65001;
                        BodyHtmlText = message.Body;
                    }
                }
                else
                {
                    // Nested parts are flattened children-first, so the inner text parts of a
                    // multipart come before the container that holds them.
                    Independentsoft.Email.Mime.BodyPartList messageBodyParts = GetBodyParts(message.BodyParts);
                    foreach (Independentsoft.Email.Mime.BodyPart part in messageBodyParts)
                    {
                        list.Add(part);
                    }

                    // Parts of any other type, including multipart containers, match neither
                    // branch and are skipped here; attachments are collected separately below.
                    foreach (Independentsoft.Email.Mime.BodyPart bodyPart in list)
                    {
                        // A text part counts as body only when it has no Content-Disposition or
                        // one that is not Attachment, so an inline text part still qualifies.
                        if (bodyPart.ContentType != null && bodyPart.ContentType.Type != null && bodyPart.ContentType.Type.ToLower() == "text" && bodyPart.ContentType.SubType != null && bodyPart.ContentType.SubType.ToLower() == "plain" && (bodyPart.ContentDisposition == null || bodyPart.ContentDisposition.Type != Independentsoft.Email.Mime.DispositionType.Attachment))
                        {
                            // Only the first qualifying plain part is used. Later plain parts
                            // neither replace Body nor change InternetCodePage.
                            if (Body == null)
                            {
                                if (bodyPart.ContentType.CharSet != null)
                                {
                                    Encoding e = StringHelper.GetEncoding(bodyPart.ContentType.CharSet);
                                    InternetCodePage = e.CodePage;
                                }
                                else
                                {
                                    InternetCodePage = 65001;
                                }
                                Body = bodyPart.Body;
                            }
                        }
                        else if (bodyPart.ContentType != null && bodyPart.ContentType.Type != null && bodyPart.ContentType.Type.ToLower() == "text" && bodyPart.ContentType.SubType != null && bodyPart.ContentType.SubType.ToLower() == "html" && (bodyPart.ContentDisposition == null || bodyPart.ContentDisposition.Type != Independentsoft.Email.Mime.DispositionType.Attachment))
                        {
                            // Unlike the plain-text branch, each qualifying HTML part overwrites
                            // the earlier one, so the last one in flattened order wins and sets
                            // InternetCodePage last.
                            if (bodyPart.ContentType.CharSet != null)
                            {
                                Encoding e = StringHelper.GetEncoding(bodyPart.ContentType.CharSet);
                                InternetCodePage = e.CodePage;

                                if (bodyPart.Body != null)
                                {
                                    BodyHtml = StringHelper.GetEncoding(bodyPart.ContentType.CharSet).GetBytes(bodyPart.Body);
                                }
                            }
                            else
                            {
                                InternetCodePage = 65001;
                                BodyHtmlText = bodyPart.Body;
                            }
                        }
                    }
                }

                // Attachments come from GetAttachments on the MIME message, not from the flattened
                // list above.
                Independentsoft.Email.Mime.Attachment[] messageAttachments = message.GetAttachments(true);

                for(int i = 0; i < messageAttachments.Length; i++)
                {
                    // Each attachment is built from the MIME part's name and its bytes; FileName
                    // and DisplayName are tested only after the constructor has run.
                    Attachment attachment = new Attachment(messageAttachments[i].Name, messageAttachments[i].GetBytes());
                    if (messageAttachments[i].ContentDisposition != null)
                    {
                        // Any disposition type other than Attachment is stored as "inline". With
                        // no Content-Disposition at all, the value the constructor set is kept.
                        attachment.ContentDisposition = (messageAttachments[i].ContentDisposition.Type == Independentsoft.Email.Mime.DispositionType.Attachment ? "attachment" : "inline");
                    }

                    // The description is used as both file name and display name only when the
                    // constructor set neither of them from the part name.
                    if (attachment.FileName == null && attachment.DisplayName == null && messageAttachments[i].ContentDescription != null)
                    {
                        attachment.FileName = messageAttachments[i].ContentDescription;
                        attachment.DisplayName = messageAttachments[i].ContentDescription;
                    }

                    attachment.ContentLocation = messageAttachments[i].ContentLocation; 
                    attachment.ContentId = messageAttachments[i].ContentID;
                    
                    // dqa is set when a visible attachment has no content id or is marked
                    // "attachment". An inline part with a content id leaves it unchanged, and
                    // nothing here sets it back to false.
                    if (!attachment.IsHidden && (attachment.ContentId == null || attachment.ContentDisposition == "attachment"))
                    {
                        dqa = true;
                    }

                    Attachments.Add(attachment);
                }

                // This runs after all string properties are filled, so it does not affect how the
                // MIME bodies above were decoded.
                this.Encoding = System.Text.Encoding.Unicode;
            }
        }

        /// <summary>
        /// Returns every part at every depth in post-order: each part's descendants first, then the
        /// part itself. For top-level [A], where A holds P and H, the result is [P, H, A].
        /// </summary>
        private static Independentsoft.Email.Mime.BodyPartList GetBodyParts(Independentsoft.Email.Mime.BodyPartList bodyParts)
        {
            Independentsoft.Email.Mime.BodyPartList parts = new Independentsoft.Email.Mime.BodyPartList();

            for(int i = 0; i < bodyParts.Count; i++)
            {
                // The recursion reads Count on each part's BodyParts, so every part, leaves
                // included, must supply a non-null list; a leaf's empty list ends the recursion.
                Independentsoft.Email.Mime.BodyPartList nestedParts = GetBodyParts(bodyParts[i].BodyParts);

                foreach (Independentsoft.Email.Mime.BodyPart bodyPart in nestedParts)
                {
                    parts.Add(bodyPart);
                }

                // The parent is added after its nested parts, which puts containers behind their
                // children in the flattened list.
                parts.Add(bodyParts[i]);
            }

            return parts;
        }

        /// <summary>
        /// Builds a new byte array on every call: a fixed 24-byte header followed by the UTF-16
        /// little-endian bytes of a string built around the address.
        /// </summary>
        private static byte[] GetAuthorEntryId(string email)
        {
            // The header bytes are copied unchanged into every result; only the text after them
            // depends on the address.
            byte[] header = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x81, 0x2b, 0x1f, 0xa4, 0xbe, 0xa3, 0x10, 0x19, 0x9d, 0x6e, 0x00, 0xdd, 0x01, 0x0f, 0x54, 0x02, 0x00, 0x00, 0x01, 0x80 };

            // The address appears twice, each time followed by its own fixed string from aa.ecv. A
            // null address concatenates as empty.
            string address = email + aa.ecv(75535) + email + aa.ecv(75526);
            // Each character becomes two bytes. A 10-character address adds 40 bytes for its two
            // copies, plus twice the length of the two fixed strings.
            byte[] addressBytes = System.Text.Encoding.Unicode.GetBytes(address);

            // The result is exactly header length plus encoded text length, so the copies below
            // fill it with no gaps.
            byte[] result = new byte[header.Length + addressBytes.Length];
            System.Array.Copy(header, 0, result, 0, header.Length);
            System.Array.Copy(addressBytes, 0, result, header.Length, addressBytes.Length);

            return result;
        }
    }
}
