using System;
using System.IO;
using System.Text;

using Independentsoft.Email.Mime;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        /// <summary>
        /// Copies a parsed MIME message into this item. A null message leaves the item unchanged.
        /// The header text, recipients, dates, priority, sender, bodies and attachments are filled
        /// in that order; display lists are appended to, so calling this twice duplicates them.
        /// </summary>
        private void PopulateFromMime(Independentsoft.Email.Mime.Message message)
        {
            int i;
            Recipient recipient;

            if (message == null)
            {
                return;
            }

            homePhoneText = "";

            AddAddressHeaders(message);

            for (i = 0; i < message.Headers.Count; i++)
            {
                // Every header is written out, each followed by the same separator, to rebuild the
                // raw header block.
                homePhoneText = homePhoneText + message.Headers[i].ToString() + StringTable.GetString(35900);
            }

            for (i = 0; i < message.To.Count; i++)
            {
                recipient = new Recipient();
                recipient.RecipientType = RecipientType.To;

                Mailbox mailbox = message.To[i];

                recipient.AddressType = "SMTP";
                recipient.EmailAddress = mailbox.EmailAddress;
                recipient.EntryId = BuildEntryId(mailbox.EmailAddress);

                // An empty or missing name falls back to the address, so the display list never
                // gets an empty entry for a mailbox.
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

                // The separator goes only between entries; the last mailbox gets none.
                if (i < message.To.Count - 1)
                {
                    DisplayTo += "; ";
                }

                Recipients.Add(recipient);
            }

            for (i = 0; i < message.Cc.Count; i++)
            {
                recipient = new Recipient();
                recipient.RecipientType = RecipientType.Cc;

                Mailbox mailbox = message.Cc[i];

                recipient.AddressType = "SMTP";
                recipient.EmailAddress = mailbox.EmailAddress;
                recipient.EntryId = BuildEntryId(mailbox.EmailAddress);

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

            for (i = 0; i < message.Bcc.Count; i++)
            {
                recipient = new Recipient();
                recipient.AddressType = "SMTP";
                recipient.RecipientType = RecipientType.Bcc;

                Mailbox mailbox = message.Bcc[i];

                recipient.EmailAddress = mailbox.EmailAddress;
                recipient.EntryId = BuildEntryId(mailbox.EmailAddress);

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

            CreationTime = message.Date;
            MessageDeliveryTime = message.Date;
            ClientSubmitTime = message.Date;

            InternetMessageId = message.MessageID;

            // Precedence is X-Priority, then X-Message-Flag, then X-MSMail-Priority; the first
            // header with a recognised value wins and the rest are not read. With none matched,
            // Priority and Importance keep their current values.
            if (message.Headers["X-Priority"] != null && message.Headers["X-Priority"].Value != null && message.Headers["X-Priority"].Value.ToLower() == "1")
            {
                Priority = Priority.High;
                Importance = Importance.High;
            }
            else if (message.Headers["X-Priority"] != null && message.Headers["X-Priority"].Value != null && message.Headers["X-Priority"].Value.ToLower() == "5")
            {
                Priority = Priority.Low;
                Importance = Importance.Low;
            }
            else if (message.Headers["X-Message-Flag"] != null && message.Headers["X-Message-Flag"].Value != null && message.Headers["X-Message-Flag"].Value == "Follow up")
            {
                Priority = Priority.High;
                Importance = Importance.High;
            }
            else if (message.Headers["X-Message-Flag"] != null && message.Headers["X-Message-Flag"].Value != null && message.Headers["X-Message-Flag"].Value == "Complete")
            {
                Priority = Priority.Low;
                Importance = Importance.Low;
            }
            else if (message.Headers["X-MSMail-Priority"] != null && message.Headers["X-MSMail-Priority"].Value != null && message.Headers["X-MSMail-Priority"].Value.ToLower() == "high")
            {
                Priority = Priority.High;
                Importance = Importance.High;
            }
            else if (message.Headers["X-MSMail-Priority"] != null && message.Headers["X-MSMail-Priority"].Value != null && message.Headers["X-MSMail-Priority"].Value.ToLower() == "low")
            {
                Priority = Priority.Low;
                Importance = Importance.Low;
            }

            // Sender takes precedence over From for the sender fields; From is used only when
            // Sender is absent.
            if ((message.Sender != null))
            {
                if ((message.Sender.Name != null) && (message.Sender.Name.Length > 0))
                {
                    SenderName = message.Sender.Name;
                }
                else
                {
                    SenderName = message.Sender.EmailAddress;
                }

                SenderEmailAddress = message.Sender.EmailAddress;
                SenderAddressType = "SMTP";

                // The entry id is built only for a non-null address.
                if (message.Sender.EmailAddress != null)
                {
                    SenderEntryId = BuildEntryId(message.Sender.EmailAddress);
                }
            }
            else if (message.From != null)
            {
                if ((message.From.Name != null) && (message.From.Name.Length > 0))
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
                    SenderEntryId = BuildEntryId(message.From.EmailAddress);
                }
            }

            // From is stored separately regardless of whether Sender was used above.
            if (message.From != null)
            {
                departmentText = message.From.EmailAddress;
                locationText = message.From.Name;
                senderFromAddressType = "SMTP";
            }

            Subject = message.Subject;

            BodyPartList bodyParts = new BodyPartList();

            // With no content type the body is treated as plain text.
            if (message.ContentType == null)
            {
                Body = message.Body;
            }
            else if (message.ContentType != null && message.ContentType.Type != null && message.ContentType.Type.ToLower() == "text" && message.ContentType.SubType != null && message.ContentType.SubType.ToLower() == "plain")
            {
                Body = message.Body;
            }
            else
            {
                if (message.ContentType != null && message.ContentType.Type != null && message.ContentType.Type.ToLower() == "text" && message.ContentType.SubType != null && message.ContentType.SubType.ToLower() == "html")
                {
                    // A declared charset sets the code page and stores HTML as bytes in that
                    // charset; without one, UTF-8 (65001) is assumed and the HTML is stored as
                    // text.
                    if (message.ContentType.CharSet != null)
                    {
                        Encoding encoding = MimeUtilities.GetEncodingOrDefault(message.ContentType.CharSet);
                        InternetCodePage = encoding.CodePage;

                        if (message.Body != null)
                        {
                            BodyHtml = MimeUtilities.GetEncodingOrDefault(message.ContentType.CharSet).GetBytes(message.Body);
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
                    BodyPartList bodyPartList = FlattenBodyParts(message.BodyParts);

                    foreach (BodyPart bodyPart in bodyPartList)
                    {
                        bodyParts.Add(bodyPart);
                    }

                    // Only parts not marked as attachments count as bodies. The first plain part
                    // found sets Body; later plain parts are ignored because Body is no longer
                    // null.
                    foreach (BodyPart bodyPart in bodyParts)
                    {
                        if (bodyPart.ContentType != null && bodyPart.ContentType.Type != null && bodyPart.ContentType.Type.ToLower() == "text" && bodyPart.ContentType.SubType != null && bodyPart.ContentType.SubType.ToLower() == "plain" && (bodyPart.ContentDisposition == null || bodyPart.ContentDisposition.Type != ContentDispositionType.Attachment))
                        {
                            if (Body == null)
                            {
                                if (bodyPart.ContentType.CharSet != null)
                                {
                                    Encoding encoding = MimeUtilities.GetEncodingOrDefault(bodyPart.ContentType.CharSet);
                                    InternetCodePage = encoding.CodePage;

                                    Body = bodyPart.Body;
                                }
                                else
                                {
                                    InternetCodePage = 65001;
                                    Body = bodyPart.Body;
                                }
                            }
                        }
                        else if (bodyPart.ContentType != null && bodyPart.ContentType.Type != null && bodyPart.ContentType.Type.ToLower() == "text" && bodyPart.ContentType.SubType != null && bodyPart.ContentType.SubType.ToLower() == "html" && (bodyPart.ContentDisposition == null || bodyPart.ContentDisposition.Type != ContentDispositionType.Attachment))
                        {
                            if (bodyPart.ContentType.CharSet != null)
                            {
                                Encoding encoding = MimeUtilities.GetEncodingOrDefault(bodyPart.ContentType.CharSet);
                                InternetCodePage = encoding.CodePage;

                                if (bodyPart.Body != null)
                                {
                                    BodyHtml = MimeUtilities.GetEncodingOrDefault(bodyPart.ContentType.CharSet).GetBytes(bodyPart.Body);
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
            }

            // Attachments are taken after the bodies; the flag passed asks for nested parts too.
            Independentsoft.Email.Mime.Attachment[] mimeAttachments = message.GetAttachments(true);

            for (i = 0; i < mimeAttachments.Length; i++)
            {
                Attachment attachment = new Attachment(mimeAttachments[i].Name, mimeAttachments[i].GetBytes());
                attachment.ContentId = mimeAttachments[i].ContentID;
                attachment.ContentLocation = mimeAttachments[i].ContentLocation;

                if (mimeAttachments[i].ContentDisposition != null)
                {
                    // Any disposition other than attachment is recorded as inline.
                    attachment.ContentDisposition = mimeAttachments[i].ContentDisposition.Type == ContentDispositionType.Attachment ? "attachment" : "inline";
                }

                // The description is used as a name only when the attachment has neither a file
                // name nor a display name.
                if ((attachment.FileName == null) && (attachment.DisplayName == null) && mimeAttachments[i].ContentDescription != null)
                {
                    attachment.FileName = mimeAttachments[i].ContentDescription;
                    attachment.DisplayName = mimeAttachments[i].ContentDescription;
                }

                // Inline parts referenced by content id do not count as attachments unless
                // explicitly marked as attachments; hidden ones never do.
                if (attachment.IsHidden == false && (attachment.ContentId == null || attachment.ContentDisposition == "attachment"))
                {
                    hasAttachment = true;
                }

                Attachments.Add(attachment);
            }

            // Set last so the item is written with Unicode string properties whatever code page
            // the body used.
            Encoding = Encoding.Unicode;
        }

        /// <summary>
        /// Depth-first flattening: each part's descendants come before the part itself, so nested
        /// text parts are seen before their multipart container. An empty list returns an empty
        /// list.
        /// </summary>
        private static BodyPartList FlattenBodyParts(BodyPartList bodyPartList)
        {
            int i;
            BodyPartList list1 = new BodyPartList();

            for (i = 0; i < bodyPartList.Count; i++)
            {
                BodyPartList list2 = FlattenBodyParts(bodyPartList[i].BodyParts);

                foreach (BodyPart b in list2)
                {
                    list1.Add(b);
                }

                list1.Add(bodyPartList[i]);
            }

            return list1;
        }

        /// <summary>
        /// Builds a one-off entry id: a fixed prefix followed by the address, a separator, the
        /// address again and a terminator, all in UTF-16. The same address always yields the same
        /// bytes.
        /// </summary>
        private static byte[] BuildEntryId(string email)
        {
           
            byte[] mimeId = new byte[] { 0, 0, 0, 0,
                                         129, 43, 31, 164, 190, 163, 16, 25, 157, 110, 0, 221, 1, 15, 84,
                                         2, 0, 0, 1, 128
            };

            byte[] buff;
            String email2 = email + StringTable.GetString(39718) + email + StringTable.GetString(34587);

            // UTF-16 matches the Unicode one-off form, in which each character takes two bytes.
            byte[] email2Bytes = Encoding.Unicode.GetBytes(email2);

            buff = new byte[mimeId.Length + email2Bytes.Length];

            Array.Copy(mimeId, 0, buff, 0, mimeId.Length);
            Array.Copy(email2Bytes, 0, buff, mimeId.Length, email2Bytes.Length);

            return buff;
        }

        public string MessageClass
        {
            get { return messageClassText; }
            set { messageClassText = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string SubjectPrefix
        {
            get { return body; }
            set { body = value; }
        }

        public string ConversationTopic
        {
            get { return bodyHtml; }
            set { bodyHtml = value; }
        }

        public string DisplayBcc
        {
            get { return categories; }
            set { categories = value; }
        }

        public string DisplayCc
        {
            get { return conversationTopic; }
            set { conversationTopic = value; }
        }

        public string DisplayTo
        {
            get { return conversationIndex; }
            set { conversationIndex = value; }
        }

        public string OriginalDisplayTo
        {
            get { return internetMessageId; }
            set { internetMessageId = value; }
        }

        public string ReplyTo
        {
            get { return inReplyTo; }
            set { inReplyTo = value; }
        }

        public string NormalizedSubject
        {
            get { return normalizedSubject; }
            set { normalizedSubject = value; }
        }

        public string Body
        {
            get { return bodyText; }
            set { bodyText = value; }
        }

        public byte[] BodyRtf
        {
            get
            {
                // Both a null and an empty stored array read back as null; only a non-empty array
                // is passed to the decompressor.
                if (rtfCompressed != null)
                {
                    if ((rtfCompressed.Length > 0))
                    {
                        return MimeCodec.DecompressCompressedRtf(rtfCompressed);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null value leaves any existing stored RTF untouched rather than clearing it.
                if (value != null)
                {
                    MemoryStream compressedStream = new MemoryStream(value.Length);

                    try
                    {
                        BinaryWriter binaryWriter = new BinaryWriter(compressedStream);

                        // Header layout: total size counts the data plus the remaining 12 header
                        // bytes (raw size, magic, CRC). For a 100-byte RTF body this writes 112,
                        // then 100.
                        binaryWriter.Write((uint)(value.Length + 12));
                        binaryWriter.Write((uint)value.Length);
                        // The value written here is the magic for the uncompressed stored form;
                        // readers check it against the compressed-form magic to decide whether to
                        // decompress.
                        binaryWriter.Write(1095517517);

                        Constants crc = new Constants();

                        // The CRC covers only the RTF bytes, not the header, so it must be
                        // computed over value before the header fields are appended to the stream.
                        crc.Calculate(value, 0, value.Length);

                        binaryWriter.Write(crc.Value);
                        binaryWriter.Write(value);

                        // The stream is sized to the input length but grows as needed; the stored
                        // array always ends up 16 bytes longer than value.
                        rtfCompressed = new byte[compressedStream.Length];

                        Array.Copy(compressedStream.ToArray(), 0, rtfCompressed, 0, rtfCompressed.Length);

                        // Marks the RTF body as matching the other bodies, so readers take the RTF
                        // as current.
                        RtfInSync = true;
                    }
                    finally
                    {
                        if (compressedStream != null)
                        {
                            compressedStream.Dispose();
                        }
                    }
                }
            }
        }

        public byte[] RtfCompressed
        {
            get { return rtfCompressed; }
            set { rtfCompressed = value; }
        }

        public byte[] SearchKey
        {
            get { return bodyBinary; }
            set { bodyBinary = value; }
        }

        public byte[] ChangeKey
        {
            get { return changeKeyData; }
            set { changeKeyData = value; }
        }

        public byte[] EntryId
        {
            get { return entryIdData; }
            set { entryIdData = value; }
        }

        public byte[] ReadReceiptEntryId
        {
            get { return iconData; }
            set { iconData = value; }
        }

        public byte[] ReadReceiptSearchKey
        {
            get { return readReceiptSearchKeyData; }
            set { readReceiptSearchKeyData = value; }
        }

        public DateTime CreationTime
        {
            get { return creationTime; }
            set { creationTime = value; }
        }

        public DateTime LastModificationTime
        {
            get { return lastModificationTime; }
            set { lastModificationTime = value; }
        }

        public DateTime MessageDeliveryTime
        {
            get { return clientSubmitTime; }
            set { clientSubmitTime = value; }
        }

        public DateTime ClientSubmitTime
        {
            get { return clientSubmitTimeValue; }
            set { clientSubmitTimeValue = value; }
        }

        public DateTime DeferredDeliveryTime
        {
            get { return deferredDeliveryTimeValue; }
            set { deferredDeliveryTimeValue = value; }
        }

        public DateTime ProviderSubmitTime
        {
            get { return providerSubmitTimeValue; }
            set { providerSubmitTimeValue = value; }
        }

        public DateTime ReportTime
        {
            get { return reportTimeValue; }
            set { reportTimeValue = value; }
        }

        public DateTime LastVerbExecutionTime
        {
            get { return lastVerbExecutionTimeValue; }
            set { lastVerbExecutionTimeValue = value; }
        }

        public string ReportText
        {
            get { return reportTextValue; }
            set { reportTextValue = value; }
        }

        public string CreatorName
        {
            get { return creatorNameValue; }
            set { creatorNameValue = value; }
        }

        public string LastModifierName
        {
            get { return displayTo; }
            set { displayTo = value; }
        }

        public string InternetMessageId
        {
            get { return displayCc; }
            set { displayCc = value; }
        }

        public string InReplyTo
        {
            get { return displayBcc; }
            set { displayBcc = value; }
        }

        public string InternetReferences
        {
            get { return internetReferencesValue; }
            set { internetReferencesValue = value; }
        }

        /// <summary>
        /// Stored as an unsigned 32-bit value; a long outside that range is truncated by the cast.
        /// </summary>
        public long MessageCodePage
        {
            get { return flagsValue; }
            set { flagsValue = (uint)value; }
        }

        public System.Text.Encoding Encoding
        {
            get { return defaultEncoding; }
            set { defaultEncoding = value; }
        }

        public long IconIndex
        {
            get { return iconIndex; }
            set { iconIndex = (uint)value; }
        }
    }
}
