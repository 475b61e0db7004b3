using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Cysaren.EST.Interfaces.Shared.Exchange;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages;
using Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions;

namespace Cysaren.EST.Exchange.Agent.AgentMailObjects {
  /// <summary>
  /// Wraps an Exchange mail item for message processing.
  /// </summary>
  internal class ExchangeAgentMessage: IExchangeAgentMessage {
    /// <summary>
    /// These names are keys in the mail item's Properties dictionary and must match across
    /// processing runs, because values written before a restart are read back under the same names.
    /// </summary>
    const string cRemoteIpPropertyName = "RemoteIP";
    const string cSerializedSpamScanResultMailItemPropertyName = "SerializedSpamScanResult";
    const string cSerializedAntivirusScanResultMailItemPropertyName = "SerializedAntivirusScanResult";
    const string cEstMailIdPropertyName = "EstMailID";

    /// <summary>
    /// True only when the item has a parsed message and that message has a TNEF part; a null
    /// Message yields false rather than throwing.
    /// </summary>
    public bool IsTnefMessage 
      => ExchangeMailItem.Message != null && ExchangeMailItem.Message.TnefPart != null;

    public Guid EstMailID
    {
      get;
    }
    public ExchangeMessageClass ExchangeMessageClass {
      get;
    }

    public MessageFlowStatus MessageFlowStatus { get; set; }
    /// <summary>
    /// Defaults to empty so readers never see null before UpdateMessage sets it; UpdateMessage may
    /// still store a null passed by the caller.
    /// </summary>
    public string CustomRejectSmtpResponse { get; set; } = string.Empty;

    public string RemoteIp
    {
      get;
    }
    public ExchangeMessageCacheMetaData ExchangeMessageCacheMetaData
    {
      get;
    }
    public bool IsSenderAuthenticated
    {
      get;
    }
    public IExchangeMailItem ExchangeMailItem {
      get;
    }

    public ExchangeAgentMessage(IExchangeMailItem pExchangeMailItem, bool pIsSenderAuthenticated, IPEndPoint pRemoteIpEndPoint) {
      ExchangeMailItem = pExchangeMailItem;
      // Dots in the MAPI message class are replaced by underscores before parsing, so a value such
      // as "IPM.Note" is looked up as "IPM_Note".
      ExchangeMessageClass = ExchangeMessageParseHelper.ParseExchangeMessageClass(ExchangeMailItem.Message.MapiMessageClass.Replace('.', '_'));
      // An endpoint passed by the caller wins; only a null one triggers the lookup from mail
      // properties, the originating domain or DNS.
      var remoteEndpoint = pRemoteIpEndPoint ?? DetermineSenderRemoteEndpoint(pExchangeMailItem);
      // When no endpoint can be found, RemoteIp becomes an empty string instead of null, and the
      // cache metadata then uses its own fallback address.
      RemoteIp = remoteEndpoint?.Address.ToString() ?? string.Empty;
      IsSenderAuthenticated = pIsSenderAuthenticated;
      // Built after RemoteIp is set, because the cache key includes the remote address.
      ExchangeMessageCacheMetaData = new ExchangeMessageCacheMetaData(pExchangeMailItem, RemoteIp);
      // Reusing an ID stored on the mail item keeps the same ID across processing runs of one
      // message; a new ID is generated only when none is stored or it does not parse.
      EstMailID = TryRestoreCachedMailID(out var mailId)
        ? mailId
        : CombinedGuidGenerator.GenerateCombinedDateTimeGuid(); // fallback in case of restart etc.
    }

    /// <summary>
    /// Convert this mail item to a byte array.
    /// </summary>
    /// <returns>Byte array of this mail's raw data.</returns>
    public byte[] ConvertMessageToByteArray() {
      // The cast to int assumes the MIME stream is shorter than 2 GB; a longer length would
      // overflow the cast.
      int mailLength = (int)ExchangeMailItem.MimeStreamLength;
      byte[] rawMail = new byte[mailLength];

      using (Stream mailStream = ExchangeMailItem.GetMimeReadStream()) {
        // Read is repeated until the array is full or the stream ends.
        int totalRead = 0, bytesRead;
        while (totalRead < mailLength && (bytesRead = mailStream.Read(rawMail, totalRead, mailLength - totalRead)) > 0) {
          totalRead += bytesRead;
        }
      }
      return rawMail;
    }

