/*
 * Debug aid that writes an event-log line describing each mail an event source sees. In builds
 * defining DEBUG or INTERNAL it also saves the raw MIME of marked mails to disk. SaveDebugMail
 * always logs first, then filters with IsDebugMail, and only then copies the MIME stream to a
 * file. Calls to SaveDebugMail are omitted in builds that define neither symbol.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using Cysaren.EST.Exchange.Agent.AgentMailObjects;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Microsoft.Exchange.Data.Transport.Email;

namespace Cysaren.EST.Exchange.Agent.Debugging
{
    internal static class EventDebugger
    {
        /// <summary>
        /// A mail counts as a debug mail when its subject contains this marker anywhere.
        /// string.Contains compares ordinally and case-sensitively.
        /// </summary>
        private const string cDebugSubject = @"EST_EVENTDEBUG_324";

        public static void LogMailReceivedByEvent(IExchangeMailItem pMailItem, EventSource pSource)
        {
            // Nothing is logged when the item or its message is null.
            if (pMailItem?.Message == null)
            {
                return;
            }

            var lToSb = new StringBuilder();

            foreach (EmailRecipient emailRecipient in pMailItem.Message.To)
            {
                lToSb.Append(emailRecipient.SmtpAddress);
            }

            string lToString = lToSb.ToString();

            lToSb = new StringBuilder();
            foreach (Microsoft.Exchange.Data.Transport.EnvelopeRecipient envelopeRecipient in pMailItem
                .Recipients)
            {
                // Null envelope recipients are skipped instead of throwing.
                if (envelopeRecipient != null)
                {
                    lToSb.Append(envelopeRecipient.Address.ToString());
                }
            }

            string lRecipientString = lToSb.ToString();

            // IsTnef is reported as true whenever the message has a TNEF part.
            SimpleWindowsEventLog.Write(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                "{0} received mail Subject: {1}, ID: {2}, IsTnef : {3}, TO: {4}, Recipients {5}",
                pSource, pMailItem.Message.Subject, pMailItem.Message.MessageId, pMailItem.Message
                    .TnefPart != null, lToString, lRecipientString), EventLogEntryType.Information, true);
        }

        public static bool IsDebugMail(IExchangeMailItem pMailItem)
        {
            if (pMailItem != null && pMailItem.Message?.Subject != null)
            {
                return pMailItem.Message.Subject.Contains(cDebugSubject);
            }

            return false;
        }

        /// <summary>
        /// With two Conditional attributes, calls are kept when either symbol is defined.
        /// </summary>
        [Conditional("DEBUG")]
        [Conditional("INTERNAL")]
        public static void SaveDebugMail(IExchangeMailItem pMail, EventSource pEventSource, bool pPostProcessing)
        {
            // Runs before the subject filter, so every mail passing through gets a log entry.
            LogMailReceivedByEvent(pMail, pEventSource);
            try
            {
                if (!IsDebugMail(pMail))
                {
                    return;
                }

                // Builds paths such as C:\AgentDebug\<event source>\PreProcessing, or
                // PostProcessing when pPostProcessing is true.
                string lFolder = Path.Combine(@"C:\AgentDebug\", pEventSource.ToString());
                lFolder = Path.Combine(lFolder, pPostProcessing ? "PostProcessing" : "PreProcessing");
                try
                {
                    // Strips "<", ">" and "@" from the message id, so "<abc@host>" becomes
                    // "abchost". A 32-character GUID in "N" format is then appended before ".eml",
                    // so saving the same message again makes a new file.
                    string lFileName = pMail.Message.MessageId.Replace("<", string.Empty);
                    lFileName = lFileName.Replace(">", string.Empty);
                    lFileName = lFileName.Replace("@", string.Empty);
                    string lFilePath = Path.Combine(lFolder,
                        lFileName + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture) + ".eml");
                    Stream lDataStream = pMail.GetMimeReadStream();
                    // Creates every missing folder in the path and does nothing if the path
                    // already exists.
                    Directory.CreateDirectory(lFolder);
                    using (FileStream lFileStream = File.Create(lFilePath))
                    {
                        var lBuffer = new byte[8192];
                        int lBytesRead;
                        // Copies in 8192-byte chunks until Read returns 0 at the end of the
                        // stream.
                        while ((lBytesRead = lDataStream.Read(lBuffer, 0, lBuffer.Length)) > 0)
                        {
                            lFileStream.Write(lBuffer, 0, lBytesRead);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SimpleWindowsEventLog.Write(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "Failed to write mail in {0} to folder {1} because an exception occurred: {2}",
                        nameof(EventDebugger), lFolder,
                        ex.Message), EventLogEntryType.Error, true);
                    // The inner catch logs the target folder and rethrows. The outer catch logs
                    // again as a warning and rethrows, so one failure produces two entries and
                    // still reaches the caller.
                    throw;
                }
            }
            catch (Exception ex)
            {
                SimpleWindowsEventLog.Write(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Failed to determine if mail should be written to disk for debugging purposes: {0}", ex),
                    EventLogEntryType.Warning);
                throw;
            }
        }
    }
}
