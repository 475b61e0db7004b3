// Stand-in for Exchange's SMTP receive agent API (Microsoft.Exchange.Data.Transport.Smtp): the end-of-data event and its reject response.
using System;
using System.Net;

namespace Microsoft.Exchange.Data.Transport.Smtp
{
    public enum AuthenticationSource
    {
        Anonymous,
        Organization,
        Partner
    }

    public class SmtpSession
    {
        public SmtpSession(IPEndPoint pRemoteEndPoint, AuthenticationSource pAuthenticationSource)
        {
            RemoteEndPoint = pRemoteEndPoint;
            AuthenticationSource = pAuthenticationSource;
        }

        public IPEndPoint RemoteEndPoint { get; }
        public AuthenticationSource AuthenticationSource { get; }
    }

    /// <summary>An SMTP reply: status code, enhanced status code and text lines.</summary>
    public struct SmtpResponse
    {
        public SmtpResponse(string pStatusCode, string pEnhancedStatusCode, params string[] pStatusText)
        {
            StatusCode = pStatusCode;
            EnhancedStatusCode = pEnhancedStatusCode;
            StatusText = pStatusText ?? new string[0];
        }

        public string StatusCode { get; }
        public string EnhancedStatusCode { get; }
        public string[] StatusText { get; }

        public override string ToString() => (StatusCode + " " + EnhancedStatusCode + " " + string.Join(" ", StatusText)).Trim();
    }

    public class EndOfDataEventArgs : EventArgs
    {
        public EndOfDataEventArgs(MailItem pMailItem, SmtpSession pSmtpSession)
        {
            MailItem = pMailItem;
            SmtpSession = pSmtpSession;
        }

        public MailItem MailItem { get; }
        public SmtpSession SmtpSession { get; }
    }

    /// <summary>What an agent may do with the message it received: here, reject it.</summary>
    public class ReceiveMessageEventSource
    {
        /// <summary>Host side: the reply the agent rejected the message with, or null when it was accepted.</summary>
        public SmtpResponse? RejectResponse { get; private set; }

        public void RejectMessage(SmtpResponse pResponse)
        {
            RejectResponse = pResponse;
        }
    }

    public delegate void EndOfDataEventHandler(ReceiveMessageEventSource pSource, EndOfDataEventArgs pEventArgs);

    public abstract class SmtpReceiveAgent : Agent
    {
        protected event EndOfDataEventHandler OnEndOfData;

        /// <summary>Host side: raises end of data and waits for the agent to finish with the message.</summary>
        public bool RaiseEndOfData(ReceiveMessageEventSource pSource, EndOfDataEventArgs pEventArgs, TimeSpan pTimeout)
        {
            return RunEvent(() => OnEndOfData?.Invoke(pSource, pEventArgs), pTimeout);
        }
    }

    public abstract class SmtpReceiveAgentFactory
    {
        public abstract SmtpReceiveAgent CreateAgent(SmtpServer pServer);
    }
}