    /// <summary>
    /// Returns null when no address can be found. A stored RemoteIP property is parsed with
    /// IPAddress.Parse and throws on bad text, unlike the originating domain path, which logs and
    /// goes on.
    /// </summary>
    private static IPEndPoint DetermineSenderRemoteEndpoint(IExchangeMailItem pMailItem) {
      if (pMailItem.Properties.TryGetValue(cRemoteIpPropertyName, out var ipAddressString)) {
        // Exchange 2013 and newer have this property directly set...
        var foundIp = IPAddress.Parse(ipAddressString.ToString());
        // Port 0 is a placeholder, since only the address is ever read from this endpoint.
        return new IPEndPoint(foundIp, 0); // port is not relevant
      }

      // ... older versions such as 2010 provide the info in the OriginatingDomain property.
      var originatingDomain = pMailItem.OriginatingDomain; // can also throw an exception for some reason
      if (string.IsNullOrEmpty(originatingDomain)) {
        return null;
      }
      // The originating domain may already be an IP literal; only if it does not parse is a DNS
      // lookup tried.
      if (TryParseIPAddress(originatingDomain, out var originatingIpAddress)) {
        return new IPEndPoint(originatingIpAddress, 0);
      }
      if (TryGetAddressFromDnsHostEntry(originatingDomain, out var resolvedIpAddress)) {
        return new IPEndPoint(resolvedIpAddress, 0);
      }

      return null;
    }

    /// <summary>
    /// A parse failure is logged to the event log and reported as false, so the caller can fall
    /// back to DNS.
    /// </summary>
    private static bool TryParseIPAddress(string pOriginatingDomain, out IPAddress pIpAddress) {
      try {
        pIpAddress = IPAddress.Parse(pOriginatingDomain);
        return true;
      } catch (FormatException formatEx) {
        SimpleWindowsEventLog.Write(
          string.Format(
            CultureInfo.CurrentCulture,
            "Couldn't parse IP of the originating domain '{0}': {1}",
            pOriginatingDomain,
            formatEx.Message
          ), EventLogEntryType.Error, true);
        pIpAddress = null;
        return false;
      }
    }
    
    /// <summary>
    /// Takes the first address DNS returns. An empty list gives false without a log entry; only a
    /// SocketException is logged.
    /// </summary>
    private static bool TryGetAddressFromDnsHostEntry(string pOriginatingDomain, out IPAddress pIPAddress) {
      try {
        var addressList = Dns.GetHostEntry(pOriginatingDomain).AddressList;
        if (addressList.Length > 0) {
          pIPAddress = addressList[0];
          return true;
        }
      } catch (SocketException socketEx) {
        SimpleWindowsEventLog.Write(
          string.Format(
            CultureInfo.CurrentCulture,
            "Could not get DNS host entry for originating domain '{0}': {1}",
            pOriginatingDomain,
            socketEx.Message
          ), EventLogEntryType.Error, true);
      }
      pIPAddress = null;
      return false;
    }

    /// <summary>
    /// Failures are logged and swallowed, so a failed add, such as a key that already exists, never
    /// stops message processing.
    /// </summary>
    public void MailPropertyAdd(string pPropertyName, string pValue) {
      try {
        ExchangeMailItem.Properties.Add(pPropertyName, pValue);
      } catch (Exception ex) {
        SimpleWindowsEventLog.Write(
          string.Format(
            CultureInfo.CurrentCulture,
            "Error on adding property ('{0}','{1}') on mail: {2}",
            pPropertyName,
            pValue,
            ex
          ), EventLogEntryType.Error, true);
      }
    }

    /// <summary>
    /// Matches both key and value through the dictionary's Contains, so an existing key with a
    /// different value gives false. Errors are logged and give false.
    /// </summary>
    public bool MailPropertiesContain(string pPropertyName, string pPropertyValue) {
      try {
        return ExchangeMailItem.Properties.Contains(
          new KeyValuePair<string, object>(pPropertyName, pPropertyValue));
      } catch (Exception ex) {
        SimpleWindowsEventLog.Write(
          string.Format(
            CultureInfo.CurrentCulture,
            "Error on checking for property ('{0}','{1}') on mail: {2}",
            pPropertyName,
            pPropertyValue,
            ex
          ), EventLogEntryType.Error, true);
      }
      return false;
    }

