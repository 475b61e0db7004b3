/*
 * Exchange-originated input message, adding its message class, originating domain, and spam and
 * antivirus scan results serialized as strings.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages {

    using Exchange;
    
    public interface IWcfExchangeServerMessage : IWcfGeneralServerMessage {
        ExchangeMessageClass ExchangeMessageClass { get; }

        string ExchangeOriginatingDomain { get; }

        string SerializedSpamScanResult { get; }

        string SerializedAntivirusScanResult { get; }
    }
}
