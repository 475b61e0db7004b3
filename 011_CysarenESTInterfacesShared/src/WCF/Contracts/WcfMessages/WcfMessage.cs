using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using Cysaren.EST.Interfaces.Shared.Processing;

namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages
{
    /// <summary>
    /// Base message class with all the relevant fields used to communicate mail messages between client and server.
    /// </summary>
    [DataContract]
    public class WcfMessage : IWcfMessage
    {

        /// <summary>
        /// A unique guid for the message.
        /// </summary>
        [DataMember]
        public Guid EstMailID { get; set; }
        
        /// <summary>
        /// A list with SMTP addresses.
        /// </summary>
        [DataMember]
        public StringCollection RecipientsSmtp { get; set; }

        /// <summary>
        /// The sender's SMTP address.
        /// </summary>
        [DataMember]
        public string SenderSmtp { get; set; }

        [DataMember]
        public MessageProcessingSource Source { get; set; }

        /// <summary>
        /// Default constructor required by WCF DataContractSerializer
        /// </summary>
        protected WcfMessage()
        {
            
        }

        /// <summary>
        /// Standard constructor with initialization of the member fields.
        /// </summary>
        /// <param name="pEstMailID">An EST message ID - usually a GUID.</param>
        protected WcfMessage(Guid pEstMailID)
        {
            RecipientsSmtp = new StringCollection();
            EstMailID = pEstMailID;
        }
    }
}
