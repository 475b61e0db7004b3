/*
 * Result of Exchange-side processing, adding an SCL score and the spam and antivirus scan results
 * as serialized strings.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages {

    public interface IWcfExchangeResultMessage : IWcfResultMessage {
        #region Interface properties

        int SclValue { get; }

        string SerializedSpamScanResult { get; }

        string SerializedAntivirusScanResult { get; }
        #endregion
    }
}
