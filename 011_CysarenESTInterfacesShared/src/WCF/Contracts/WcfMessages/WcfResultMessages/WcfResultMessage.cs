using Cysaren.EST.Interfaces.Shared.Processing;
using System;
using System.Runtime.Serialization;

namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages
{
    /// <summary>
    /// Wcf message used to send additional information from the service to WCF clients.
    /// </summary>
    [DataContract]
    public class WcfResultMessage : WcfMessage, IWcfResultMessage
    {
        [DataMember]
        public MessageFlowStatus MessageFlowStatus { get; set; }

        [DataMember]
        public string CustomRejectSmtpResponse { get; set; }

        [DataMember]
        public MailProcessingResult ProcessingResult { get; set; }

        /// <summary>
        /// Standard constructor with initialization of the pProcessingResult field.
        /// </summary>
        /// <param name="pEstMailID">An EST message ID - usually a GUID.</param>
        /// <param name="pProcessingResult">The result of message processing.</param>
        public WcfResultMessage(Guid pEstMailID, MailProcessingResult pProcessingResult)
            : base(pEstMailID)
        {
            ProcessingResult = pProcessingResult;
        }
    }
}
