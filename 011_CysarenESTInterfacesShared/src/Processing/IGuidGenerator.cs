/*
 * Supplies new Guid values through a single method, so any implementation can stand behind callers
 * that need identifiers.
 */
namespace Cysaren.EST.Interfaces.Shared.Processing {

    using Cysaren.EST.Interfaces.Shared.Logging;
    using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfServerMessages;
    using System;

    public interface IGuidGenerator
    {        
        #region Interface methods

        Guid Generate();

        #endregion
    }
}
