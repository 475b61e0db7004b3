using System;
using System.Runtime.Serialization;
using Cysaren.EST.Interfaces.Shared.Processing;

namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages
{
    /// <summary>
    /// Wcf message used to send additional, Exchange specific information from the service to WCF clients.
    /// </summary>
    [DataContract]
    public class WcfExchangeResultMessage : WcfResultMessage, IWcfExchangeResultMessage
    {
        /// <summary>
        /// Standard constructor with initialization of the member fields.
        /// </summary>
        /// <param name="pEstMailID">An EST message ID - usually a GUID.</param>
        /// <param name="pProcessingResult">The result of message processing.</param>
        public WcfExchangeResultMessage(Guid pEstMailID, MailProcessingResult pProcessingResult)
            : base(pEstMailID, pProcessingResult)
        {
        }

        [DataMember]
        public string SerializedSpamScanResult { get; set; }

        [DataMember]
        public string SerializedAntivirusScanResult { get; set; }

        [DataMember]
        public int SclValue { get; set; }
    }
}
