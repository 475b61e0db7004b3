/*
 * Duplex WCF contract through which a client queues a message for processing; because the call is
 * one-way, results come back later through IWcfMailProcessorControllerCallbackContract instead of
 * as a reply.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Interfaces {
    using Cysaren.ServiceModel;
    using Cysaren.EST.Interfaces.Shared.Processing;
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages;
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages;

    using System;
    using System.ServiceModel;

    [ServiceContract(CallbackContract = typeof(IWcfMailProcessorControllerCallbackContract))]
    public interface IWcfMailProcessorControllerContract : ITestChannel {        
        #region Interface methods

        /// <summary>
        /// The known types let WCF deserialize the concrete server-message classes sent as
        /// IWcfMessage; pDeadline is a point in time, unlike the TimeSpan timeout of
        /// IMailProcessorControllerClient.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [ServiceKnownType(typeof(WcfExchangeServerMessage))]
        [ServiceKnownType(typeof(WcfGeneralServerMessage))]
        void EnqueueStartMailProcessingCommand(IWcfMessage pMessageToProcess, MailProcessingModes pMailProcessingModes, DateTime pDeadline);
        
        #endregion
    }
}
