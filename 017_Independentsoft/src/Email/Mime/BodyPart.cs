using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// One MIME entity: its headers, and either a body (text, or bytes kept in their decoded form)
    /// or a list of nested parts when its content type is multipart.
    /// </summary>
    public class BodyPart
    {
        private HeaderList headers = new HeaderList();
        private BodyPartList bodyParts = new BodyPartList();
        private ContentType contentType;
        private ContentDisposition contentDisposition;
        private ContentTransferEncoding contentTransferEncoding = ContentTransferEncoding.SevenBit;
        private string body;
        internal byte[] data;

        public BodyPart()
        {
        }

        /// <summary>
        /// Makes a base64 part from an attachment's content, type, disposition and ids.
        /// </summary>
        public BodyPart(Attachment attachment) : this()
        {
            if (attachment == null)
            {
                throw new ArgumentNullException("attachment");
            }

            contentType = attachment.ContentType;
            contentDisposition = attachment.ContentDisposition;
            contentTransferEncoding = ContentTransferEncoding.Base64;
            data = attachment.GetBytes();
            ContentID = attachment.ContentID;
            ContentLocation = attachment.ContentLocation;
            ContentDescription = attachment.ContentDescription;

            if (attachment.Name != null && contentDisposition != null && contentDisposition.Parameters["filename"] == null)
            {
                contentDisposition.Parameters.Add(new Parameter("filename", attachment.Name));
            }
        }

        internal BodyPart(byte[] buffer) : this()
        {
            Parse(buffer);
        }

        public HeaderList Headers
        {
            get { return headers; }
        }

        public BodyPartList BodyParts
        {
            get { return bodyParts; }
        }

        public ContentType ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        public ContentDisposition ContentDisposition
        {
            get { return contentDisposition; }
            set { contentDisposition = value; }
        }

        public ContentTransferEncoding ContentTransferEncoding
        {
            get { return contentTransferEncoding; }
            set { contentTransferEncoding = value; }
        }

        public string ContentID
        {
            get { return GetHeaderValue(StandardHeader.ContentID); }
            set { SetHeaderValue(StandardHeader.ContentID, value); }
        }

        public string ContentLocation
        {
            get { return GetHeaderValue(StandardHeader.ContentLocation); }
            set { SetHeaderValue(StandardHeader.ContentLocation, value); }
        }

        public string ContentDescription
        {
            get { return GetHeaderValue(StandardHeader.ContentDescription); }
            set { SetHeaderValue(StandardHeader.ContentDescription, value); }
        }

        /// <summary>
        /// The body as text, decoded with the charset of the content type.
        /// </summary>
        public string Body
        {
            get
            {
                if (body == null && data != null)
                {
                    body = GetCharsetEncoding().GetString(data);
                }

                return body;
            }
            set
            {
                body = value;
                data = null;
            }
        }

        /// <summary>
        /// The body as bytes: the decoded content, or the text in the charset of the content type.
        /// </summary>
        public byte[] GetBytes()
        {
            if (data == null && body != null)
            {
                return GetCharsetEncoding().GetBytes(body);
            }

            return data;
        }

        internal string GetHeaderValue(StandardHeader name)
        {
            Header header = headers[name];
            return header != null ? header.Value : null;
        }

        internal void SetHeaderValue(StandardHeader name, string value)
        {
            headers.Remove(name);

            if (value != null)
            {
                headers.Add(new Header(name, value));
            }
        }

        private Encoding GetCharsetEncoding()
        {
            return MimeUtil.GetEncoding(contentType != null ? contentType.CharSet : null);
        }

        private bool IsMultipart
        {
            get
            {
                return contentType != null && contentType.Type != null && contentType.Type.ToLower() == "multipart";
            }
        }

        /// <summary>
        /// Reads the headers up to the first empty line, then the body: split at the boundary when
        /// the type is multipart, else decoded by its transfer encoding.
        /// </summary>
        internal void Parse(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            buffer = MimeUtil.NormalizeLineBreaks(buffer);

            int headerEnd = buffer.Length >= 2 && buffer[0] == 13 && buffer[1] == 10 ? 0 : MimeUtil.IndexOf(buffer, MimeUtil.HeaderEnd);
            int bodyStart = headerEnd == 0 ? 2 : headerEnd + 4;

            if (headerEnd < 0)
            {
                headerEnd = buffer.Length;
                bodyStart = buffer.Length;
            }

            ParseHeaders(Encoding.UTF8.GetString(buffer, 0, headerEnd));

            byte[] content = new byte[buffer.Length - bodyStart];
            Array.Copy(buffer, bodyStart, content, 0, content.Length);

            string boundary = contentType != null ? (contentType.Parameters["boundary"] != null ? contentType.Parameters["boundary"].Value : null) : null;

            if (IsMultipart && boundary != null)
            {
                foreach (byte[] part in MimeUtil.SplitMultipart(content, boundary))
                {
                    bodyParts.Add(new BodyPart(TrimLineBreaks(part)));
                }

                return;
            }

            string text = Encoding.ASCII.GetString(content);

            if (contentTransferEncoding == ContentTransferEncoding.Base64)
            {
                data = MimeUtil.DecodeBase64(text);
            }
            else if (contentTransferEncoding == ContentTransferEncoding.QuotedPrintable)
            {
                data = MimeUtil.DecodeQuotedPrintable(text);
            }
            else
            {
                data = TrimLineBreaks(content);
            }
        }

        private void ParseHeaders(string text)
        {
            string[] lines = MimeUtil.Unfold(text).Split(new string[] { "\r\n" }, StringSplitOptions.None);
            Header last = null;

            foreach (string line in lines)
            {
                if (line.Length == 0)
                {
                    continue;
                }

                // A line that starts with white space continues the header before it.
                if ((line[0] == ' ' || line[0] == '\t') && last != null)
                {
                    last.Value += " " + line.Trim();
                    continue;
                }

                // The separator is the one Header.ToString writes; a bare colon also ends a name.
                string separator = ch.hgy(19480);
                int index = line.IndexOf(separator);

                if (index < 0)
                {
                    separator = ":";
                    index = line.IndexOf(separator);
                }

                if (index <= 0)
                {
                    throw new MessageFormatException("Invalid header line: " + line);
                }

                last = new Header(line.Substring(0, index).Trim(), line.Substring(index + separator.Length).Trim());
                headers.Add(last);
            }

            Header header = headers[StandardHeader.ContentType];

            if (header != null)
            {
                contentType = new ContentType(header.Value);
            }

            header = headers[StandardHeader.ContentDisposition];

            if (header != null)
            {
                contentDisposition = new ContentDisposition(header.Value);
            }

            header = headers[StandardHeader.ContentTransferEncoding];
            contentTransferEncoding = MimeUtil.ParseContentTransferEncoding(header != null ? header.Value.Trim() : null);
        }

        private static byte[] TrimLineBreaks(byte[] part)
        {
            int start = part.Length >= 2 && part[0] == 13 && part[1] == 10 ? 2 : 0;
            int end = part.Length;

            if (end - start >= 2 && part[end - 2] == 13 && part[end - 1] == 10)
            {
                end -= 2;
            }

            byte[] result = new byte[end - start];
            Array.Copy(part, start, result, 0, result.Length);
            return result;
        }

        /// <summary>
        /// Writes the headers, an empty line and the body. A multipart part gets a boundary when it
        /// has none, and each nested part is written between boundary lines.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            string boundary = null;

            if (bodyParts.Count > 0)
            {
                if (contentType == null || !IsMultipart)
                {
                    contentType = new ContentType("multipart", "mixed");
                }

                if (contentType.Parameters["boundary"] == null)
                {
                    contentType.Parameters.Add(new Parameter("boundary", "part_" + MimeUtil.CreateUniqueId()));
                }

                boundary = contentType.Parameters["boundary"].Value;
            }

            WriteHeaders(builder);

            if (contentType != null)
            {
                builder.Append(new Header(StandardHeader.ContentType, contentType.ToString()).ToString()).Append("\r\n");
            }

            if (boundary == null)
            {
                builder.Append(new Header(StandardHeader.ContentTransferEncoding, MimeUtil.GetContentTransferEncodingString(contentTransferEncoding)).ToString()).Append("\r\n");
            }

            if (contentDisposition != null)
            {
                builder.Append(new Header(StandardHeader.ContentDisposition, contentDisposition.ToString()).ToString()).Append("\r\n");
            }

            builder.Append("\r\n");

            if (boundary != null)
            {
                // The delimiter is the one MimeUtil.SplitMultipart looks for before the boundary.
                string delimiter = ch.hgy(19483);

                foreach (BodyPart part in bodyParts)
                {
                    builder.Append(delimiter).Append(boundary).Append("\r\n");
                    builder.Append(part.ToString()).Append("\r\n");
                }

                builder.Append(delimiter).Append(boundary).Append(delimiter).Append("\r\n");
            }
            else
            {
                byte[] bytes = GetBytes() ?? new byte[0];

                if (contentTransferEncoding == ContentTransferEncoding.Base64)
                {
                    string base64 = Convert.ToBase64String(bytes);

                    for (int i = 0; i < base64.Length; i += 76)
                    {
                        builder.Append(base64.Substring(i, Math.Min(76, base64.Length - i))).Append("\r\n");
                    }
                }
                else if (contentTransferEncoding == ContentTransferEncoding.QuotedPrintable)
                {
                    builder.Append(MimeUtil.EncodeQuotedPrintable(Body ?? "", GetCharsetEncoding())).Append("\r\n");
                }
                else
                {
                    builder.Append(Body).Append("\r\n");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Writes every header except those that the typed properties write themselves.
        /// </summary>
        internal virtual void WriteHeaders(StringBuilder builder)
        {
            string type = MimeUtil.GetStandardHeaderString(StandardHeader.ContentType).ToLower();
            string disposition = MimeUtil.GetStandardHeaderString(StandardHeader.ContentDisposition).ToLower();
            string encoding = MimeUtil.GetStandardHeaderString(StandardHeader.ContentTransferEncoding).ToLower();

            foreach (Header header in headers)
            {
                string name = header.Name != null ? header.Name.ToLower() : null;

                if (name != type && name != disposition && name != encoding)
                {
                    builder.Append(header.ToString()).Append("\r\n");
                }
            }
        }

        /// <summary>
        /// Adds this part's attachments, and those of its nested parts, to the list.
        /// </summary>
        internal void AddAttachments(IList<Attachment> list, bool includeInline)
        {
            if (bodyParts.Count > 0)
            {
                foreach (BodyPart part in bodyParts)
                {
                    part.AddAttachments(list, includeInline);
                }

                return;
            }

            string name = null;

            if (contentDisposition != null && contentDisposition.Parameters["filename"] != null)
            {
                name = contentDisposition.Parameters["filename"].Value;
            }
            else if (contentType != null && contentType.Parameters["name"] != null)
            {
                name = contentType.Parameters["name"].Value;
            }

            bool isAttachment = contentDisposition != null && contentDisposition.Type == ContentDispositionType.Attachment;
            bool isInline = (contentDisposition != null && contentDisposition.Type == ContentDispositionType.Inline) || (name != null && contentDisposition == null);

            if (isAttachment || (includeInline && isInline))
            {
                Attachment attachment = new Attachment(GetBytes(), name);

                if (contentType != null)
                {
                    attachment.ContentType = contentType;
                }

                attachment.ContentDisposition = contentDisposition;
                attachment.ContentID = ContentID;
                attachment.ContentLocation = ContentLocation;
                attachment.ContentDescription = ContentDescription;
                list.Add(attachment);
            }
        }
    }
}
