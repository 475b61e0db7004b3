/*
 * Receives the service's completion and abort callbacks and passes them on as events, checking
 * that a completed message has the result type the client expects.
 */
using System;
using System.Globalization;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Interfaces;

namespace Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Client
{
    public class WcfMailProcessorControllerCallback<TResultMessage> : IWcfMailProcessorControllerCallbackContract
        where TResultMessage : IWcfMessage
    {
        public EventHandler<WcfMailProcessorControllerCallbackEventArgs<TResultMessage>>
            OnMessageProcessingCompleted { get; set; }

        public EventHandler OnMessageProcessingAborted { get; set; }

        /// <summary>
        /// A message of another type throws ArgumentException before any handler runs. Null passes
        /// the check, and the mail content bytes are never forwarded to handlers.
        /// </summary>
        public void MessageProcessingCompleted(IWcfMessage pProcessedMessage, byte[] pProcessedMailContent = null)
        {
            // ReSharper disable once CanBeReplacedWithTryCastAndCheckForNull
            if (pProcessedMessage != null && !(pProcessedMessage is TResultMessage))
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture,
                                  "Result message was not of expected type {0} in WcfMailProcessorManagerCallback, actual type: {1}",
                                  typeof (TResultMessage), pProcessedMessage.GetType()));

            var ea = new WcfMailProcessorControllerCallbackEventArgs<TResultMessage>((TResultMessage) pProcessedMessage);
            OnMessageProcessingCompleted?.Invoke(this, ea);
        }

        public void MessageProcessingAborted()
        {
            // With no subscriber attached, the abort is dropped without notice.
            OnMessageProcessingAborted?.Invoke(this, EventArgs.Empty);
        }
    }
}
