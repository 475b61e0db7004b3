/*
 * Builds ready-made WCF bindings for clients and hosts. Every method fills unset timeouts with the
 * same defaults, a 30-second send timeout and a 120-minute receive timeout, and then returns a new
 * buffered binding whose message size, buffer size, string length and array length limits are
 * raised to Int32.MaxValue. The methods differ only in transport and security: TCP with user-name
 * credentials carried in the message, TCP with Windows transport authentication, or a binding
 * chosen from a WcfBindingType value. The class keeps no state, so callers can freely change the
 * binding they get back.
 */
using System;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Cysaren.EST.Interfaces.Shared.WCF.Bindings
{
    public static class EstDefaultWcfBindingFactory
    {
        /// <summary>
        /// Client identity comes from a user name and password sent in each message, while the
        /// transport encrypts and signs the channel; the transport itself asks the client for no
        /// credential.
        /// </summary>
        public static Binding CreateArchiveAccessCustomAuthTcpBinding(TimeSpan pSendTimeOut = default(TimeSpan),
            TimeSpan pReceiveTimeout = default(TimeSpan))
        {
            // default(TimeSpan) equals TimeSpan.Zero, so an explicit zero is replaced too; passing
            // TimeSpan.Zero yields 00:00:30, and the receive default of 0 hours, 120 minutes
            // normalizes to 02:00:00.
            if (pSendTimeOut == default(TimeSpan)) pSendTimeOut = new TimeSpan(0, 0, 30);
            if (pReceiveTimeout == default(TimeSpan)) pReceiveTimeout = new TimeSpan(0, 120, 0);

            // In buffered mode WCF requires MaxBufferSize to equal MaxReceivedMessageSize, and
            // both are Int32.MaxValue here, so a whole message of up to about 2 GB may be held in
            // memory. With port sharing, several services can listen on one TCP port through the
            // host's Net.TCP Port Sharing Service.
            var tcpBinding = new NetTcpBinding
            {
                TransferMode = TransferMode.Buffered,
                ReceiveTimeout = pReceiveTimeout,
                SendTimeout = pSendTimeOut,
                MaxReceivedMessageSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                ReaderQuotas =
                {
                    MaxStringContentLength = Int32.MaxValue,
                    MaxArrayLength = Int32.MaxValue
                },
                PortSharingEnabled = true,
                Security =
                {
                    Mode = SecurityMode.TransportWithMessageCredential,
                    Transport =
                    {
                        ClientCredentialType = TcpClientCredentialType.None,
                        //Ensure the message is protected
                        ProtectionLevel = ProtectionLevel.EncryptAndSign
                    },
                    Message =
                    {
                        ClientCredentialType = MessageCredentialType.UserName
                    }
                }
            };

            return tcpBinding;
        }

        /// <summary>
        /// Uses transport-only security with Windows authentication, so the client's Windows
        /// account is what authenticates the caller.
        /// </summary>
        public static Binding CreateArchiveAccessWindowsAuthTcpBinding(TimeSpan pSendTimeOut = default(TimeSpan),
            TimeSpan pReceiveTimeout = default(TimeSpan))
        {
            if (pSendTimeOut == default(TimeSpan)) pSendTimeOut = new TimeSpan(0, 0, 30);
            if (pReceiveTimeout == default(TimeSpan)) pReceiveTimeout = new TimeSpan(0, 120, 0);

            // Apart from security, the settings match the user-name TCP binding above.
            var tcpBinding = new NetTcpBinding
            {
                TransferMode = TransferMode.Buffered,
                ReceiveTimeout = pReceiveTimeout,
                SendTimeout = pSendTimeOut,
                MaxReceivedMessageSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                ReaderQuotas =
                {
                    MaxStringContentLength = Int32.MaxValue,
                    MaxArrayLength = Int32.MaxValue
                },
                PortSharingEnabled = true,
                Security =
                {
                    Mode = SecurityMode.Transport,
                    Transport =
                    {
                        ProtectionLevel = ProtectionLevel.EncryptAndSign,
                        ClientCredentialType = TcpClientCredentialType.Windows
                    }
                }
            };

            return tcpBinding;
        }

        /// <summary>
        /// Returns a new binding for the given type. Timeouts are filled in before the switch, so
        /// every supported branch gets the same defaults.
        /// </summary>
        public static Binding CreateDefaultBinding(WcfBindingType pWcfDefaultBindingType,
            TimeSpan pSendTimeOut = default(TimeSpan), TimeSpan pReceiveTimeout = default(TimeSpan))
        {
            if (pSendTimeOut == default(TimeSpan))
                pSendTimeOut = new TimeSpan(0, 0, 30);
            if (pReceiveTimeout == default(TimeSpan))
                pReceiveTimeout = new TimeSpan(0, 120, 0);

            switch (pWcfDefaultBindingType)
            {
                // HTTP variants are declared in the enum but have no default here, so callers get
                // NotSupportedException.
                case WcfBindingType.Http:
                    throw new NotSupportedException("Default HTTP binding is currently not supported");
                case WcfBindingType.HttpDual:
                    throw new NotSupportedException("Default HttpDual binding is currently not supported");
                case WcfBindingType.Tcp:

                    // This duplicates CreateArchiveAccessWindowsAuthTcpBinding setting for
                    // setting; a change made to one is not picked up by the other.
                    var tcpBinding = new NetTcpBinding
                    {
                        TransferMode = TransferMode.Buffered,
                        ReceiveTimeout = pReceiveTimeout,
                        SendTimeout = pSendTimeOut,
                        MaxReceivedMessageSize = Int32.MaxValue,
                        MaxBufferSize = Int32.MaxValue,
                        ReaderQuotas =
                        {
                            MaxStringContentLength = Int32.MaxValue,
                            MaxArrayLength = Int32.MaxValue
                        },
                        PortSharingEnabled = true,
                        Security =
                        {
                            Mode = SecurityMode.Transport,
                            Transport =
                            {
                                ProtectionLevel = ProtectionLevel.EncryptAndSign,
                                ClientCredentialType = TcpClientCredentialType.Windows
                            }
                        }
                    };
                    return tcpBinding;

                case WcfBindingType.NamedPipe:

                    // No security block is set here, so the named-pipe binding keeps the library's
                    // default security. Port sharing is a TCP-only setting and does not appear.
                    var namedPipeBinding = new NetNamedPipeBinding
                    {
                        TransferMode = TransferMode.Buffered,
                        ReceiveTimeout = pReceiveTimeout,
                        SendTimeout = pSendTimeOut,
                        MaxReceivedMessageSize = Int32.MaxValue,
                        MaxBufferSize = Int32.MaxValue,
                        ReaderQuotas =
                        {
                            MaxStringContentLength = Int32.MaxValue,
                            MaxArrayLength = Int32.MaxValue
                        },
                    };

                    return namedPipeBinding;
                    
                // Reached by any other enum value, including integers cast to WcfBindingType.
                default:
                    throw new ArgumentOutOfRangeException("pWcfDefaultBindingType", pWcfDefaultBindingType,
                                                          "A default binding type was given that currently does not have a default binding associated to it.");
            }
        }


    }
}
