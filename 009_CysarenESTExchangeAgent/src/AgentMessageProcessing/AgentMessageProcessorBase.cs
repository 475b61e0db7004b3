/*
 * Runs one Exchange mail item through an external processing service on background tasks, so the
 * caller does not wait for the result. EnqueueMessageForAsyncProcessing stores the async context
 * and starts two tasks that share one cancellation token. One task stores the message content in
 * the mail cache and sends a request through the WCF client. The other task watches for the
 * configured timeout. The service events, most start-up errors and the watcher all end in
 * FinishProcessing, which runs once, cancels the other task, applies the message flow status,
 * removes the cached content and raises OnProcessingCompleted. Subclasses supply the processing
 * mode and the completion handler, and they may override how timeouts and flow statuses are
 * handled.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Cysaren.EST.Data.Settings;
using Cysaren.EST.Exchange.Agent.AgentMailObjects;
using Cysaren.EST.Exchange.Agent.Properties;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Client;
using Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions;
using Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching;
using Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching.Interfaces;

namespace Cysaren.EST.Exchange.Agent.AgentMessageProcessing;

internal abstract class AgentMessageProcessorBase : IDisposable
{
    /// <summary>
    /// This is the per-call timeout for the WCF client. It is separate from AsyncStarvingTimeout,
    /// which bounds the whole processing of the message.
    /// </summary>
    private readonly TimeSpan m_WcfTimeout = new(0, 0, 10); //10 seconds

    private bool m_IsDisposed;
    /// <summary>
    /// The client is created only when a request is sent. It stays null if starting fails before
    /// that point, which is why Dispose uses a null-conditional call on it.
    /// </summary>
    private WcfMailProcessorControllerClient<IWcfExchangeServerMessage, IWcfExchangeResultMessage> m_MessageProcessorClient;
    /// <summary>
    /// Both background tasks share this source. FinishProcessing cancels it, which wakes the
    /// watcher and stops the processing task at its next cancellation check.
    /// </summary>
    private readonly CancellationTokenSource m_AgentTasksCancellationTokenSource;

    /// <summary>
    /// Static, so the value is generated once for the type and shared by every processor instance.
    /// </summary>
    public static Guid AgentInstanceID { get; } = Guid.NewGuid();

    protected abstract MailProcessingModes DefaultMailProcessingModes { get; }

    /// <summary>
    /// Each instance gets its own cache client for the configured port. The client connects only
    /// when Connect is called, and it is released in Dispose.
    /// </summary>
    protected virtual IMailCacheCreatorClient MailCache { get; } =
        new RedisMailCacheClient(AgentSettings.Instance.MailProcessingCacheServiceConnectionPort);

    /// <summary>
    /// Set only inside FinishProcessing. The completion handlers check it so that a result arriving
    /// after a timeout does not act on a finished message.
    /// </summary>
    protected bool IsProcessingFinished { get; private set; }

    /// <summary>
    /// Read from settings once, at construction. It is used three ways: as the deadline sent to the
    /// service, as the watcher's threshold plus 10%, and doubled as the cache lifetime.
    /// </summary>
    protected TimeSpan AsyncStarvingTimeout { get; }

    protected IExchangeAgentAsyncContext AgentAsyncContext { get; private set; }

    protected ExchangeAgentMessage ExchangeAgentMessage { get; }

    public event EventHandler OnProcessingCompleted;

    /// <summary>
    /// Only prepares state. No work starts until EnqueueMessageForAsyncProcessing is called.
    /// </summary>
    protected AgentMessageProcessorBase(IExchangeMailItem pExchangeMailItemToProcess, bool pIsSenderAuthenticated, IPEndPoint pRemoteIpEndPoint = null)
    {
        AsyncStarvingTimeout = AgentSettings.Instance.MailProcessingTimeout;
        ExchangeAgentMessage = new ExchangeAgentMessage(pExchangeMailItemToProcess, pIsSenderAuthenticated, pRemoteIpEndPoint);
        m_AgentTasksCancellationTokenSource = new CancellationTokenSource();
    }

    /// <summary>
    /// The context must be stored before the tasks start, because both tasks call Resume on it.
    /// Both tasks receive the same start time, so the service deadline and the watcher measure from
    /// one moment.
    /// </summary>
    public void EnqueueMessageForAsyncProcessing(IExchangeAgentAsyncContext pExchangeAgentAsyncContext)
    {
        AgentAsyncContext = pExchangeAgentAsyncContext;

        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, "Starting starvation watcher task for processing of message with ID {0}", ExchangeAgentMessage.EstMailID),
            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
        var processingStartTime = DateTime.Now;
        // Passing the token to Task.Run as well means a task does not start at all if processing
        // was already finished and the token cancelled.
        Task.Run(() => WatchAsyncStarvation(processingStartTime, m_AgentTasksCancellationTokenSource.Token), m_AgentTasksCancellationTokenSource.Token);

        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, "Starting message processing task for processing of message with ID {0}", ExchangeAgentMessage.EstMailID),
            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
        Task.Run(() => StartMessageProcessing(processingStartTime, m_AgentTasksCancellationTokenSource.Token), m_AgentTasksCancellationTokenSource.Token);
    }

    /// <summary>
    /// Steps run in a fixed order: resume the context, connect to the cache, store the content,
    /// build the WCF message, send it. Cancellation is checked after each slow cache call so a
    /// finished message is not sent.
    /// </summary>
    private void StartMessageProcessing(DateTime pStartTime, CancellationToken pCancellationToken)
    {
        try
        {
            AgentAsyncContext.Resume();

            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Connecting to mail cache for processing of message with ID {0}", ExchangeAgentMessage.EstMailID),
                System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
            MailCache.Connect(SharedCommunicationConstants.MailProcessingCachePassword);
            pCancellationToken.ThrowIfCancellationRequested();

            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Storing message content in cache for processing of message with ID {0}", ExchangeAgentMessage.EstMailID),
                System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
            // The cache entry lives twice the processing timeout. For example, a 5-minute timeout
            // keeps the content for 10 minutes, which outlasts the watcher's 5.5 minutes;
            // FinishProcessing normally removes it earlier.
            MailCache.Store(ExchangeAgentMessage.EstMailID, ExchangeAgentMessage.ConvertMessageToByteArray(), AsyncStarvingTimeout + AsyncStarvingTimeout);
            pCancellationToken.ThrowIfCancellationRequested();

            var wcfMessage = ExchangeAgentMessage.CreateWcfExchangeMessage();
            // Non-empty scan results come from mail properties filled by an earlier pass, for
            // example through CacheReusablePropertiesInExchangeMailProperties in the reject
            // processor.
            if (string.IsNullOrEmpty(wcfMessage.SerializedAntivirusScanResult) == false)
            {
                SimpleWindowsEventLog.Write(
                    "Created exchange wcf message for processing with previously cached Antivirus scan result.",
                    System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
            }

            if (string.IsNullOrEmpty(wcfMessage.SerializedSpamScanResult) == false)
            {
                SimpleWindowsEventLog.Write(
                    "Created exchange wcf message for processing with previously cached Spam scan result.",
                    System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
            }

            // The deadline is start plus timeout. For a start time T and a 5-minute timeout the
            // service gets T+5min, while the watcher only gives up after T+5.5min.
            EnqueueMessageForProcessingAtWcfService(wcfMessage, pStartTime + AsyncStarvingTimeout);
        }
        catch (OperationCanceledException)
        {
            // Cancellation happens only after FinishProcessing has already run. Rethrowing
            // therefore ends the task as cancelled without finishing a second time.
            throw;
        }
        catch (DataCacheNotAvailableException ex)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture,
                    "Failed to connect to Exchange Server Toolbox Redis mail cache, please make sure the Redis service is running. Exchange Server Toolbox message processing is skipped for message {0}: {1}",
                    ExchangeAgentMessage.EstMailID.ToString(), ex.Message),
                System.Diagnostics.EventLogEntryType.Error);
            // Ends processing at once, so the message continues with its current flow status
            // instead of waiting for the watcher.
            FinishProcessing();
        }
        catch (Exception ex) when (ex is TimeoutException || ex is EndpointNotFoundException)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture,
                    "Exchange Server Toolbox service could not be reached, please make sure the service is running. Exchange Server Toolbox message processing is skipped for message {0}: {1}",
                    ExchangeAgentMessage.EstMailID.ToString(), ex.Message),
                System.Diagnostics.EventLogEntryType.Error);
            FinishProcessing();
        }
        catch (CommunicationException ex)
        {
            // This branch must stay below the Timeout/EndpointNotFound filter, since
            // EndpointNotFoundException is itself a CommunicationException. Unlike the other
            // branches it does not call FinishProcessing; completion then comes from client events
            // or the watcher.
            var isReceiveAgent = DefaultMailProcessingModes.HasFlag(MailProcessingModes.ReceiveRules);
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Unexpected error occurred in Exchange agent for processing. ReceiveAgent {0}. Exchange Server Toolbox message processing is skipped for message {1}: {2}",
                    isReceiveAgent,
                    ExchangeAgentMessage.EstMailID.ToString(), ex),
                System.Diagnostics.EventLogEntryType.Error);

            if (ex.InnerException != null)
            {
                SimpleWindowsEventLog.Write(
                    string.Format(CultureInfo.CurrentCulture, "Unexpected error occurred in Exchange agent for processing. ReceiveAgent {0}. Details to last error {1}: {2}",
                        isReceiveAgent,
                        ExchangeAgentMessage.EstMailID.ToString(), ex.InnerException),
                    System.Diagnostics.EventLogEntryType.Error);
            }
        }
        catch (Exception ex)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Unexpected error occurred in Exchange agent. Exchange Server Toolbox message processing is skipped for message {0}: {1}",
                    ExchangeAgentMessage.EstMailID.ToString(), ex),
                System.Diagnostics.EventLogEntryType.Error);
            FinishProcessing();
        }
    }

    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Fault was handled in agents")]
    protected virtual void EnqueueMessageForProcessingAtWcfService(IWcfExchangeServerMessage pWcfExchangeServerMessage, DateTime pDeadline)
    {
        // A new client is built for each request. The event handlers are attached before the
        // request is sent, so no callback can arrive unobserved.
        m_MessageProcessorClient = new WcfMailProcessorControllerClient<IWcfExchangeServerMessage, IWcfExchangeResultMessage>(m_WcfTimeout, AgentSettings.Instance.MailProcessorControllerBindingType, AgentSettings.Instance.MailProcessorControllerPort, AgentSettings.Instance.MailProcessorControllerTcpSecurityMode);
        m_MessageProcessorClient.OnMessageProcessingCompleted += WcfMessageProcessingCompletedHandler;
        m_MessageProcessorClient.OnMessageProcessingAborted += WcfMessageProcessingAbortedHandler;
        m_MessageProcessorClient.OnChannelFaulted += MessageProcessorManagerChannelFaultedHandler;

        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, "Sending process request to service for processing of message with ID {0}", ExchangeAgentMessage.EstMailID),
            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
        // The result is reported through the subscribed events. The aborted and faulted handlers
        // below call FinishProcessing; the completion handler belongs to subclasses.
        m_MessageProcessorClient.DoProcessingAsync(pWcfExchangeServerMessage, DefaultMailProcessingModes, pDeadline);
    }

    /// <summary>
    /// Implementations are expected to check IsProcessingFinished and to end by calling
    /// FinishProcessing, as the reject processor does in its finally block.
    /// </summary>
    protected abstract void WcfMessageProcessingCompletedHandler(object pSender, WcfMailProcessorControllerCallbackEventArgs<IWcfExchangeResultMessage> pCallbackEventArgs);

    protected virtual void WcfMessageProcessingAbortedHandler(object pSender, EventArgs pEventArgs)
    {
        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture,
                "Message processing of message with subject {0} failed because the message processor manager notified the agent that processing needed to be aborted (e.g. wait timeout).",
                ExchangeAgentMessage.ExchangeMailItem.Message.Subject),
            System.Diagnostics.EventLogEntryType.Error);
        FinishProcessing();
    }

    protected virtual void MessageProcessorManagerChannelFaultedHandler(object pSender, EventArgs pEventArgs)
    {
        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture,
                "Message processing of message with subject {0} failed because message processor channel faulted.", ExchangeAgentMessage.ExchangeMailItem.Message.Subject),
            System.Diagnostics.EventLogEntryType.Error);
        FinishProcessing();
    }

    /// <summary>
    /// Synchronized locks on the instance, so calls from the watcher, the processing task and the
    /// WCF events run one at a time. The flag check lets only the first call do the work.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Fault was handled in agents")]
    protected virtual void FinishProcessing()
    {
        if (IsProcessingFinished)
        {
            return;
        }

        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, "Finishing processing of message with ID {0}", ExchangeAgentMessage.EstMailID),
            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
        // The flag is set and the token cancelled before the status is applied, so the remaining
        // task stops instead of acting on a finished message.
        IsProcessingFinished = true;
        m_AgentTasksCancellationTokenSource.Cancel();

        try
        {
            // A failure here is only logged. Cache cleanup and the completion event still follow.
            HandleMessageFlowStatus(ExchangeAgentMessage.MessageFlowStatus);
        }
        catch (Exception ex)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Failed to handle the message flow status {0}, message will be delivered: {1}",
                    ExchangeAgentMessage.MessageFlowStatus, ex),
                System.Diagnostics.EventLogEntryType.Warning);
        }

        try
        {
            if (ExchangeAgentMessage == null || ExchangeAgentMessage.EstMailID == Guid.Empty)
            {
                return;
            }

            // Connect is called again because this path can run when the processing task never
            // reached its own Connect call, for example after a timeout or an early error.
            MailCache.Connect(SharedCommunicationConstants.MailProcessingCachePassword);
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Removing message content from cache for message with ID {0}", ExchangeAgentMessage.EstMailID),
                System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);
            MailCache.Remove(ExchangeAgentMessage.EstMailID);
        }
        catch (Exception ex)
        {
            SimpleWindowsEventLog.Write(
                string.Format(CultureInfo.CurrentCulture, "Failed to remove mail from mail cache in Agent, mail will be removed automatically later: {0}", ex),
                System.Diagnostics.EventLogEntryType.Warning);
        }
        finally
        {
            // Inside finally, so the event fires even after the early return above or a failed
            // removal.
            OnProcessingCompleted?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The base version acts only on AbortDelivery, by clearing all recipients. Every other status
    /// leaves the message unchanged.
    /// </summary>
    protected virtual void HandleMessageFlowStatus(MessageFlowStatus pMessageFlowStatus)
    {
        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, "Normal message processing is handling message flow status {0} for message.", pMessageFlowStatus),
            System.Diagnostics.EventLogEntryType.Information, pPr_ShowLogMessagesOnDebug: true);

        if (pMessageFlowStatus == MessageFlowStatus.AbortDelivery)
        {
            ExchangeAgentMessage.ExchangeMailItem.ClearRecipients();
        }
    }

    /// <summary>
    /// Polls once per second. WaitOne returns early when the token is cancelled, and the following
    /// throw then ends the task without a timeout.
    /// </summary>
    private void WatchAsyncStarvation(DateTime pStartTime, CancellationToken pCancellationToken)
    {
        AgentAsyncContext.Resume();

        var sleepInterval = new TimeSpan(0, 0, 1);
        TimeSpan toleranceWaitTime;
        TimeSpan currentProcessingTime;
        do
        {
            pCancellationToken.WaitHandle.WaitOne(sleepInterval);
            pCancellationToken.ThrowIfCancellationRequested();

            currentProcessingTime = DateTime.Now - pStartTime;
            toleranceWaitTime = AsyncStarvingTimeout;
            // The threshold is 110% of the timeout. A 5-minute timeout gives 330 seconds, so this
            // check fires only after the deadline sent to the service has passed.
            toleranceWaitTime = new TimeSpan((long)(toleranceWaitTime.Ticks * 1.1));
        } while (currentProcessingTime <= toleranceWaitTime);

        // The timeout handler runs before FinishProcessing, so any flow status it sets is the one
        // FinishProcessing applies.
        HandleStarvationTimeout();
        FinishProcessing();
    }

    /// <summary>
    /// The base version only logs, so the message continues unmodified. The null-conditional
    /// lookups fall back to empty strings for the log text.
    /// </summary>
    protected virtual void HandleStarvationTimeout()
    {
        var messageID = ExchangeAgentMessage?.ExchangeMailItem?.Message?.MessageId ?? string.Empty;
        var subject = ExchangeAgentMessage?.ExchangeMailItem?.Message?.Subject ?? string.Empty;
        SimpleWindowsEventLog.Write(
            string.Format(CultureInfo.CurrentCulture, Resources.AgentMessageProcessor_MailProcessingTimeoutError_ContinueUnmodified,
                AsyncStarvingTimeout.TotalMinutes, messageID, subject),
            System.Diagnostics.EventLogEntryType.Error);
    }

    /// <summary>
    /// Runs the release logic once. Later calls do nothing because of m_IsDisposed.
    /// </summary>
    protected virtual void Dispose(bool pIsDisposing)
    {
        if (!m_IsDisposed)
        {
            if (pIsDisposing)
            {
                MailCache?.Dispose();
                m_MessageProcessorClient?.Dispose();
                m_AgentTasksCancellationTokenSource?.Dispose();
            }

            m_IsDisposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
