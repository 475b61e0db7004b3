using System;
using System.Globalization;
using System.ServiceModel;
using Cysaren.EST.Interfaces.Shared.Properties;

namespace Cysaren.ServiceModel.Clients
{
    /// <summary>
    /// One client channel of a contract; ContractInstance is the proxy whose calls go to the
    /// service.
    /// </summary>
    public class WcfClientChannel<TContract> : IDisposable where TContract : class
    {
        public WcfClientChannel(TContract pContractInstance)
        {
            if (!(pContractInstance is ICommunicationObject))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.WcfClientChannel_InvalidClientChannelInstance,
                    typeof(TContract), nameof(ContractInstance), pContractInstance));
            }
            ContractInstance = pContractInstance;
        }

        public TContract ContractInstance { get; }

        public ICommunicationObject CommunicationObject => (ICommunicationObject)ContractInstance;

        /// <summary>
        /// Aborts the channel: the calls are one-way and their answers came through the callback,
        /// so nothing is left to flush (and a graceful close of a duplex tcp session blocks under
        /// Mono).
        /// </summary>
        public void Dispose()
        {
            CommunicationObject.Abort();
        }
    }
}
