/*
 * One-way callbacks from the processing service to its client: completion with the processed
 * message and content that defaults to null, or a bare abort.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Interfaces {
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages;
    using System.ServiceModel;

    [ServiceContractAttribute()]
    public interface IWcfMailProcessorControllerCallbackContract {
        #region Interface methods

        /// <summary>
        /// Declares the concrete result classes so WCF can deserialize the interface-typed
        /// IWcfMessage argument.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [ServiceKnownType(typeof(WcfExchangeResultMessage))]
        [ServiceKnownType(typeof(WcfResultMessage))]
        void MessageProcessingCompleted(IWcfMessage pProcessedMessage, byte[] pUncachedProcessedMailContent = null);
        
        [OperationContract(IsOneWay = true)]
        void MessageProcessingAborted();

        #endregion
    }
}