    /// <summary>
    /// Checks only the key. Errors are logged and give false.
    /// </summary>
    public bool MailPropertiesContain(string pPropertyName) {
      try {
        return ExchangeMailItem.Properties.ContainsKey(pPropertyName);
      } catch (Exception ex) {
        SimpleWindowsEventLog.Write(
          string.Format(
            CultureInfo.CurrentCulture,
            "Error on checking for property key {0} on mail: {1}",
            pPropertyName, ex
          ), EventLogEntryType.Error, true);
      }
      return false;
    }

    /// <summary>
    /// The content is written first, then recipients are updated, then status and reject response
    /// are stored. A null content throws before anything changes.
    /// </summary>
    public void UpdateMessage(byte[] pNewMailContent, MessageFlowStatus pMessageFlowStatus, string pCustomRejectSmtpResponse, StringCollection pRecipientsSmtp) {
      if (pNewMailContent == null)
        throw new ArgumentException("Can't update Exchange message with provided mail content as the content is not set.");

      // Disposing the write stream ends the write; the content fully replaces the MIME body.
      using (var mailStream = ExchangeMailItem.GetMimeWriteStream()) {
        mailStream.Write(pNewMailContent, 0, pNewMailContent.Length);
      }

      SetRecipients(pRecipientsSmtp);

      MessageFlowStatus = pMessageFlowStatus;
      CustomRejectSmtpResponse = pCustomRejectSmtpResponse;
    }

    /// <summary>
    /// Adds new addresses first and then removes existing ones not in the list. An empty list
    /// removes every recipient; a null list throws.
    /// </summary>
    private void SetRecipients(StringCollection pRecipients) {
      //Only make changes if necessary. Recipients should only be changed when there was a location based forwarding rule.
      foreach (string newRecipientSmtpAddress in pRecipients) {
        var newRecipient = new Microsoft.Exchange.Data.Transport.RoutingAddress(newRecipientSmtpAddress);
        if (!ExchangeMailItem.ContainsRecipient(newRecipient)) {
          ExchangeMailItem.AddRecipient(newRecipient);
        }
      }

      // Removals are gathered into a list first, because removing during the enumeration of
      // Recipients would change the collection while it is being enumerated.
      var recipientsToBeDeleted = new List<Microsoft.Exchange.Data.Transport.EnvelopeRecipient>();
      //Existing recipients that are no longer in the new recipient list are removed.
      foreach (var existingRecipient in ExchangeMailItem.Recipients) {
        // The comparison uses exact string matching on the address text, so addresses that differ
        // only in case are not treated as equal here.
        if (!pRecipients.Contains(existingRecipient.Address.ToString())) {
          recipientsToBeDeleted.Add(existingRecipient);
        }
      }
      foreach (var oldRecepient in recipientsToBeDeleted) {
        ExchangeMailItem.RemoveRecipient(oldRecepient);
      }
    }

    /// <summary>
    /// <para>Caches some properties in the message object for possible re-use e.g. when the message is rejected.</para>
    /// <para>
    /// Used to cache the spam scan and antivirus scan output values from a previous processing run to use them if a new processing
    /// run is needed. This way the server doesn't have to do them all over again.
    /// </para>
    /// </summary>
    /// <param name="pSerializedSpamScanResult"></param>
    /// <param name="pSerializedAntivirusResult"></param>
    /// <remarks>
    /// <para>
    /// Caution: Nearly all of the objects (the agents themselves, the message objects, the agent management objects, etc.)
    /// are recreated/re-received from scratch after a server restart occurs. This means that any caching must occur in the message environment
    /// or the whole message itself.
    /// </para>
    /// </remarks>
    public void CacheReusablePropertiesInExchangeMailProperties(string pSerializedSpamScanResult = null, string pSerializedAntivirusResult = null) {
      // The mail ID is always stored so that TryRestoreCachedMailID can bring it back after a
      // restart. A second call tries to add existing keys, and that failure is only logged.
      MailPropertyAdd(cEstMailIdPropertyName, EstMailID.ToString("D", CultureInfo.InvariantCulture));
      if (!string.IsNullOrEmpty(RemoteIp)) {
        MailPropertyAdd(cRemoteIpPropertyName, RemoteIp);
      }
      // Empty scan results are not stored, so reads later see an absent key, which
      // RetrievePropertyStringValue turns into an empty string.
      if (!string.IsNullOrEmpty(pSerializedSpamScanResult)) {
        MailPropertyAdd(cSerializedSpamScanResultMailItemPropertyName, pSerializedSpamScanResult);
      }
      if (!string.IsNullOrEmpty(pSerializedAntivirusResult))  {
        MailPropertyAdd(cSerializedAntivirusScanResultMailItemPropertyName, pSerializedAntivirusResult);
      }
    }

