/*
 * Holds a SIP user agent's settings, sockets and receive thread, and turns register, unregister
 * and publish calls into request objects handed to SendRequest. The constructors chain down to the
 * five-argument one, which checks the port and stores domain, port, transport and credentials; the
 * parameterless one sets the agent name. Bind picks a local IPv4 address, resolves the domain into
 * the remote endpoint, creates the sockets for the chosen transport and starts a background
 * receiver thread whose routine depends on the transport. Connect binds first if needed and, for
 * TCP, connects the outgoing stream socket. The overloads that take strings wrap them in
 * ContactInfo and Contact objects and call private builders that use the sender's address for From
 * and To.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Text;
using System.Collections;

namespace Independentsoft.Sip
{
    public partial class SipClient
    {
        private string domain;
        private int port;
        private int lastSequence = -1;
        private int maxForwards = 70;
        private int maxRetryCount = 5;
        private int cseqCounter = 1;
        private string branchPrefix = StringTable.GetString(30815);
        private string allow = StringTable.GetString(30791);
        private string accept = StringTable.GetString(30932);

        private byte[] receiveBuffer = new byte[16384];
        private string partialMessage = "";
        private string partialHeaders = "";
        private string partialBody = "";

        private Socket udpSocket = null;
        private Socket listenerSocket = null;
        private Socket acceptedSocket = null;
        private Socket tcpConnectSocket = null;
        private Socket outboundSocket = null;

        /// <summary>
        /// Set to true by BindEndPoint whenever the transport is TCP; EstablishConnection reads it
        /// to decide whether a stream socket must be connected, so it stays false for UDP.
        /// </summary>
        private bool tcpSelected = false;
        /// <summary>
        /// When true, TCP uses the single outboundSocket instead of a listener plus a connect
        /// socket, and Bind skips looking up a local address from the host name.
        /// </summary>
        private bool localOnly = false;

        private byte[] bodyBuffer = new byte[0];

        private Logger logger;
        private System.Threading.Thread workerThread;

        /// <summary>
        /// Raised just before the receiver thread starts, so the receive loop sees it as true from
        /// its first pass.
        /// </summary>
        private bool isListening = false;
        private Exception lastError;
        private Hashtable pendingResponses = new Hashtable();

        /// <summary>
        /// Set only as the last step of BindEndPoint, so a bind that throws leaves it false and the
        /// next Connect calls Bind again.
        /// </summary>
        private bool isBound = false;

        private int responseTimeoutMs = 60000;

        /// <summary>
        /// After binding, this holds the address and port the socket actually got, because Bind
        /// asks for port 0 and reads the result back.
        /// </summary>
        private IPEndPoint localEndPoint;
        private IPEndPoint remoteEndPoint;
        /// <summary>
        /// Copy of remoteEndPoint taken in BindEndPoint and EstablishConnection.
        /// </summary>
        private EndPoint connectEndPoint;

        private RequestEventArgs requestEventArgs = new RequestEventArgs();
        private ResponseEventArgs responseEventArgs = new ResponseEventArgs();

        private string username;
        private string password;
        private string authenticationUsername;
        private ProtocolType protocol;

        private Contact defaultContact;
        private string hostName;
        private Dialog activeDialog;
        private string agentName;

        private Hashtable callTags = new Hashtable();
        private Hashtable branchTable = new Hashtable();
        private Hashtable dialogTable = new Hashtable();

        private ArrayList pendingMessages = new ArrayList();

        private UTF8Encoding utf8 = new UTF8Encoding();

        private ReceiveRequestEventHandler receiveRequestHandler;
        private ReceiveResponseEventHandler receiveResponseHandler;

        /// <summary>
        /// Every other constructor reaches this one through the chain, so ProductInfo is
        /// initialized before its Name becomes the agent name.
        /// </summary>
        public SipClient()
        {
            ProductInfo.Initialize();
            agentName = ProductInfo.Name;
        }

        /// <summary>
        /// The shorter overloads fill in port 5060 and UDP: SipClient(domain) becomes (domain,
        /// 5060), then (domain, 5060, Udp), then (domain, 5060, Udp, null, null).
        /// </summary>
        public SipClient(string domain) : this(domain, 5060)
        {
        }

        public SipClient(string domain, int port) : this(domain, port, ProtocolType.Udp)
        {
        }

        public SipClient(string domain, ProtocolType protocol) : this(domain, 5060, protocol)
        {
        }

        public SipClient(string domain, ProtocolType protocol, string username, string password) : this(domain, 5060, protocol, username, password)
        {
        }

        public SipClient(string domain, string username, string password) : this(domain, 5060, ProtocolType.Udp, username, password)
        {
        }

        public SipClient(string domain, int port, string username, string password) : this(domain, port, ProtocolType.Udp, username, password)
        {
        }

        public SipClient(string domain, int port, ProtocolType protocol) : this(domain, port, protocol, (string)null, (string)null)
        {
        }

        /// <summary>
        /// A port outside 1 to 65535 throws ArgumentException before any field is set; the domain
        /// is not checked here and is first resolved when Bind runs.
        /// </summary>
        public SipClient(string domain, int port, ProtocolType protocol, string username, string password) : this()
        {
            if (port < 1 || port > 65535)
            {
                throw new ArgumentException(StringTable.GetString(30970));
            }

            this.domain = domain;
            this.port = port;
            this.protocol = protocol;
            this.username = username;
            this.password = password;
        }

        public void Connect()
        {
            EstablishConnection();
        }

        /// <summary>
        /// Binds lazily on first use, and reuses the remote endpoint that Bind already resolved.
        /// Only the first resolved address is used. For UDP nothing is connected; sends are
        /// addressed per datagram.
        /// </summary>
        private void EstablishConnection()
        {
            if (!isBound)
            {
                Bind();
            }

            if (remoteEndPoint == null)
            {
                IPHostEntry host = ResolveHost(domain);

                if (host.AddressList.Length == 0)
                {
                    throw new ApplicationException("Invalid address");
                }

                IPAddress address = host.AddressList[0];
                remoteEndPoint = new IPEndPoint(address, port);
            }

            connectEndPoint = remoteEndPoint;

            if (tcpSelected)
            {
                if (localOnly)
                {
                    // If no local endpoint was known at bind time, outboundSocket was left
                    // unbound, so Connect gives it an ephemeral endpoint that is read back here.
                    outboundSocket.Connect(remoteEndPoint);
                    localEndPoint = (IPEndPoint)outboundSocket.LocalEndPoint;
                }
                else
                {
                    tcpConnectSocket.Connect(remoteEndPoint);
                }
            }
        }

        private IPHostEntry ResolveHost(string host)
        {
            IPAddress address = null;

            if (IPAddress.TryParse(host, out address))
            {
                IPHostEntry hostEntry = new IPHostEntry();
                hostEntry.AddressList = new IPAddress[1];
                hostEntry.AddressList[0] = address;

                return hostEntry;
            }

            return Dns.GetHostEntry(host);
        }

        public void Bind()
        {
            IPAddress localIPAddress = null;
            int control = 0;

            if (LocalIPEndPoint == null)
            {
                if (!localOnly)
                {
                    IPHostEntry host = ResolveHost(Dns.GetHostName());
                    // Indexing the first entry throws IndexOutOfRangeException if the host name
                    // resolves to no addresses.
                    localIPAddress = host.AddressList[0];

                    while (control < host.AddressList.Length)
                    {
                        if(host.AddressList[control] != null && host.AddressList[control].ToString().IndexOf(":") == -1)
                        {
                            localIPAddress = host.AddressList[control];
                            break;
                        }
                        control++;
                    }

                    localEndPoint = new IPEndPoint(localIPAddress, 0);
                }
            }

            // When LocalIPEndPoint is already set, the current localEndPoint field is passed on
            // unchanged.
            Bind(localEndPoint);
        }

        public void Bind(IPEndPoint localIPEndPoint)
        {
            BindEndPoint(localIPEndPoint);
        }

        /// <summary>
        /// Order matters: the endpoint is stored, the logger opened, the remote endpoint resolved
        /// and the sockets created before binding, and the receiver thread starts only after the
        /// socket is bound.
        /// </summary>
        private void BindEndPoint(IPEndPoint localIPEndPoint)
        {
            localEndPoint = localIPEndPoint;

            if (logger != null)
            {
                logger.Open();
            }

            // With a null domain, remoteEndPoint keeps whatever value it already had.
            if (domain != null)
            {
                IPHostEntry host = ResolveHost(domain);

                if (host.AddressList.Length == 0)
                {
                    throw new ApplicationException("Invalid address");
                }

                IPAddress address = host.AddressList[0];
                remoteEndPoint = new IPEndPoint(address, port);
            }

            connectEndPoint = remoteEndPoint;

            // The unqualified ProtocolType is the one visible in this namespace, so socket
            // constructors spell out System.Net.Sockets.ProtocolType.
            if (protocol == ProtocolType.Tcp)
            {
                if (localOnly)
                {
                    tcpSelected = true;
                    outboundSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                }
                else
                {
                    tcpSelected = true;
                    // Outside localOnly mode, TCP uses two sockets: listenerSocket accepts
                    // incoming connections and tcpConnectSocket carries outgoing ones.
                    listenerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                    tcpConnectSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                }
            }
            else if (protocol == ProtocolType.Udp)
            {
                udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
            }
            else
            {
                // Reached for any transport other than TCP or UDP; by then the logger is open and
                // remoteEndPoint may already be set.
                throw new ApplicationException("Invalid protocol.");
            }

            // Fallback for Bind(IPEndPoint) called with null; unlike Bind(), it takes the first
            // host address without filtering out IPv6.
            if (localEndPoint == null)
            {
                if (!localOnly)
                {
                    IPHostEntry host = ResolveHost(Dns.GetHostName());
                    IPAddress localIPAddress = host.AddressList[0];
                    localEndPoint = new IPEndPoint(localIPAddress, 0);
                }
            }

            if (protocol == ProtocolType.Tcp)
            {
                if (localOnly)
                {
                    // In localOnly mode with no endpoint, binding is left to the implicit bind
                    // done by Connect.
                    if (localEndPoint != null)
                    {
                        outboundSocket.Bind(localEndPoint);
                        localEndPoint = (IPEndPoint)outboundSocket.LocalEndPoint;
                    }

                    workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(ReceiveResponses));
                }
                else
                {
                    listenerSocket.Bind(localEndPoint);
                    // Backlog of 1000 pending connections. The endpoint is read back after Listen
                    // to pick up the port the OS assigned.
                    listenerSocket.Listen(1000);
                    workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(ReceiveRequests));
                    localEndPoint = (IPEndPoint)listenerSocket.LocalEndPoint;
                }
            }
            else
            {
                udpSocket.Bind(localEndPoint);
                localEndPoint = (IPEndPoint)udpSocket.LocalEndPoint;
                workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(ReceiveThread));
            }

            // Background threads don't keep the process alive, so an application can exit without
            // stopping the receiver.
            workerThread.IsBackground = true;
            workerThread.Name = "SIP Receiver";
            isListening = true;
            workerThread.Start();

            isBound = true;
        }

        /// <summary>
        /// Sends a REGISTER that carries only the default contact, if one is set, and parses the
        /// Contact header of the reply by splitting on commas. For example, "&lt;sip:a@h1&gt;,
        /// &lt;sip:b@h2&gt;" yields two trimmed Contact objects; a missing or empty header yields
        /// an empty array.
        /// </summary>
        public Contact[] GetRegisteredContacts(string uri, string from)
        {
            RequestResponse response = Register(uri, from);

            Response soapResponse = response.Response;
            string contact = soapResponse.Header[StandardHeader.Contact];

            if (contact == null || contact.Length == 0)
            {
                return new Contact[0];
            }

            string[] contacts = contact.Split(',');

            Contact[] registeredContact = new Contact[contacts.Length];

            for (int i = 0; i < contacts.Length; i++)
            {
                registeredContact[i] = new Contact(contacts[i].Trim());
            }

            return registeredContact;
        }

        public RequestResponse Register(string uri, string from)
        {
            return Register(uri, from, (string)null);
        }

        /// <summary>
        /// A null from or contact stays null instead of being wrapped.
        /// </summary>
        public RequestResponse Register(string uri, string from, string contact)
        {
            ContactInfo fromContactInfo = null;

            if (from != null)
            {
                fromContactInfo = new ContactInfo(from);
            }

            Contact contactContact = null;

            if (contact != null)
            {
                contactContact = new Contact(contact);
            }

            return Register(uri, fromContactInfo, contactContact);
        }

        public RequestResponse Register(string uri, ContactInfo from)
        {
            return Register(uri, from, (Contact)null);
        }

        public RequestResponse Register(string uri, ContactInfo from, Contact contact)
        {
            return RegisterRequest(uri, from, contact);
        }

        /// <summary>
        /// To is set equal to From because a registration binds the sender's own address. Contact
        /// precedence: the explicit argument, then defaultContact, otherwise no Contact is set.
        /// </summary>
        private RequestResponse RegisterRequest(string uri, ContactInfo from, Contact contact)
        {
            Methods.Register request = new Methods.Register();
            request.Uri = uri;
            request.From = from;
            request.To = from;
            
            if (contact != null)
            {
                request.Contact = contact;
            }
            else if (defaultContact != null)
            {
                request.Contact = defaultContact;
            }

            return SendRequest(request);
        }

        public RequestResponse Unregister(string uri, string from)
        {
            return Unregister(uri, from, (string)null);
        }

        public RequestResponse Unregister(string uri, string from, string contact)
        {
            ContactInfo fromContact = null;

            if (from != null)
            {
                fromContact = new ContactInfo(from);
            }

            Contact contactContact = null;

            if (contact != null)
            {
                contactContact = new Contact(contact);
            }

            return Unregister(uri, fromContact, contactContact);
        }

        public RequestResponse Unregister(string uri, ContactInfo from)
        {
            return Unregister(uri, from, (Contact)null);
        }

        public RequestResponse Unregister(string uri, ContactInfo from, Contact contact)
        {
            return UnregisterRequest(uri, from, contact);
        }

        /// <summary>
        /// With no contact given, the wildcard "*" and Expires 0 ask the registrar to remove every
        /// binding for the address, as SIP defines for REGISTER; with a contact, only that binding
        /// is removed.
        /// </summary>
        private RequestResponse UnregisterRequest(string uri, ContactInfo from, Contact contact)
        {
            Methods.Register request = new Methods.Register();
            request.Uri = uri;
            request.From = from;
            request.To = from;

            if (contact != null)
            {
                request.Contact = contact;
            }
            else
            {
                request.Header[StandardHeader.Contact] = "*";
            }

            request.Expires = 0;
            return SendRequest(request);
        }

        /// <summary>
        /// A null presence throws before the from string is parsed. The document is serialized with
        /// ToString and sent as PIDF.
        /// </summary>
        public RequestResponse PublishEventState(string from, string eventName, int expires, Independentsoft.Sip.Presence.PresenceDescription presence)
        {
            if (presence == null)
            {
                throw new ArgumentNullException("presence", StringTable.GetString(31103));
            }

            ContactInfo fromContact = new ContactInfo(from);
            return PublishEventState(fromContact, eventName, expires, presence.ToString(), SipContentType.Pidf);
        }

        public RequestResponse PublishEventState(string from, string eventName, int expires, string body, string contentType)
        {
            ContactInfo fromContact = new ContactInfo(from);
            return PublishEventState(fromContact, eventName, expires, body, contentType);
        }

        public RequestResponse PublishEventState(ContactInfo from, string eventName, int expires, Independentsoft.Sip.Presence.PresenceDescription presence)
        {
            if (presence == null)
            {
                throw new ArgumentNullException("presence", StringTable.GetString(31103));
            }

            return PublishEventState(from, eventName, expires, presence.ToString(), SipContentType.Pidf);
        }

        public RequestResponse PublishEventState(ContactInfo from, string eventName, int expires, string body, string contentType)
        {
            return PublishEventStateRequest(from, eventName, expires, body, contentType);
        }

        /// <summary>
        /// The Request-URI is the sender's own address, since PUBLISH sets the state of the
        /// publishing entity; event name, expiry, content type and body go into the request
        /// unchanged.
        /// </summary>
        private RequestResponse PublishEventStateRequest(ContactInfo from, string eventName, int expires, string body, string contentType)
        {
            Methods.Publish request = new Methods.Publish();
            request.Uri = from.Address;
            request.From = from;
            request.To = from;
            request.Event = eventName;
            request.Expires = expires;
            request.ContentType = contentType;
            request.Body = body;

            return SendRequest(request);
        }

        public RequestResponse RefreshEventState(string from, string eventName, string entityTag, int expires)
        {
            ContactInfo fromContact = new ContactInfo(from);
            return RefreshEventState(fromContact, eventName, entityTag, expires);
        }

        public RequestResponse RefreshEventState(ContactInfo from, string eventName, string entityTag, int expires)
        {
            return RefreshEventStateRequest(from, eventName, entityTag, expires);
        }

        /// <summary>
        /// A refresh sends no body; SipIfMatch carries the entity tag returned by an earlier
        /// publish so the server extends that stored state.
        /// </summary>
        private RequestResponse RefreshEventStateRequest(ContactInfo from, string eventName, string entityTag, int expires)
        {
            Methods.Publish request = new Methods.Publish();
            request.Uri = from.Address;
            request.From = from;
            request.To = from;
            request.Event = eventName;
            request.SipIfMatch = entityTag;
            request.Expires = expires;

            return SendRequest(request);
        }

        /// <summary>
        /// Same null check and PIDF serialization as PublishEventState, plus the entity tag that
        /// names the state being replaced.
        /// </summary>
        public RequestResponse ModifyEventState(string from, string eventName, string entityTag, int expires, Independentsoft.Sip.Presence.PresenceDescription presence)
        {
            if (presence == null)
            {
                throw new ArgumentNullException("presence", StringTable.GetString(31103));
            }

            ContactInfo fromContact = new ContactInfo(from);
            return ModifyEventState(fromContact, eventName, entityTag, expires, presence.ToString(), SipContentType.Pidf);
        }

        public RequestResponse ModifyEventState(string from, string eventName, string entityTag, int expires, string body, string contentType)
        {
            ContactInfo fromContact = new ContactInfo(from);
            return ModifyEventState(fromContact, eventName, entityTag, expires, body, contentType);
        }

        public RequestResponse ModifyEventState(ContactInfo from, string eventName, string entityTag, int expires, Independentsoft.Sip.Presence.PresenceDescription presence)
        {
            if (presence == null)
            {
                throw new ArgumentNullException("presence", StringTable.GetString(31103));
            }

            return ModifyEventState(from, eventName, entityTag, expires, presence.ToString(), SipContentType.Pidf);
        }

        /// <summary>
        /// All ModifyEventState overloads end here, after their string or presence arguments have
        /// been converted.
        /// </summary>
        public RequestResponse ModifyEventState(ContactInfo from, string eventName, string entityTag, int expires, string body, string contentType)
        {
            return ModifyEventStateRequest(from, eventName, entityTag, expires, body, contentType);
        }
    }
}
