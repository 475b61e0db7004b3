/*
 * Pass-through contract over an Exchange transport MailItem. ExchangeMailItem forwards each member
 * to the wrapped item, and ExchangeAgentMessage and ExchangeMessageCacheMetaData read the mail
 * only through this interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;

namespace Cysaren.EST.Exchange.Agent.AgentMailObjects {
  internal interface IExchangeMailItem {
    string OriginalAuthenticator { get; set; }
    DateTime DateTimeReceived { get; }
    string EnvelopeId { get; set; }
    RoutingAddress FromAddress { get; set; }
    string OriginatingDomain { get; }
    EmailMessage Message { get; }
    long MimeStreamLength { get; }
    /// <summary>
    /// Keyed store where ExchangeAgentMessage keeps the mail ID, remote IP and scan results, so
    /// later processing runs can restore them.
    /// </summary>
    IDictionary<string, object> Properties { get; }
    IEnumerable<EnvelopeRecipient> Recipients { get; }
    DsnFormatRequested DsnFormatRequested { get; set; }
    DeliveryPriority DeliveryPriority { get; set; }
    DeliveryMethod InboundDeliveryMethod { get; }
    bool MustDeliver { get; }
    Guid TenantId { get; }
    string OriginatorOrganization { get; set; }

    void SetMustDeliver();
    Stream GetMimeReadStream();
    Stream GetMimeWriteStream();
    /// <summary>
    /// SetRecipients checks this before calling AddRecipient, so existing addresses are not added
    /// twice.
    /// </summary>
    bool ContainsRecipient(RoutingAddress pRoutingAddress);
    void AddRecipient(RoutingAddress pRoutingAddress);
    void RemoveRecipient(RoutingAddress pRoutingAddress);
    void RemoveRecipient(EnvelopeRecipient pRecipient);
    void ClearRecipients();
  }
}
