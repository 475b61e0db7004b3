using System;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Cysaren.ServiceModel.Clients
{
    /// <summary>
    /// Builds duplex channels to the service published under pConnectionId on pHostName; the
    /// callback instance takes the service's calls back. The address follows the binding's scheme,
    /// e.g. net.pipe://localhost/ConnectionId or net.tcp://localhost:port/ConnectionId.
    /// </summary>
    public class WcfDuplexServiceClientChannelFactory<TContract, TCallback> : IDisposable
        where TContract : class
        where TCallback : class
    {
        private readonly DuplexChannelFactory<TContract> m_ChannelFactory;
        private WcfClientChannel<TContract> m_DefaultChannel;

        public WcfDuplexServiceClientChannelFactory(string pConnectionId, string hostName, Binding binding, TCallback callbackObjectInstance, int port = 0)
        {
            CallbackObjectInstance = callbackObjectInstance;
            EndpointAddress = new EndpointAddress(string.Format(CultureInfo.InvariantCulture, "{0}://{1}{2}/{3}",
                binding.Scheme, hostName, port > 0 ? ":" + port.ToString(CultureInfo.InvariantCulture) : string.Empty, pConnectionId));
            m_ChannelFactory = new DuplexChannelFactory<TContract>(new InstanceContext(callbackObjectInstance), binding, EndpointAddress);
            KnownTypesSerializerOperationBehavior.ApplyTo(m_ChannelFactory.Endpoint);
        }

        public TCallback CallbackObjectInstance { get; }

        public EndpointAddress EndpointAddress { get; }

        /// <summary>Raised when the default channel faults.</summary>
        public event EventHandler OnDefaultChannelFaulted;

        /// <summary>Created and opened on first use; a faulted channel raises OnDefaultChannelFaulted.</summary>
        public WcfClientChannel<TContract> DefaultChannel
        {
            get
            {
                if (m_DefaultChannel == null)
                {
                    m_DefaultChannel = CreateChannel();
                    m_DefaultChannel.CommunicationObject.Faulted += (pSender, pArgs) => OnDefaultChannelFaulted?.Invoke(pSender, pArgs);
                    m_DefaultChannel.CommunicationObject.Open();
                }
                return m_DefaultChannel;
            }
        }

        public WcfClientChannel<TContract> CreateChannel()
        {
            return new WcfClientChannel<TContract>(m_ChannelFactory.CreateChannel());
        }

        public void Dispose()
        {
            m_DefaultChannel?.Dispose();
            m_ChannelFactory.Abort();
        }
    }
}
