using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;

namespace Cysaren.EST.Exchange.Agent.AgentMailObjects {
  /// <summary>
  /// Simple wrapper class for Exchange mailitems. Path through class.
  /// </summary>
  internal class ExchangeMailItem: IExchangeMailItem {
    /// <summary>
    /// All members forward directly to this item, so every read and write goes straight to
    /// Exchange.
    /// </summary>
    private readonly MailItem m_MailItem;

    /// <summary>
    /// User who called the connector.
    /// </summary>
    public string OriginalAuthenticator {
      get { return m_MailItem.OriginalAuthenticator; }
      set { m_MailItem.OriginalAuthenticator = value; }
    }

    /// <summary>
    /// Recieve time in local time
    /// </summary>
    public DateTime DateTimeReceived {
      get { return m_MailItem.DateTimeReceived; }
    }

    /// <summary>
    /// EnvelopeID, also know as MessageID
    /// </summary>
    public string EnvelopeId {
      get { return m_MailItem.EnvelopeId; }
      set { m_MailItem.EnvelopeId = value; }
    }

    /// <summary>
    /// SMTP email address of the sender
    /// </summary>
    public RoutingAddress FromAddress {
      get { return m_MailItem.FromAddress; }
      set { m_MailItem.FromAddress = value; }
    }

    /// <summary>
    /// The domain or IP of the MTA that sent us this email.
    /// </summary>
    public string OriginatingDomain {
      get { return m_MailItem.OriginatingDomain; }
    }

    /// <summary>
    /// EmailMessage Encompasses a MIME message.
    /// </summary>
    public EmailMessage Message {
      get { return m_MailItem.Message; }
    }

    /// <summary>
    /// Lenght of the MIME message in bytes
    /// </summary>
    public long MimeStreamLength {
      get { return m_MailItem.MimeStreamLength; }
    }

    /// <summary>
    /// dictionary to store the parameters of a event and to save message context
    /// </summary>
    public IDictionary<string, object> Properties {
      get { return m_MailItem.Properties; }
    }

    /// <summary>
    /// The recipients of this email.
    /// </summary>
    public IEnumerable<EnvelopeRecipient> Recipients {
      get { return m_MailItem.Recipients; }
    }

    /// <summary>
    /// Whether to use TNEF when rendering Delivery Status Notification (DSN) messages
    /// </summary>
    public DsnFormatRequested DsnFormatRequested {
      get { return m_MailItem.DsnFormatRequested; }
      set { m_MailItem.DsnFormatRequested = value; }
    }

    /// <summary>
    /// Defines the priority for delivery.
    /// </summary>
    public DeliveryPriority DeliveryPriority {
      get { return m_MailItem.DeliveryPriority; }
      set { m_MailItem.DeliveryPriority = value; }
    }

    /// <summary>
    /// The inbound delivery method (SMTP vs. Remote Messaging Service).
    /// </summary>
    public DeliveryMethod InboundDeliveryMethod {
      get { return m_MailItem.InboundDeliveryMethod; }
    }

    /// <summary>
    /// Whether this message must not be discarded by transparent or shadow redundancy.
    /// </summary>
    public bool MustDeliver {
      get { return m_MailItem.MustDeliver; }
    }

    /// <summary>
    /// An indentifier for the tenant that generated this message.
    /// </summary>
    public Guid TenantId {
      get { return m_MailItem.TenantId; }
    }

    /// <summary>
    /// The organization/tenant of the sender of this message.
    /// </summary>
    public string OriginatorOrganization {
      get {
        return m_MailItem.OriginatorOrganization;
      }
      set {
        m_MailItem.OriginatorOrganization = value;
      }
    }

    /// <summary>
    /// Create a new wrapper object around the given Exchange mail item.
    /// </summary>
    public ExchangeMailItem(MailItem pMailItem) {
      m_MailItem = pMailItem;
    }

    /// <summary>
    /// Marks the wrapped mail item as one that must be delivered.
    /// </summary>
    public void SetMustDeliver() {
      m_MailItem.SetMustDeliver();
    }

    /// <summary>
    /// Gets a stream for reading the MIME content of the message.
    /// </summary>
    public Stream GetMimeReadStream() {
      return m_MailItem.GetMimeReadStream();
    }

    /// <summary>
    /// Gets a stream for writing the MIME content of the message.
    /// </summary>
    public Stream GetMimeWriteStream() {
      return m_MailItem.GetMimeWriteStream();
    }

    /// <summary>
    /// Checks for recipient routing matches.
    /// </summary>
    public bool ContainsRecipient(RoutingAddress pRoutingAddress) {
      // The lookup is on the recipient collection, which matches on the routing address.
      return m_MailItem.Recipients.Contains(pRoutingAddress);
    }

    /// <summary>
    /// Add recipient to Exchange email by specifieng SMTP address wrapped in RoutingAddress object.
    /// </summary>
    public void AddRecipient(RoutingAddress pRoutingAddress) {
      m_MailItem.Recipients.Add(pRoutingAddress);
    }

    /// <summary>
    /// Remove a recipient from this Exchagne email
    /// </summary>
    public void RemoveRecipient(RoutingAddress pRoutingAddress) {
      m_MailItem.Recipients.Remove(pRoutingAddress);
    }

    /// <summary>
    /// Remove a recipient from this Exchagne email
    /// </summary>
    public void RemoveRecipient(EnvelopeRecipient pRecipient) {
      // Removes the given envelope recipient object rather than matching on its address.
      m_MailItem.Recipients.Remove(pRecipient);
    }

    /// <summary>
    /// clear recepients list
    /// </summary>
    public void ClearRecipients() {
      m_MailItem.Recipients.Clear();
    }
  }
}
