using Cysaren.EST.Interfaces.Shared.Exchange;
using System;
using System.Runtime.Serialization;

namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages
{
    /// <summary>
    /// Wcf message used to send additional, Exchange specific information from the service to WCF clients.
    /// </summary>
    [DataContract]
    public class WcfExchangeServerMessage : WcfGeneralServerMessage, IWcfExchangeServerMessage
    {

        [DataMember]
        public ExchangeMessageClass ExchangeMessageClass { get; set; }

        [DataMember]
        public string ExchangeOriginatingDomain { get; set; }

        [DataMember]
        public string SerializedSpamScanResult { get; set; }

        [DataMember]
        public string SerializedAntivirusScanResult { get; set; }

        /// <summary>
        /// Standard constructor with initialization of the member fields.
        /// </summary>
        /// <param name="pEstMailID">An EST message ID - usually a GUID.</param>
        public WcfExchangeServerMessage(Guid pEstMailID)
            : base(pEstMailID)
        {
            
        }
    }
}