    /// <summary>
    /// Converts this mail object to a WcfMessage.
    /// </summary>
    /// <remarks>
    /// Please refer to <see cref="CacheReusablePropertiesInExchangeMailProperties"/> for the cached properties that are
    /// restored into the message.
    /// </remarks>
    public IWcfExchangeServerMessage CreateWcfExchangeMessage() {
      // An empty ID cannot serve as the service's data cache key, so the request is refused.
      if (EstMailID == Guid.Empty) {
        throw new InvalidDataCacheKeyException("The data cache key for this message has not been set.");
      }

      var recipientsSmtp = new StringCollection();
      foreach (var recipient in ExchangeMailItem.Recipients) {
        recipientsSmtp.Add(recipient.Address.ToString());
      }
      
      // On transparent forwarding case
      string originalSenderIp = RetrievePropertyStringValue(cRemoteIpPropertyName);
      if (string.IsNullOrEmpty(originalSenderIp)) {
        // but on forwarding address new rule
        originalSenderIp = RemoteIp;
      }

      return new WcfExchangeServerMessage(EstMailID) {
        ExchangeMessageClass = ExchangeMessageClass,
        RemoteIp = originalSenderIp,
        RecipientsSmtp = recipientsSmtp,
        SenderSmtp = ExchangeMailItem.FromAddress.ToString(),
        IsSenderAuthenticated = IsSenderAuthenticated,
        ExchangeOriginatingDomain = ExchangeMailItem.OriginatingDomain,
        Source = MessageProcessingSource.Exchange,
        ReceivedDate = ExchangeMailItem.DateTimeReceived.ToLocalTime(),
        SerializedAntivirusScanResult = RetrievePropertyStringValue(cSerializedAntivirusScanResultMailItemPropertyName),
        SerializedSpamScanResult = RetrievePropertyStringValue(cSerializedSpamScanResultMailItemPropertyName)
      };
    }

    /// <summary>
    /// Gives false, with an empty GUID, when there is no stored value or it does not parse; both
    /// results are logged at Information level.
    /// </summary>
    private bool TryRestoreCachedMailID(out Guid pRestoredMailID) {
      pRestoredMailID = Guid.Empty;
      var restoredId = RetrievePropertyStringValue(cEstMailIdPropertyName);
      if (string.IsNullOrEmpty(restoredId)) {
        return false;
      }
      if (Guid.TryParse(restoredId, out var parsedMailId)) {
        pRestoredMailID = parsedMailId;
        SimpleWindowsEventLog.Write(
          string.Format(
            CultureInfo.CurrentCulture,
            "Restored previously cached ESTMailID with value {0}.",
            restoredId
          ), EventLogEntryType.Information, true);
        return true;
      }

      SimpleWindowsEventLog.Write(
        string.Format(
          CultureInfo.CurrentCulture,
          "Failed to parse previously cached ESTMailID with value {0}",
          restoredId
        ), EventLogEntryType.Information, true);
      return false;
    }

    /// <summary>
    /// Returns empty for a missing key, a null value or a value that is not a string, so callers
    /// cannot tell these cases apart.
    /// </summary>
    private string RetrievePropertyStringValue(string pPropertyName) {
      var containsPropertyName = MailPropertiesContain(pPropertyName);
      if (!containsPropertyName) {
        return string.Empty;
      }

      ExchangeMailItem.Properties.TryGetValue(pPropertyName, out var restoredValue);
      // Keep it simple: if the value cannot be found or the cast to a string fails, we'll simply say the value is empty
      var restoredValueAsString = restoredValue as string;
      
      return restoredValueAsString ?? string.Empty;
    }
  }
}
