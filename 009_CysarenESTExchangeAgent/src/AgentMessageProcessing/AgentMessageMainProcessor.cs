/*
 * Runs the main-rules stage of mail processing for an Exchange message: it decides whether a
 * message needs processing, applies the result that comes back over WCF, and closes processing
 * exactly once. IsMailProcessingNeeded filters out IPM notes and messages that are already flagged
 * or cached, and adds the message key to AgentMessageCache the first time it sees it. When a
 * successful result arrives, the mail data is reloaded from MailCache, written into the Exchange
 * message and stamped with the processed flag. FinishProcessing then removes the cache entry and
 * hands over to the base class.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using Cysaren.EST.Interfaces.Shared.Exchange;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Client;
using Cysaren.EST.Exchange.Agent.AgentMailObjects;
using Cysaren.EST.Exchange.Agent.Properties;
using Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions;
using Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching.Interfaces;

namespace Cysaren.EST.Exchange.Agent.AgentMessageProcessing
{
    /// <summary>
    /// Main processor which extract arguments, prepares the mail data by converting it into a communicateable wcf stream, 
    /// enqueues the message and check import wcf results etc.
    /// </summary>
    internal class AgentMessageMainProcessor : AgentMessageProcessorBase
    {
        #region Constant fields

        /// <summary>
        /// Name of the mail property that marks a message as handled; it is written with the value
        /// "Done" after a successful result and checked before processing starts.
        /// </summary>
        public const string cEstProcessingPropertyFlag = "EstProcessing";

        #endregion

        #region protected overrided 

        /// <summary>
        /// The processing mode for this agent.
        /// </summary>
        protected override MailProcessingModes DefaultMailProcessingModes => MailProcessingModes.MainRules;
        #endregion

        #region Fields

        /// <summary>
        /// Private field that tracks if this class has completed its 
        /// processing of the exchange message
        /// </summary>
        private bool m_IsProcessingComplete;

        #endregion

        #region Constructors

        /// <summary>
        /// Ctor
        /// </summary>
        public AgentMessageMainProcessor
             (IExchangeMailItem pExchangeMailItemToProcess, bool pIsSenderAuthenticated, IPEndPoint pRemoteIpEndPoint = null)
                                                        : base(pExchangeMailItemToProcess, pIsSenderAuthenticated, pRemoteIpEndPoint)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false for IPM notes and for messages already handled, and true otherwise. The
        /// check has a side effect: the first time a message is seen, its key is put into
        /// AgentMessageCache, so a second call for the same key returns false while that entry
        /// exists.
        /// </summary>
        public bool IsMailProcessingNeeded()
        {
            try
            {
                if (this.ExchangeAgentMessage.ExchangeMessageClass == ExchangeMessageClass.IPM_Note)
                {
                    SimpleWindowsEventLog.Write("IsMailProcessingNeeded result is false because the message is of type IPM Note.", EventLogEntryType.Information, true);
                    return false;
                }

                return !IsMessageAlreadyProcessed(this.ExchangeAgentMessage);
            }
            catch (Exception exception)
            {
                SimpleWindowsEventLog.Write(string.Format(CultureInfo.CurrentCulture,
                    "Failed to check if mail processing is required for mail with subject {0} because an unexpected error occured, processing is continued: {1}", this.ExchangeAgentMessage.ExchangeMailItem.Message.Subject, exception),
                    EventLogEntryType.Error);
                
                // Errors fall back to true, so a failing check does not stop the mail from being
                // processed.
                return true;
            }
        }

        /// <summary>
        /// Checks if a mail is already processed by the EST Agent. The method checks if the mail contains a given flag.
        /// In addition it makes sure that the same message is not processed twice by storing the message id of the message in a cache.
        /// </summary>
        /// <param name="pExchangeMessage">The Exchange message.</param>
        /// <returns>true if mail is already processed by this agent</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static bool IsMessageAlreadyProcessed(IExchangeAgentMessage pExchangeMessage)
        {

            // The property flag travels with the message itself, while the cache entry lasts only
            // until FinishProcessing removes it.
            if (pExchangeMessage.MailPropertiesContain(AgentMessageMainProcessor.cEstProcessingPropertyFlag))
            {
                SimpleWindowsEventLog.Write("Mail processing skipped because this mail was marked as already processed by this Exchange.", 
                    EventLogEntryType.Information, true);
                return true;
            }

            // This check and the add below run under the lock that MethodImplOptions.Synchronized
            // takes on the class type for this static method, so two processors that see the same
            // key at the same time cannot both get false.
            if (AgentMessageCache.IsMailDuplicate(pExchangeMessage.ExchangeMessageCacheMetaData))
            {
                SimpleWindowsEventLog.Write("Mail processing skipped because this mail is already cached.", EventLogEntryType.Information, true);
                return true;
            }

            // First sighting: the key is recorded so a second EndOfData event for the same mail
            // counts as a duplicate while this one is still in progress.
            AgentMessageCache.AddMailToCache(pExchangeMessage.ExchangeMessageCacheMetaData);
            return false;
        }

        /// <summary>
        /// Overrided so we can check the wcf message result and update the mail data if needed
        /// </summary>
        /// <param name="pSender">The event sender</param>
        /// <param name="pCallbackEventArgs">The event data</param>
        protected override void WcfMessageProcessingCompletedHandler(object pSender, WcfMailProcessorControllerCallbackEventArgs<IWcfExchangeResultMessage> pCallbackEventArgs)
        {
            try
            {
                // A result that arrives after processing has finished is ignored; the finally
                // block still calls FinishProcessing, which returns at once if this instance
                // already ran it.
                if (this.IsProcessingFinished)
                {
                    return;
                }

                if (pCallbackEventArgs.ResultMessage != null)
                {
                    // A result for a different EstMailID is rejected by throwing; the catch below
                    // logs it and the message is not updated.
                    if (this.ExchangeAgentMessage.EstMailID != pCallbackEventArgs.ResultMessage.EstMailID)
                        throw new InvalidDataCacheKeyException("The cache key from the result message is not the same as the initial cache key, processing original message. ");
                    switch (pCallbackEventArgs.ResultMessage.ProcessingResult)
                    {
                        // Undefined and Failed are both logged as errors and leave the message as
                        // it was.
                        case MailProcessingResult.Undefined:
                        case MailProcessingResult.Failed:
                            SimpleWindowsEventLog.Write(string.Format(CultureInfo.CurrentCulture,
                                    "Failed to process message with ID {0} as the agent received an processing result with value {1}, the Exchange server will continue with the original mail.", pCallbackEventArgs.ResultMessage.EstMailID, pCallbackEventArgs.ResultMessage.ProcessingResult),
                                    EventLogEntryType.Error);

                            break;
                        case MailProcessingResult.Success:
                            // The changed mail content is read back from the mail cache by
                            // EstMailID, then applied together with the flow status, the custom
                            // SMTP reject response and the recipient list from the result.
                            var data = MailCache.Retrieve(this.ExchangeAgentMessage.EstMailID);
                            this.ExchangeAgentMessage.UpdateMessage(data, 
                                pCallbackEventArgs.ResultMessage.MessageFlowStatus,
                                pCallbackEventArgs.ResultMessage.CustomRejectSmtpResponse, 
                                pCallbackEventArgs.ResultMessage.RecipientsSmtp);
                            // Marks the message so that IsMessageAlreadyProcessed skips it if it
                            // reaches this agent again.
                            this.ExchangeAgentMessage.MailPropertyAdd(cEstProcessingPropertyFlag, "Done");

                            SimpleWindowsEventLog.Write(string.Format(CultureInfo.CurrentCulture, "Main message processing of message with ID {0} was successful, possible changes were synced to the exchange message.", pCallbackEventArgs.ResultMessage.EstMailID),
                                EventLogEntryType.Information, true);
                            break;
                        case MailProcessingResult.Skipped:
                            SimpleWindowsEventLog.Write(string.Format(
                                CultureInfo.CurrentCulture, "Message processing of message with ID {0} was skipped, the Exchange server will continue with the original mail.", 
                                pCallbackEventArgs.ResultMessage.EstMailID),
                                EventLogEntryType.Information);
                            break;
                        default:
                            // Any other enum value becomes an exception; the catch logs it and
                            // processing still finishes.
                            throw new ArgumentOutOfRangeException(nameof(pCallbackEventArgs), pCallbackEventArgs.ResultMessage.ProcessingResult,
                                "Failed to recognize mail processing result.");
                    }
                }
                else
                {
                    // A null result means nothing can be synced back, so only an error is logged.
                    SimpleWindowsEventLog.Write(Resources.AgentMessageProcessor_OnMessageProcessingCompleted_Returning_result_message_is_null__possible_message_modifications_are_lost_message, EventLogEntryType.Error);
                }
                
            }
            catch (Exception exception)
            {
                SimpleWindowsEventLog.Write(string.Format(CultureInfo.CurrentCulture,
                        "Failed to update exchange message with result message received by Exchange Server Toolbox in Agent: {0}",
                        exception), EventLogEntryType.Error);
            }
            finally
            {
                // Runs on every path, including the early return and any exception, so each call
                // of this handler ends in FinishProcessing.
                this.FinishProcessing();
            }
        }

        /// <summary>
        /// Call this method to complete the entire Exchange
        /// message processing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override void FinishProcessing()
        {
            // Guard so that the cache removal and the base completion run once per instance; the
            // Synchronized attribute locks on this instance, so the test and set of the flag
            // cannot interleave between callers.
            if (m_IsProcessingComplete)
            {
                return;
            }
            m_IsProcessingComplete = true;

            // After removal, a later event with the same key is no longer caught by the cache
            // check and depends on the property flag alone.
            AgentMessageCache.RemoveMailFromCache(this.ExchangeAgentMessage.ExchangeMessageCacheMetaData);
            base.FinishProcessing();
        }
        #endregion
    }
}
