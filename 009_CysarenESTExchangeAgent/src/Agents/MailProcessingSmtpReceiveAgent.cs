/*
 * Hooks into the Exchange SMTP receive pipeline at end of data and hands each received message to
 * an AgentMessageRejectProcessor for asynchronous processing. The handler takes an agent async
 * context so that transport waits for the result. Both the completion callback and the error path
 * dispose the processor, then resume and complete that context so the message can continue.
 * Disposal unsubscribes the handler and disposes the current processor.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Exchange.Agent.AgentMailObjects;
using Cysaren.EST.Exchange.Agent.AgentMessageProcessing;
using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Collections;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace Cysaren.EST.Exchange.Agent.Agents
{
    public sealed class MailProcessingSmtpReceiveAgent : SmtpReceiveAgent, IDisposable
    {
        #region Fields

        private bool m_Disposed;

        // Initial mail data
        private AgentMessageRejectProcessor m_AgentMessageProcessor;
        /// <summary>
        /// Context taken from GetAgentAsyncContext; transport holds the message until Complete is
        /// called on it. Both fields are overwritten on each EndOfData event.
        /// </summary>
        private AgentAsyncContext m_AgentAsyncContext;

        #endregion

        #region Constructors

        public MailProcessingSmtpReceiveAgent()
        {
            this.OnEndOfData += this.OnEndOfDataHandler;
        }

        #endregion

        #region Methods

        #region Event handler

        private void OnEndOfDataHandler(ReceiveMessageEventSource pSource, EndOfDataEventArgs pEvent)
        {
            try
            {
                // The subject is used only for logging; a missing mail item or message is logged
                // as Undefined.
                string subject = pEvent.MailItem?.Message?.Subject ?? "Undefined";
                SimpleWindowsEventLog.Write(string.Format(CultureInfo.CurrentCulture, "OnEndOfDataHandler called for message with subject: {0}", subject), 
                    EventLogEntryType.Information, true);

                // Any authentication source other than Anonymous counts as an authenticated
                // sender.
                bool senderIsAuthenticated = pEvent.SmtpSession.AuthenticationSource != AuthenticationSource.Anonymous;
                this.m_AgentMessageProcessor = new AgentMessageRejectProcessor(
                              new ExchangeMailItem(pEvent.MailItem), senderIsAuthenticated, pEvent.SmtpSession.RemoteEndPoint, pSource);

                // The completion handler is attached before the message is enqueued, so a fast
                // completion still reaches OnProcessingCompleted.
                this.m_AgentMessageProcessor.OnProcessingCompleted += this.OnProcessingCompleted;
                this.m_AgentAsyncContext = this.GetAgentAsyncContext();         
                this.m_AgentMessageProcessor.EnqueueMessageForAsyncProcessing(new ExchangeAgentAsyncContext(this.m_AgentAsyncContext));
            }
            catch (Exception exception)
            {
                SimpleWindowsEventLog.Write(string.Format(CultureInfo.CurrentCulture, "Unexpected error while trying to process message in OnEndOfData event {0}", exception.Message), 
                                            EventLogEntryType.Error);
                // Same cleanup as OnProcessingCompleted; the null checks cover a failure that
                // happens before the processor or the context exists, so the message is released
                // instead of left waiting.
                this.m_AgentMessageProcessor?.Dispose();
                this.m_AgentAsyncContext?.Resume();
                this.m_AgentAsyncContext?.Complete();
            }
        }

        /// <summary>
        /// Called if the message processing is completed. We need to resume the agent async context.
        /// </summary>
        /// <param name="pSender"></param>
        /// <param name="pEventArgs"></param>
        private void OnProcessingCompleted(object pSender, EventArgs pEventArgs)
        {
            // Dispose the processor first, then Resume and Complete the context so transport
            // continues with the message.
            this.m_AgentMessageProcessor?.Dispose();
            this.m_AgentAsyncContext?.Resume();
            this.m_AgentAsyncContext?.Complete();
        }

        #endregion
        #region Disposing

        private void Dispose(bool pDisposing)
        {
            // Managed cleanup runs only on an explicit Dispose and only once; it detaches the
            // EndOfData handler and disposes the processor still held.
            if (!this.m_Disposed & pDisposing)
            {
                this.OnEndOfData -= this.OnEndOfDataHandler;
                this.m_AgentMessageProcessor?.Dispose();
            }
            this.m_Disposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~MailProcessingSmtpReceiveAgent()
        {
            this.Dispose();
        }

        #endregion

        #endregion
    }
}
