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

        /// <summary>Closes the channel, or aborts it when it can't be closed (e.g. it faulted).</summary>
        public void Dispose()
        {
            try
            {
                if (CommunicationObject.State == CommunicationState.Opened)
                {
                    CommunicationObject.Close();
                    return;
                }
            }
            catch (CommunicationException)
            {
            }
            catch (TimeoutException)
            {
            }
            CommunicationObject.Abort();
        }
    }
}
