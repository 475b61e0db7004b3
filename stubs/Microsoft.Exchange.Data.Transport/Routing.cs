// Stand-in for Exchange's routing agent API (Microsoft.Exchange.Data.Transport.Routing): the submitted-message event.
using System;

namespace Microsoft.Exchange.Data.Transport.Routing
{
    public class QueuedMessageEventArgs : EventArgs
    {
        public QueuedMessageEventArgs(MailItem pMailItem)
        {
            MailItem = pMailItem;
        }

        public MailItem MailItem { get; }
    }

    public class SubmittedMessageEventSource
    {
    }

    public delegate void SubmittedMessageEventHandler(SubmittedMessageEventSource pSource, QueuedMessageEventArgs pEventArgs);

    public abstract class RoutingAgent : Agent
    {
        protected event SubmittedMessageEventHandler OnSubmittedMessage;

        /// <summary>Host side: raises the submitted-message event and waits for the agent to finish with the message.</summary>
        public bool RaiseSubmittedMessage(SubmittedMessageEventSource pSource, QueuedMessageEventArgs pEventArgs, TimeSpan pTimeout)
        {
            return RunEvent(() => OnSubmittedMessage?.Invoke(pSource, pEventArgs), pTimeout);
        }
    }

    public abstract class RoutingAgentFactory
    {
        public abstract RoutingAgent CreateAgent(SmtpServer pServer);
    }
}
