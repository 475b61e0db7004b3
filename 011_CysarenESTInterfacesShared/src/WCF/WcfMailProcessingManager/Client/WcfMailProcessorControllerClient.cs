using System;
using System.Threading;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Bindings;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Interfaces;
using Cysaren.ServiceModel.Clients;


namespace Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Client
{
    public class
        WcfMailProcessorControllerClient<TMessage, TResultMessage> : IMailProcessorControllerClient<TMessage,
                                                                                                    TResultMessage>, IDisposable
            where TMessage : IWcfMessage
            where TResultMessage : class, IWcfMessage
    {
        private bool m_WasUsed;

        private bool m_SyncProcessingFinished;
        private bool m_SyncChannelGotFaulted;
        private bool m_SyncIsProcessingAbortedByService;

        protected WcfDuplexServiceClientChannelFactory<IWcfMailProcessorControllerContract,
                                                       WcfMailProcessorControllerCallback<TResultMessage>>
            WcfDuplexServiceClientChannelFactory { get; private set; }

        public EventHandler<WcfMailProcessorControllerCallbackEventArgs<TResultMessage>> OnMessageProcessingCompleted { get; set; }

        public EventHandler OnMessageProcessingAborted { get; set; }

        public EventHandler OnChannelFaulted { get; set; }

        public WcfMailProcessorControllerClient(TimeSpan pWcfTimeout, WcfBindingType pWcfBindingType = WcfBindingType.NamedPipe, int pPort = 0,
            System.ServiceModel.SecurityMode? pTcpSecurityMode = null)
        {
            var lBinding = EstDefaultWcfBindingFactory.CreateDefaultBinding(pWcfBindingType, pWcfTimeout, TimeSpan.Zero);
            if (pTcpSecurityMode.HasValue && lBinding is System.ServiceModel.NetTcpBinding lTcpBinding)
                lTcpBinding.Security.Mode = pTcpSecurityMode.Value;

            // Because the processing is triggered by the attached MTA and should be fast, we have to set up
            // reasonable timeouts.
            // EST is usually run as a service so its important that the client
            // only uses named pipes or localhost network connections for communication.

            WcfDuplexServiceClientChannelFactory =
                new WcfDuplexServiceClientChannelFactory<IWcfMailProcessorControllerContract,
                    WcfMailProcessorControllerCallback<TResultMessage>>(
                    SharedCommunicationConstants.MailProcessorControllerConnectionId,
                    hostName: "localhost",
                    binding:
                    lBinding,
                    callbackObjectInstance:
                    new WcfMailProcessorControllerCallback<TResultMessage>(), port: pPort);

            // Attach event handlers that use other event handlers that wait for a condition produced by an event
            WcfDuplexServiceClientChannelFactory.CallbackObjectInstance.OnMessageProcessingCompleted +=
                OnMessageProcessingCompletedHandler;

            WcfDuplexServiceClientChannelFactory.CallbackObjectInstance.OnMessageProcessingAborted +=
                OnMessageProcessingAbortedHandler;

            WcfDuplexServiceClientChannelFactory.OnDefaultChannelFaulted +=
               OnChannelFaultedHandler;
        }

        private void OnChannelFaultedHandler(object pSender, EventArgs pE)
        {
            OnChannelFaulted?.Invoke(pSender, pE);
        }

        private void OnMessageProcessingAbortedHandler(object pSender, EventArgs pE)
        {
            OnMessageProcessingAborted?.Invoke(pSender, pE);
        }

        private void OnMessageProcessingCompletedHandler(object pSender,
                                                         WcfMailProcessorControllerCallbackEventArgs<TResultMessage>
                                                             pE)
        {
            OnMessageProcessingCompleted?.Invoke(pSender, pE);
        }

        /// <summary>
        /// Execute a mail processing task and wait for its completion. 
        /// </summary>
        /// <param name="pMessageToProcess">The message that shall be processed.</param>
        /// <param name="pMailProcessingModes">The modes by which the message shall be processed.</param>
        /// <param name="pTimeout">Timeout for the processing.</param>
        /// <returns>The result message of the processing.</returns>
        public TResultMessage DoProcessing(TMessage pMessageToProcess,
            MailProcessingModes pMailProcessingModes, TimeSpan pTimeout)
        {
            TResultMessage resultMessage = null;

            // ReSharper disable once UselessBinaryOperation
            OnMessageProcessingCompleted += (_, args) =>
            {
                resultMessage = args.ResultMessage;
                m_SyncProcessingFinished = true;
            };

            // ReSharper disable once UselessBinaryOperation
            OnMessageProcessingAborted += (_, _) =>
            {
                m_SyncProcessingFinished = m_SyncIsProcessingAbortedByService = true;
            };

            // ReSharper disable once UselessBinaryOperation
            OnChannelFaulted += (_, _) =>
            {
                m_SyncProcessingFinished = m_SyncChannelGotFaulted = true;
            };

            // Enqueue the message processing in the client channel
            DoProcessingAsync(pMessageToProcess, pMailProcessingModes, DateTime.Now + pTimeout);

            // We won't wait for the timeout indefinitely - give some additional time
            var waitTimeout = pTimeout.Add(TimeSpan.FromMilliseconds(pTimeout.TotalMilliseconds * 0.1));

            // Wait for the mail processing to finish and fail with a TimeoutException if it doesn't finish in a timely manner
            WaitForProcessingCompletion(waitTimeout);

            if (m_SyncChannelGotFaulted)
                throw new InvalidOperationException(
                    "Message processing was unsuccessful because the message processing channel got faulted.");

            if (m_SyncIsProcessingAbortedByService)
                throw new InvalidOperationException(
                    "Message processing was unsuccessful because the service aborted the processing.");

            if (resultMessage == null)
                throw new InvalidOperationException(
                    "Message processing was unsuccessful because the result message is not set.");


            return resultMessage;
        }



        public void DoProcessingAsync(TMessage pMessageToProcess, MailProcessingModes pMailProcessingModes,
                                      DateTime pDeadline)
        {
            if (m_WasUsed)
                throw new InvalidOperationException("The channel of this instance has already been used.");

            m_WasUsed = true;
            WcfDuplexServiceClientChannelFactory.DefaultChannel.ContractInstance.
                EnqueueStartMailProcessingCommand(pMessageToProcess, pMailProcessingModes, pDeadline);
        }

        private void WaitForProcessingCompletion(TimeSpan pTimeout)
        {
            var processingTime = new TimeSpan();

            while (!m_SyncProcessingFinished)
            {
                var sleepTime = new TimeSpan(0, 0, 1);
                Thread.Sleep(sleepTime);

                processingTime = processingTime.Add(sleepTime);
                if (processingTime > pTimeout)
                    throw new TimeoutException(
                        "Timeout while waiting for message processing to finish in WcfMailProcessorControllerClient.");
            }
        }

        #region Implementation of disposable pattern - mostly for insurance

        /// <summary>
        /// Free resources (managed +unmanaged).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The bulk of the class should be in this Dispose Method
        /// </summary>
        /// <param name="pDisposeManaged"></param>
        protected virtual void Dispose(bool pDisposeManaged)
        {
            // Only dispose of the managed resources
            if (!m_Disposed & pDisposeManaged)
                WcfDuplexServiceClientChannelFactory?.Dispose();


            m_Disposed = true;
        }

        private bool m_Disposed;

        #endregion
    }
}
