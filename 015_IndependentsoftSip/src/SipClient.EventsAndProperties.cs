using System;
using System.Collections;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using Independentsoft.Sip.Responses;

namespace Independentsoft.Sip
{
	/// <summary>
	/// This class provides a simple SIP	(Session Initiation Protocol) client.
	/// </summary>
	public partial class SipClient
	{
		/// <summary>
		/// Custom accessors update the handler field without a lock, so subscribing from several
		/// threads at once does not lose a handler.
		/// </summary>
		public event ReceiveRequestEventHandler ReceiveRequest
		{
			add
			{
				ReceiveRequestEventHandler current = receiveRequestHandler;
				ReceiveRequestEventHandler original;

				do
				{
					original = current;
					// Delegate.Combine returns a new delegate and never changes the stored one, so
					// the exchange below can publish it in one step.
					ReceiveRequestEventHandler combined = (ReceiveRequestEventHandler)Delegate.Combine(original, value);
					// The exchange succeeds only if no other thread changed the field since it was
					// read. Otherwise current holds the newer value and the loop retries with it.
					current = Interlocked.CompareExchange(ref receiveRequestHandler, combined, original);
				}
				while (current != original);
			}
			remove
			{
				ReceiveRequestEventHandler current = receiveRequestHandler;
				ReceiveRequestEventHandler original;

				do
				{
					original = current;
					// Removing a handler that is not subscribed returns the same delegate, so the
					// exchange stores an unchanged list.
					ReceiveRequestEventHandler reduced = (ReceiveRequestEventHandler)Delegate.Remove(original, value);
					// This is the same compare-and-retry as in add. A concurrent add or remove
					// forces another pass.
					current = Interlocked.CompareExchange(ref receiveRequestHandler, reduced, original);
				}
				while (current != original);
			}
		}

