/*
 * Input message as received by a server, adding the remote IP as text, whether the sender
 * authenticated, and the receipt time.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages {
    using System;

    public interface IWcfGeneralServerMessage : IWcfMessage {
        #region Interface properties

        string RemoteIp { get; }

        bool IsSenderAuthenticated { get; }

        DateTime ReceivedDate { get; }

        #endregion
    }
}
