using System.Collections.Specialized;
using System.Linq;
using Microsoft.Exchange.Data.Transport.Email;

namespace Cysaren.EST.Exchange.Agent.AgentMailObjects {
  /// <summary>
  /// Data stored and sent with RejectMessage requests.
  /// 
  /// As we also process emails that Exchange had already rejected we cannot use the EnvelopeID or the MessageID since all entries with these
  /// two fields will have been overwritten the second time. We have to define a "better" unique key using the following fields to uniquely identify
  /// each and every message:
  /// 
  /// - MessageID
  /// - Recipients
  /// - MessageDate
  /// - RemoteIp
  /// - DateTimeReceived
  /// </summary>
  internal class ExchangeMessageCacheMetaData {
    /// <summary>
    /// Used in the key when no remote address is known, so the key never contains an empty address.
    /// </summary>
    const string cRemoteIpFallbackValue = "127.0.0.2";
    private readonly string m_HashedValue;

    internal ExchangeMessageCacheMetaData(IExchangeMailItem pExchangeMailItem, string pRemoteEndpointAddress) {
      Subject = pExchangeMailItem.Message.Subject;
      MessageID = pExchangeMailItem.Message.MessageId;

      var recipientsSmtp = new StringCollection();
      foreach (var recipient in pExchangeMailItem.Recipients) {
        recipientsSmtp.Add(recipient.Address.ToString());
      }

      // The recipient addresses are joined into the key, so recipients change the key.
      m_HashedValue = MessageID
        + pExchangeMailItem.Message.Date
        + string.Join(";", recipientsSmtp.Cast<string>());

      // Store the concatenated string of the IP of the previous hop and the DateTimeReceived
      var remoteEndpointAddress = string.IsNullOrEmpty(pRemoteEndpointAddress)
        ? cRemoteIpFallbackValue
        : pRemoteEndpointAddress;
      m_HashedValue += remoteEndpointAddress + pExchangeMailItem.DateTimeReceived;

      Key = m_HashedValue;
    }

    /// <summary>
    /// Key and ToString both return the same concatenated text; nothing is hashed despite the field
    /// name.
    /// </summary>
    public string Key { get; private set; }
    public string MessageID { get; private set; }
    public string Subject { get; private set; }

    public override string ToString() {
      return m_HashedValue;
    }
  }
}
