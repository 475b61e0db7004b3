// Stand-in for Exchange's transport agent API (Microsoft.Exchange.Data.Transport): the mail item, its recipients and the agent base, as the agents call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Exchange.Data.Transport.Email;

namespace Microsoft.Exchange.Data.Transport
{
    /// <summary>An SMTP address.</summary>
    public struct RoutingAddress : IEquatable<RoutingAddress>
    {
        private readonly string m_Address;

        public RoutingAddress(string pAddress)
        {
            m_Address = pAddress ?? string.Empty;
        }

        public override string ToString() => m_Address ?? string.Empty;

        /// <summary>SMTP addresses compare ignoring case.</summary>
        public bool Equals(RoutingAddress pOther) => string.Equals(ToString(), pOther.ToString(), StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object pOther) => pOther is RoutingAddress lOther && Equals(lOther);

        public override int GetHashCode() => ToString().ToLowerInvariant().GetHashCode();
    }

    public class EnvelopeRecipient
    {
        internal EnvelopeRecipient(RoutingAddress pAddress)
        {
            Address = pAddress;
        }

        public RoutingAddress Address { get; }
    }

    public class EnvelopeRecipientCollection : IEnumerable<EnvelopeRecipient>
    {
        private readonly List<EnvelopeRecipient> m_Recipients = new List<EnvelopeRecipient>();

        public int Count => m_Recipients.Count;

        public bool Contains(RoutingAddress pAddress) => m_Recipients.Any(r => r.Address.Equals(pAddress));

        public void Add(RoutingAddress pAddress) => m_Recipients.Add(new EnvelopeRecipient(pAddress));

        public bool Remove(RoutingAddress pAddress) => m_Recipients.RemoveAll(r => r.Address.Equals(pAddress)) > 0;

        public bool Remove(EnvelopeRecipient pRecipient) => m_Recipients.Remove(pRecipient);

        public void Clear() => m_Recipients.Clear();

        public IEnumerator<EnvelopeRecipient> GetEnumerator() => m_Recipients.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum DsnFormatRequested
    {
        Default,
        Full,
        Headers
    }

    public enum DeliveryPriority
    {
        Normal,
        High,
        Low
    }

    public enum DeliveryMethod
    {
        Unknown,
        Smtp,
        File
    }

    /// <summary>
    /// A message in transport: the envelope (sender, recipients, properties) and the MIME
    /// content, which a write stream replaces when it is closed.
    /// </summary>
    public class MailItem
    {
        private byte[] m_Mime;

        /// <summary>Host side: a mail item for the given MIME content, envelope sender and recipients.</summary>
        public MailItem(byte[] pMime, string pFromAddress, IEnumerable<string> pRecipients, string pOriginatingDomain = null)
        {
            SetMime(pMime);
            FromAddress = new RoutingAddress(pFromAddress);
            foreach (string lRecipient in pRecipients)
            {
                Recipients.Add(new RoutingAddress(lRecipient));
            }
            OriginatingDomain = pOriginatingDomain;
            DateTimeReceived = DateTime.UtcNow;
            EnvelopeId = Guid.NewGuid().ToString("N");
        }

        public string OriginalAuthenticator { get; set; }
        public DateTime DateTimeReceived { get; }
        public string EnvelopeId { get; set; }
        public RoutingAddress FromAddress { get; set; }
        public string OriginatingDomain { get; }
        public EmailMessage Message { get; private set; }
        public long MimeStreamLength => m_Mime.LongLength;
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        public EnvelopeRecipientCollection Recipients { get; } = new EnvelopeRecipientCollection();
        public DsnFormatRequested DsnFormatRequested { get; set; }
        public DeliveryPriority DeliveryPriority { get; set; }
        public DeliveryMethod InboundDeliveryMethod { get; } = DeliveryMethod.Smtp;
        public bool MustDeliver { get; private set; }
        public Guid TenantId { get; } = Guid.Empty;
        public string OriginatorOrganization { get; set; }

        public void SetMustDeliver() => MustDeliver = true;

        public Stream GetMimeReadStream() => new MemoryStream(m_Mime, false);

        public Stream GetMimeWriteStream() => new MimeWriteStream(this);

        private void SetMime(byte[] pMime)
        {
            m_Mime = pMime;
            Message = EmailMessage.Parse(pMime);
        }

        private sealed class MimeWriteStream : MemoryStream
        {
            private readonly MailItem m_Owner;

            public MimeWriteStream(MailItem pOwner)
            {
                m_Owner = pOwner;
            }

            protected override void Dispose(bool pDisposing)
            {
                if (pDisposing && CanRead)
                {
                    m_Owner.SetMime(ToArray());
                }
                base.Dispose(pDisposing);
            }
        }
    }

    /// <summary>The server that loads the agents; the agents get it from their factories.</summary>
    public class SmtpServer
    {
    }

    /// <summary>
    /// Handed out by an agent that goes on with an event on another thread: the host waits until
    /// Complete is called.
    /// </summary>
    public class AgentAsyncContext
    {
        private readonly ManualResetEventSlim m_Completed = new ManualResetEventSlim(false);

        public void Resume()
        {
        }

        public void Complete() => m_Completed.Set();

        internal bool WaitForCompletion(TimeSpan pTimeout) => m_Completed.Wait(pTimeout);
    }

    /// <summary>Base of the agents.</summary>
    public abstract class Agent
    {
        private AgentAsyncContext m_AsyncContext;

        protected AgentAsyncContext GetAgentAsyncContext()
        {
            return m_AsyncContext = new AgentAsyncContext();
        }

        /// <summary>
        /// Host side: runs one event handler; when it took an async context, waits until the agent
        /// completes it. False when the wait timed out.
        /// </summary>
        protected bool RunEvent(Action pHandler, TimeSpan pTimeout)
        {
            m_AsyncContext = null;
            pHandler();
            return m_AsyncContext == null || m_AsyncContext.WaitForCompletion(pTimeout);
        }
    }
}
