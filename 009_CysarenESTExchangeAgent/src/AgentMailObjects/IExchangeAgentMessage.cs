/*
 * Contract for a mail under processing, implemented by ExchangeAgentMessage. The ID, remote IP and
 * cache key are set once at construction, and the flow status and reject response are set later by
 * UpdateMessage. Values stored in the mail item's Properties survive a server restart.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using Cysaren.EST.Interfaces.Shared.Exchange;
using Cysaren.EST.Interfaces.Shared.Processing;

namespace Cysaren.EST.Exchange.Agent.AgentMailObjects {
  internal interface IExchangeAgentMessage {
    Guid EstMailID { get; }
    bool IsTnefMessage { get; }
    ExchangeMessageClass ExchangeMessageClass { get; }
    MessageFlowStatus MessageFlowStatus { get; set; }
    string CustomRejectSmtpResponse { get; set; }
    string RemoteIp { get; }
    ExchangeMessageCacheMetaData ExchangeMessageCacheMetaData { get; }
    bool IsSenderAuthenticated { get; }

    /// <summary>
    /// The implementation always writes EstMailID, but writes RemoteIp and each scan result only
    /// when the value is non-empty.
    /// </summary>
    void CacheReusablePropertiesInExchangeMailProperties(string pSerializedSpamScanResult, string pSerializedAntivirusResult);

    /// <summary>
    /// Null content throws ArgumentException, and the envelope recipients are then made to match
    /// the given list exactly.
    /// </summary>
    void UpdateMessage(byte[] pNewMailContent, MessageFlowStatus pMessageFlowStatus, string pCustomRejectSmtpResponse, StringCollection pSmtpRecipients);
    IExchangeMailItem ExchangeMailItem { get; }
    bool MailPropertiesContain(string pPropertyName);
    bool MailPropertiesContain(string pPropertyName, string pPropertyValue);
    void MailPropertyAdd(string pPropertyName, string pPropertyValue);
  }
}
