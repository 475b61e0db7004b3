/*
 * Handles receive-rule processing, where the service's verdict can reject the message during SMTP
 * receive. The completion handler checks that the result belongs to this message and stores the
 * returned scan results in the mail properties. On ActionRequired it also takes over the flow
 * status and the custom reject text, and it always ends in FinishProcessing. On a timeout, the
 * RejectMail setting turns the outcome into a busy rejection. HandleMessageFlowStatus maps the
 * final status to an SMTP rejection through the receive event source, clears the recipients, or
 * lets the message through.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net;
using System.Text;
using Cysaren.EST.Data.Settings;
using Cysaren.EST.Exchange.Agent.AgentMailObjects;
using Cysaren.EST.Exchange.Agent.Properties;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Client;
using Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace Cysaren.EST.Exchange.Agent.AgentMessageProcessing;

internal class AgentMessageRejectProcessor : AgentMessageProcessorBase
{
    /// <summary>
    /// Codes starting with 4 are temporary SMTP failures, so the sender may retry. The 554 codes
    /// below are permanent rejections, and 5.7.1 marks the spam case.
    /// </summary>
    private const string cBusyStatusCode = "450";
    private const string cBusyEnhancedStatusCode = "4.3.2";
    private const string cRejectStatusCode = "554";
    private const string cRejectEnhancedStatusCode = "5.0.0";
    private const string cSpamRejectEnhancedStatusCode = "5.7.1";

    /// <summary>
    /// Used only in HandleMessageFlowStatus to issue the rejection.
    /// </summary>
    private readonly ReceiveMessageEventSource m_ReceiveMessageEventSource;

    /// <summary>
    /// The base class checks this flag when logging communication errors.
    /// </summary>
    protected override MailProcessingModes DefaultMailProcessingModes => MailProcessingModes.ReceiveRules;

    public AgentMessageRejectProcessor(IExchangeMailItem pExchangeMailItemToProcess, bool pIsSenderAuthenticated, IPEndPoint pRemoteIpEndPoint,
        ReceiveMessageEventSource pReceiveMessageEventSource)
        : base(pExchangeMailItemToProcess, pIsSenderAuthenticated, pRemoteIpEndPoint)
    {
        m_ReceiveMessageEventSource = pReceiveMessageEventSource;
    }

    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Fault was handled in agents")]
    protected override void WcfMessageProcessingCompletedHandler(object pSender, WcfMailProcessorControllerCallbackEventArgs<IWcfExchangeResultMessage> pCallbackEventArgs)
    {
        try
        {
            // A result arriving after the watcher already finished is ignored. The finally block
            // then calls FinishProcessing, which returns at once.
            if (IsProcessingFinished)
            {
                return;
            }

            if (pCallbackEventArgs.ResultMessage != null)
            {
                // The exception is caught below. The message then finishes with its flow status
                // untouched, so a result for another message is never applied.
                if (ExchangeAgentMessage.EstMailID != pCallbackEventArgs.ResultMessage.EstMailID)
                {
                    throw new InvalidDataCacheKeyException(
                        "The cache key from the result message is not the same as the initial cache key, processing without rejecting message. ");
                }

                // Scan results are stored before the switch, so they are kept even for Blocked,
                // Reprocess or Skipped results.
                ExchangeAgentMessage.CacheReusablePropertiesInExchangeMailProperties(
                    pCallbackEventArgs.ResultMessage.SerializedSpamScanResult,
                    pCallbackEventArgs.ResultMessage.SerializedAntivirusScanResult);
                // Only ActionRequired changes the flow status. The other results leave it as it
                // was, and FinishProcessing applies that existing value.
                switch (pCallbackEventArgs.ResultMessage.ProcessingResult)
                {
                    case MailProcessingResult.Blocked:
                    case MailProcessingResult.Reprocess:
                        SimpleWindowsEventLog.Write(
                            string.Format(CultureInfo.CurrentCulture,
                                "Failed to process possible rejection for message with ID {0} as the agent received an processing result with value {1}, the message will not be rejected.",
                                pCallbackEventArgs.ResultMessage.EstMailID, pCallbackEventArgs.ResultMessage.ProcessingResult),
                            System.Diagnostics.EventLogEntryType.Error);
                        break;
                    case MailProcessingResult.ActionRequired:
                        ExchangeAgentMessage.MessageFlowStatus = pCallbackEventArgs.ResultMessage.MessageFlowStatus;
                        ExchangeAgentMessage.CustomRejectSmtpResponse = pCallbackEventArgs.ResultMessage.CustomRejectSmtpResponse;
                        SimpleWindowsEventLog.Write(
                            string.Format(CultureInfo.CurrentCulture,
                                "Reject message processing of message with ID {0} was successful with MessageFlowStatus {1}. Caching possibly spam / antivirus scan results for later usage.",
                                pCallbackEventArgs.ResultMessage.EstMailID, pCallbackEventArgs.ResultMessage.MessageFlowStatus),
                            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
                        break;
                    case MailProcessingResult.Skipped:
                        SimpleWindowsEventLog.Write(
                            string.Format(CultureInfo.CurrentCulture,
                                "Reject message processing of message with ID {0} was skipped, the message will not be rejected.", pCallbackEventArgs.ResultMessage.EstMailID),
                            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
                        break;
                    default:
                        // The exception is caught and logged below, then processing finishes
                        // without any status change.
                        throw new ArgumentOutOfRangeException(
                            nameof(pCallbackEventArgs),
                            pCallbackEventArgs.ResultMessage.ProcessingResult,
                            "Failed to recognize reject mail processing result.");
                }
            }
            else
            {
                SimpleWindowsEventLog.Write(
                    Resources.AgentMessageProcessor_OnMessageProcessingCompleted_Returning_result_message_is_null__possible_message_modifications_are_lost_message,
                    System.Diagnostics.EventLogEntryType.Error);
            }
        }
        catch (Exception ex)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Failed to process result message received by Exchange Server Toolbox service for possible rejection in Agent: {0}", ex),
                System.Diagnostics.EventLogEntryType.Error);
        }
        finally
        {
            // Every path ends here, including a null result, a key mismatch and an unknown result
            // value.
            FinishProcessing();
        }
    }

    /// <summary>
    /// Only the RejectMail behavior changes anything: it sets RejectBusy, which FinishProcessing
    /// then turns into a 450 4.3.2 rejection. Any other setting logs and leaves the message
    /// unmodified.
    /// </summary>
    protected override void HandleStarvationTimeout()
    {
        var messageID = ExchangeAgentMessage?.ExchangeMailItem?.Message?.MessageId ?? string.Empty;
        var subject = ExchangeAgentMessage?.ExchangeMailItem?.Message?.Subject ?? string.Empty;

        if (AgentSettings.Instance.MailProcessingTimeoutBehavior != MailProcessingTimeoutBehavior.RejectMail || ExchangeAgentMessage == null)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, Resources.AgentMessageProcessor_MailProcessingTimeoutError_ContinueUnmodified,
                    AsyncStarvingTimeout.TotalMinutes, messageID, subject),
                System.Diagnostics.EventLogEntryType.Error);
            return;
        }

        ExchangeAgentMessage.MessageFlowStatus = MessageFlowStatus.RejectBusy;
        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, Resources.AgentMessageProcessor_MailProcessingTimeoutError_RejectMail,
                AsyncStarvingTimeout.TotalMinutes, messageID, subject),
            System.Diagnostics.EventLogEntryType.Error);
    }

    protected override void HandleMessageFlowStatus(MessageFlowStatus pMessageFlowStatus)
    {
        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture,
                "Reject message processing is handling message flow status {0} for message {1}.", pMessageFlowStatus, ExchangeAgentMessage.EstMailID),
            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);

        string statusCode;
        string enhancedStatusCode;
        // Maps the status to a pair of codes. For example, RejectSpam gives 554 with 5.7.1, and
        // RejectBusy gives 450 with 4.3.2.
        switch (pMessageFlowStatus)
        {
            case MessageFlowStatus.RejectSpam:
                statusCode = cRejectStatusCode;
                enhancedStatusCode = cSpamRejectEnhancedStatusCode;
                break;
            case MessageFlowStatus.Reject:
                statusCode = cRejectStatusCode;
                enhancedStatusCode = cRejectEnhancedStatusCode;
                break;
            case MessageFlowStatus.RejectBusy:
                statusCode = cBusyStatusCode;
                enhancedStatusCode = cBusyEnhancedStatusCode;
                break;
            case MessageFlowStatus.AbortDelivery:
                ExchangeAgentMessage.ExchangeMailItem.ClearRecipients();
                return;
            case MessageFlowStatus.Deliver:
                return;
            default:
                // FinishProcessing catches this exception and logs that the message will be
                // delivered.
                throw new ArgumentOutOfRangeException(nameof(pMessageFlowStatus));
        }

        // Without custom text, the response carries one empty line.
        var customSmtpResponse = string.Empty;
        if (!string.IsNullOrEmpty(ExchangeAgentMessage.CustomRejectSmtpResponse))
        {
            // The UTF-8 bytes are decoded as ASCII. Each byte above 127 becomes '?', so a two-byte
            // character like "ü" turns into "??" in the SMTP response.
            var utf8EncodedResponse = Encoding.UTF8.GetBytes(ExchangeAgentMessage.CustomRejectSmtpResponse);
            customSmtpResponse = Encoding.ASCII.GetString(utf8EncodedResponse);
        }

        try
        {
            // A failed rejection is only logged, so the message is not rejected.
            m_ReceiveMessageEventSource.RejectMessage(new SmtpResponse(statusCode, enhancedStatusCode, new[] { customSmtpResponse }));
        }
        catch (Exception ex)
        {
            SimpleWindowsEventLog.Write(Resources.AgentMessageProcessorSmtpReceive_ProcessingDoneHandler_Unexpected_error_message + ex,
                System.Diagnostics.EventLogEntryType.Error);
        }
    }
}
