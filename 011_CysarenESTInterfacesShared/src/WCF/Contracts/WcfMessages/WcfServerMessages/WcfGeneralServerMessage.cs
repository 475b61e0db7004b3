using System;
using System.Runtime.Serialization;

namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages
{
    /// <summary>
    /// Message with additional general information that were added after the initial WcfMessageServer
    /// class was developed.
    /// </summary>
    [DataContract]
    public class WcfGeneralServerMessage : WcfMessage, IWcfGeneralServerMessage
    {
        [DataMember]
        public string RemoteIp { get; set; }

        [DataMember]
        public bool IsSenderAuthenticated { get; set; }

        [DataMember]
        public DateTime ReceivedDate { get; set; }

        /// <summary>
        /// Standard constructor with initialization of the member fields.
        /// </summary>
        /// <param name="pEstMailID">An EST message ID - usually a GUID.</param>
        public WcfGeneralServerMessage(Guid pEstMailID)
            : base(pEstMailID)
        {
        }
    }
}
