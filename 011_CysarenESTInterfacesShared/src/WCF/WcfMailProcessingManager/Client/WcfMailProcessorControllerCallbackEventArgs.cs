/*
 * Carries the typed result message from a completed processing callback to event handlers; the
 * parameterless constructor leaves ResultMessage at its default until it is set.
 */
using System;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;

namespace Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Client
{
    public class WcfMailProcessorControllerCallbackEventArgs<TResultMessage> : EventArgs
    {
        public TResultMessage ResultMessage { get; set; } 

        public WcfMailProcessorControllerCallbackEventArgs()
        {
            
        }

        public WcfMailProcessorControllerCallbackEventArgs(TResultMessage pResultMessage)
        {
            ResultMessage = pResultMessage;
        }
    }
}
