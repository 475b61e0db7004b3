/*
 * Runs one message through processing in the given modes within a timeout and returns its result;
 * variance lets a base-message client serve derived messages.
 */
namespace Cysaren.EST.Interfaces.Shared.Processing {
    
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
    using System;

    public interface IMailProcessorControllerClient<in TMessage, out TResultMessage> where TResultMessage : class 
    {        
        #region Interface methods

        TResultMessage DoProcessing(TMessage pMessageToProcess, MailProcessingModes pMailProcessingModes, TimeSpan pTimeout);

        #endregion
    }
}
