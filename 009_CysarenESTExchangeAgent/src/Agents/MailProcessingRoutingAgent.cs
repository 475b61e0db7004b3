/*
 * Handles each message submitted to Exchange routing by building a processor around its mail item.
 * If the processor reports that no work is needed, the handler returns at once. Otherwise it parks
 * the message behind an async context until the processor raises its completion event, which
 * releases it. The processor and the context are kept in instance fields so that the completion
 * handler, the error path and Dispose can reach them. The completion handler must be subscribed
 * before the message is enqueued.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Cysaren.EST.Exchange.Agent.AgentMessageProcessing;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Microsoft.Exchange.Data;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;

namespace Cysaren.EST.Exchange.Agent.Agents
{
    public sealed class MailProcessingRoutingAgent : RoutingAgent, IDisposable
    {
        private bool m_Disposed;

        private AgentMessageMainProcessor m_AgentMessageProcessor;
        private AgentAsyncContext m_AgentAsyncContext;

        public MailProcessingRoutingAgent()
        {
            OnSubmittedMessage += OnSubmittedMessageHandler;
        }

        private void OnSubmittedMessageHandler(SubmittedMessageEventSource pSource, QueuedMessageEventArgs pEvent)
        {
            try
            {
                // Falls back to "Undefined" when the mail item, its message or the subject is
                // null, so the log line always has text.
                string lSubject = pEvent.MailItem?.Message?.Subject ?? "Undefined";
                SimpleWindowsEventLog.Write(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    @"OnSubmittedMessageHandler called for message with subject: {0}",
                    lSubject), EventLogEntryType.Information, true);
                // A new processor is created for every submitted message and replaces the one in
                // the field.
                m_AgentMessageProcessor =
                    new AgentMessageMainProcessor(new AgentMailObjects.ExchangeMailItem(pEvent.MailItem), true, null);

                // When no processing is needed, the handler returns before asking for an async
                // context, so Exchange carries on with the message synchronously.
                if (!m_AgentMessageProcessor.IsMailProcessingNeeded())
                {
                    m_AgentMessageProcessor?.Dispose();

                    return;
                }

                // Subscribed before enqueueing, so a completion raised right after the enqueue
                // still reaches the handler that resumes the message.
                m_AgentMessageProcessor.OnProcessingCompleted += OnProcessingCompleted;

                // Obtaining the context tells Exchange the event continues asynchronously. The
                // message stays held until Complete is called in OnProcessingCompleted or in the
                // catch below.
                m_AgentAsyncContext = GetAgentAsyncContext();
                m_AgentMessageProcessor.EnqueueMessageForAsyncProcessing(
                    new ExchangeAgentAsyncContext(m_AgentAsyncContext));
            }
            catch (Exception ex)
            {
                SimpleWindowsEventLog.Write(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "Unexpected error while trying to process message in OnSubmittedMessage event {0}",
                        ex.Message),
                    EventLogEntryType.Error);

                // If the failure came before the context was obtained, the null-conditional calls
                // below do nothing.
                m_AgentMessageProcessor?.Dispose();

                // don't leave sender hanging
                m_AgentAsyncContext?.Resume();
                m_AgentAsyncContext?.Complete();
            }
        }

        /// <summary>
        /// Raised by the processor when its queued work ends. It disposes the processor and then
        /// releases the held message.
        /// </summary>
        private void OnProcessingCompleted(object pSender, EventArgs pEventArgs)
        {
            m_AgentMessageProcessor?.Dispose();

            // don't leave sender hanging
            m_AgentAsyncContext?.Resume();
            m_AgentAsyncContext?.Complete();
        }

        private void Dispose(bool pDisposing)
        {
            // The flag makes later calls skip the unsubscribe and the processor disposal.
            if (!m_Disposed && pDisposing)
            {
                OnSubmittedMessage -= OnSubmittedMessageHandler;
                m_AgentMessageProcessor?.Dispose();
            }

            m_Disposed = true;
        }

        public new void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer, so it does not run the cleanup a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer goes through the public Dispose, which calls Dispose(true).
        /// </summary>
        ~MailProcessingRoutingAgent()
        {
            Dispose();
        }
    }
}
