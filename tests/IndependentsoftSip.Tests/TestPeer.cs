using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Independentsoft.Sip;

namespace IndependentsoftSip.Tests
{
	/// <summary>
	/// The SIP peer of a test: a UDP socket on 127.0.0.1 that reads what the client sends with the
	/// library's own parser and answers with the library's own Response. The client writes its
	/// protocol tokens through hidden strings (placeholders here), which only a peer in the same
	/// dialect reads back.
	/// </summary>
	internal sealed class TestPeer : IDisposable
	{
		private readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
		private readonly Func<Request, Response[]> answer;
		public readonly List<string> Texts = new List<string>();
		public EndPoint Client;

		public TestPeer(Func<Request, Response[]> answer)
		{
			this.answer = answer;
			socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
			new Thread(Run) { IsBackground = true }.Start();
		}

		public int Port => ((IPEndPoint)socket.LocalEndPoint).Port;

		/// <summary>A client behind the trial check, bound to 127.0.0.1 and pointed at this peer.</summary>
		public SipClient NewClient()
		{
			SipClient client = new SipClient("127.0.0.1", Port, Independentsoft.Sip.ProtocolType.Udp, true);
			client.Username = "alice";
			client.Password = "secret";
			client.Timeout = 3000;
			client.LocalIPEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
			client.Bind();
			return client;
		}

		public Request Request(int index)
		{
			lock (Texts) return Independentsoft.Sip.Request.Parse(Texts[index]);
		}

		public string WaitFor(int count)
		{
			for (int i = 0; i < 150 && Texts.Count < count; i++) Thread.Sleep(20);
			lock (Texts) return Texts[count - 1];
		}

		public void Send(string text) => socket.SendTo(Encoding.UTF8.GetBytes(text), Client);

		/// <summary>A reply to the request with its Via, Call-ID, CSeq, From and To (tagged).</summary>
		public static Response Reply(Request request, Response response)
		{
			response.Via = request.Via;
			response.CallID = request.CallID;
			response.CSeq = request.CSeq;
			response.Header[StandardHeader.From] = request.Header[StandardHeader.From];
			response.Header[StandardHeader.To] = request.Header[StandardHeader.To] + ";tag=peer1";
			return response;
		}

		private void Run()
		{
			byte[] buffer = new byte[65536];

			try
			{
				while (true)
				{
					EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
					int count = socket.ReceiveFrom(buffer, ref sender);
					string text = Encoding.UTF8.GetString(buffer, 0, count);
					Client = sender;
					lock (Texts) Texts.Add(text);

					if (!text.StartsWith("SIP/2.0"))
					{
						foreach (Response response in answer(Independentsoft.Sip.Request.Parse(text)))
						{
							Send(response.ToString());
						}
					}
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		public void Dispose() => socket.Close();
	}
}
