// Stand-in for Exchange's EmailMessage (Microsoft.Exchange.Data.Transport.Email): the header fields the agents read, parsed from the MIME content.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace Microsoft.Exchange.Data.Transport.Email
{
    public class EmailRecipient
    {
        internal EmailRecipient(string pDisplayName, string pSmtpAddress)
        {
            DisplayName = pDisplayName;
            SmtpAddress = pSmtpAddress;
        }

        public string DisplayName { get; }
        public string SmtpAddress { get; }
    }

    public class Attachment
    {
        internal Attachment(string pContentType)
        {
            ContentType = pContentType;
        }

        public string ContentType { get; }
    }

    public class EmailMessage
    {
        public string Subject { get; private set; }
        public string MessageId { get; private set; }
        public DateTime Date { get; private set; }
        public string MapiMessageClass { get; private set; }
        public Attachment TnefPart { get; private set; }
        public IList<EmailRecipient> To { get; private set; }

        /// <summary>
        /// Reads the top-level headers. The message class follows the content type: S/MIME
        /// signed or encrypted, a meeting request, a report, else IPM.Note; an explicit
        /// X-MS-Exchange-Organization-MessageClass header wins.
        /// </summary>
        internal static EmailMessage Parse(byte[] pMime)
        {
            Dictionary<string, string> lHeaders = ReadHeaders(pMime);
            string Header(string pName) => lHeaders.TryGetValue(pName, out string lValue) ? lValue : null;

            string lContentType = (Header("Content-Type") ?? "text/plain").ToLowerInvariant();
            string lBody = Encoding.ASCII.GetString(pMime).ToLowerInvariant();
            var lMessage = new EmailMessage
            {
                Subject = Header("Subject") ?? string.Empty,
                MessageId = Header("Message-ID") ?? string.Empty,
                Date = DateTime.TryParse(StripZoneName(Header("Date")), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out DateTime lDate) ? lDate : DateTime.MinValue,
                MapiMessageClass = Header("X-MS-Exchange-Organization-MessageClass") ?? ClassOf(lContentType),
                TnefPart = lBody.Contains("content-type: application/ms-tnef") ? new Attachment("application/ms-tnef") : null,
                To = ParseAddresses(Header("To"))
            };
            return lMessage;
        }

        private static string ClassOf(string pContentType)
        {
            if (pContentType.StartsWith("multipart/signed", StringComparison.Ordinal)) return "IPM.Note.SMIME.MultipartSigned";
            if (pContentType.Contains("pkcs7-mime")) return "IPM.Note.SMIME";
            if (pContentType.StartsWith("text/calendar", StringComparison.Ordinal)) return "IPM.Schedule.Meeting.Request";
            if (pContentType.StartsWith("multipart/report", StringComparison.Ordinal)) return "IPM.Report";
            return "IPM.Note";
        }

        /// <summary>"Tue, 1 Dec 2026 10:00:00 +0100 (CET)" loses its trailing comment so it parses.</summary>
        private static string StripZoneName(string pDate)
        {
            if (pDate == null) return null;
            int lComment = pDate.IndexOf('(');
            return (lComment < 0 ? pDate : pDate.Substring(0, lComment)).Trim();
        }

        private static IList<EmailRecipient> ParseAddresses(string pValue)
        {
            var lRecipients = new List<EmailRecipient>();
            if (string.IsNullOrWhiteSpace(pValue)) return lRecipients;
            foreach (MailAddress lAddress in new MailAddressCollection { pValue })
            {
                lRecipients.Add(new EmailRecipient(lAddress.DisplayName, lAddress.Address));
            }
            return lRecipients;
        }

        /// <summary>Headers up to the first empty line, folded lines joined; the first of a repeated header counts.</summary>
        private static Dictionary<string, string> ReadHeaders(byte[] pMime)
        {
            var lHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string lName = null;
            var lValue = new StringBuilder();
            using (var lReader = new StreamReader(new MemoryStream(pMime), Encoding.UTF8))
            {
                string lLine;
                while ((lLine = lReader.ReadLine()) != null && lLine.Length > 0)
                {
                    if ((lLine[0] == ' ' || lLine[0] == '\t') && lName != null)
                    {
                        lValue.Append(' ').Append(lLine.Trim());
                        continue;
                    }
                    Add(lHeaders, lName, lValue);
                    int lColon = lLine.IndexOf(':');
                    lName = lColon > 0 ? lLine.Substring(0, lColon).Trim() : null;
                    lValue.Clear().Append(lColon > 0 ? lLine.Substring(lColon + 1).Trim() : string.Empty);
                }
            }
            Add(lHeaders, lName, lValue);
            return lHeaders;
        }

        private static void Add(Dictionary<string, string> pHeaders, string pName, StringBuilder pValue)
        {
            if (pName != null && !pHeaders.ContainsKey(pName))
            {
                pHeaders[pName] = pValue.ToString();
            }
        }
    }
}