		/// <summary>
		/// This follows the same lock-free subscribe and unsubscribe pattern as ReceiveRequest.
		/// </summary>
		public event ReceiveResponseEventHandler ReceiveResponse
		{
			add
			{
				ReceiveResponseEventHandler current = receiveResponseHandler;
				ReceiveResponseEventHandler original;

				do
				{
					original = current;
					ReceiveResponseEventHandler combined = (ReceiveResponseEventHandler)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref receiveResponseHandler, combined, original);
				}
				while (current != original);
			}
			remove
			{
				ReceiveResponseEventHandler current = receiveResponseHandler;
				ReceiveResponseEventHandler original;

				do
				{
					original = current;
					ReceiveResponseEventHandler reduced = (ReceiveResponseEventHandler)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref receiveResponseHandler, reduced, original);
				}
				while (current != original);
			}
		}

		/// <summary>
		/// Gets or sets connection timeout.
		/// </summary>
		public int Timeout
		{
			get
			{
				return responseTimeoutMs;
			}
			set
			{
				responseTimeoutMs = value;
			}
		}

		/// <summary>
		/// Gets or sets rport port number.
		/// </summary>
		public int Rport
		{
			get
			{
				return lastSequence;
			}
			set
			{
				lastSequence = value;
			}
		}

		/// <summary>
		/// Gets or sets maximum number of proxies or gateways.
		/// </summary>
		public int MaxForwards
		{
			get
			{
				return maxForwards;
			}
			set
			{
				maxForwards = value;
			}
		}

		/// <summary>
		/// Gets or sets maximum number of resend attempts.
		/// </summary>
		public int MaxRetryCount
		{
			get
			{
				return maxRetryCount;
			}
			set
			{
				maxRetryCount = value;
			}
		}

		/// <summary>
		/// Gets or sets information about user agent.
		/// </summary>
		public string UserAgent
		{
			get
			{
				return agentName;
			}
			set
			{
				agentName = value;
			}
		}

		/// <summary>
		/// Gets or sets username.
		/// </summary>
		public string Username
		{
			get
			{
				return username;
			}
			set
			{
				username = value;
			}
		}

		/// <summary>
		/// Gets or sets user password.
		/// </summary>
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		/// <summary>
		/// Gets or sets username used for authentication.
		/// </summary>
		public string AuthenticationUsername
		{
			get
			{
				return authenticationUsername;
			}
			set
			{
				authenticationUsername = value;
			}
		}

		/// <summary>
		/// Gets or sets domain name or IP address.
		/// </summary>
		public string Domain
		{
			get
			{
				return domain;
			}
			set
			{
				domain = value;
			}
		}

		/// <summary>
		/// Gets or sets port.
		/// </summary>
		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		/// <summary>
		/// Gets or sets contact.
		/// </summary>
		public Contact Contact
		{
			get
			{
				return defaultContact;
			}
			set
			{
				defaultContact = value;
			}
		}

		/// <summary>
		/// Gets or sets the transport protocol used. 
		/// </summary>
		public ProtocolType Protocol
		{
			get
			{
				return protocol;
			}
			set
			{
				protocol = value;
			}
		}

		/// <summary>
		/// Gets or sets the local Internet Protocol (IP) address and port number to which your socket should be bound.
		/// </summary>
		public IPEndPoint LocalIPEndPoint
		{
			get
			{
				return localEndPoint;
			}
			set
			{
				localEndPoint = value;
			}
		}

		/// <summary>
		/// Gets or sets the Internet Protocol (IP) address or port number of the remote SIP server. 
		/// </summary>
		public IPEndPoint RemoteIPEndPoint
		{
			get
			{
				return remoteEndPoint;
			}
			set
			{
				remoteEndPoint = value;
			}
		}

		/// <summary>
		/// Gets or sets NAT(Network Address Translation) IP address.
		/// </summary>
		public string NatAddress
		{
			get
			{
				return hostName;
			}
			set
			{
				hostName = value;
			}
		}

		/// <summary>
		/// Gets or sets logger object.
		/// </summary>
		public Logger Logger
		{
			get
			{
				return logger;
			}
			set
			{
				logger = value;
			}
		}

		/// <summary>
		/// Gets or sets accepted media types.
		/// </summary>
		public string Accept
		{
			get
			{
				return accept;
			}
			set
			{
				accept = value;
			}
		}

		/// <summary>
		/// Gets or sets allowed methods.
		/// </summary>
		public string Allow
		{
			get
			{
				return allow;
			}
			set
			{
				allow = value;
			}
		}

		public Dialog[] Dialogs
		{
			get
			{
				// The array is sized from Count before the keys are enumerated. The table must not
				// gain entries during the copy, or the index runs past the end of the array.
				Dialog[] dialogs = new Dialog[dialogTable.Count];

				ICollection keys = dialogTable.Keys;

				int i = 0;

				foreach (object key in keys)
				{
					dialogs[i++] = (Dialog)dialogTable[key];
				}

				return dialogs;
			}
		}

		/// <summary>
		/// Gets or sets the socket used to listen for incoming UDP datagrams when the SipClient is created with UDP as underlying protocol.
		/// </summary>
		public Socket UdpSocket
		{
			get
			{
				return udpSocket;
			}
			set
			{
				udpSocket = value;
			}
		}

		/// <summary>
		/// Gets or sets the socket used to listen for incoming connection attempts when SipClient is created with TCP as underlying protocol.
		/// </summary>
		public Socket TcpListenerSocket
		{
			get
			{
				return listenerSocket;
			}
			set
			{
				listenerSocket = value;
			}
		}

		/// <summary>
		/// Gets or sets the socket used to send SIP requests when SipClient is created with TCP as underlying protocol.
		/// </summary>
		public Socket TcpRequestSocket
		{
			get
			{
				return tcpConnectSocket;
			}
			set
			{
				tcpConnectSocket = value;
			}
		}

		/// <summary>
		/// Gets or sets the socket used to persist a TCP connection. TCP 	connection is persisted depending on the value of UsePermanentTcpConnection property.
		/// </summary>
		public Socket TcpPermanentSocket
		{
			get
			{
				return outboundSocket;
			}
			set
			{
				outboundSocket = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to persist the TCP connection used to send SIP requests. 
		/// </summary>
		public bool UsePermanentTcpConnection
		{
			get
			{
				return localOnly;
			}
			set
			{
				localOnly = value;
			}
		}

		/// <summary>
		/// Returns the trimmed value from the last parameter that holds both markers in the first
		/// comma-separated entry. Returns null if line is null or no parameter matches.
		/// </summary>
		private string ExtractParameter(string line)
		{
			if (line == null)
			{
				return null;
			}

			// Only the first comma-separated entry is inspected. Any later entries are ignored.
			string[] items = line.Split(SipText.CommaSeparator);

			string first = items[0];

			string[] parameters = first.Split(SipText.SemicolonSeparator);

			string result = null;

			for (int i = 0; i < parameters.Length; i++)
			{
				string parameter = parameters[i];

				int nameIndex = parameter.IndexOf(StringTable.nm(28810));
				int valueIndex = parameter.IndexOf(StringTable.nm(28765));

				// The value marker must lie more than five characters past the name marker. For
				// example, with the name marker at 0, the value marker must be at index 6 or
				// later. The loop keeps going, so a later match overwrites an earlier one.
				if (nameIndex > -1 && valueIndex > nameIndex + 5)
				{
					// The value starts one character after the value marker's position.
					result = parameter.Substring(valueIndex + 1);
					result = result.Trim();
				}
			}

			return result;
		}
	}
	
	/// <summary>
	/// Inside this namespace an unqualified TimeoutException resolves to this type, not
	/// System.TimeoutException. A catch clause must name the type it means.
	/// </summary>
	public class TimeoutException : System.Exception
	{
		public TimeoutException() { }
		public TimeoutException(string message) : base(message) { }
		public TimeoutException(string message, System.Exception innerException): base(message, innerException) { }
	}
}
