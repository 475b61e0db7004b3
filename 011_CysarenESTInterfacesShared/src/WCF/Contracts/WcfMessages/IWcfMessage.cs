/*
 * Common shape of messages for mail processing: a Guid, its source, the SMTP sender and a
 * recipient collection that is changed in place rather than replaced.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages {
    using Processing;
    using System;
    using System.Collections.Specialized;

    public interface IWcfMessage {
        #region Interface properties
        
        Guid EstMailID { get; set; }

        MessageProcessingSource Source { get; }

        string SenderSmtp { get; set; }

        StringCollection RecipientsSmtp { get; }
        #endregion
    }
}
