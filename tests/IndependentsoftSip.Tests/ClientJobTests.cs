using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Independentsoft.Sip;
using Independentsoft.Sip.Presence;
using Independentsoft.Sip.Responses;
using Independentsoft.Sip.Sdp;
using Xunit;

namespace IndependentsoftSip.Tests
{
	/// <summary>
	/// One test a job of SipClient, against a peer of the test (TestPeer). The client's methods and
	/// header names are hidden-string placeholders, so the peer reads them with the library's own
	/// parser and the tests check what the client computed and sent.
	/// </summary>
	public class ClientJobTests
	{
		private const string Alice = "sip:alice@127.0.0.1";
		private const string Bob = "sip:bob@127.0.0.1";

		private static string Md5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				return BitConverter.ToString(md5.ComputeHash(Encoding.ASCII.GetBytes(text))).Replace("-", "").ToLower();
			}
		}

		private static Response[] Answer(Request request, Response response) => new[] { TestPeer.Reply(request, response) };

		[Fact]
		public void RegisterAnswersDigestChallengeAndUnregisterRemovesAllBindings()
		{
			using (TestPeer peer = new TestPeer(request =>
			{
				if (request.Header[StandardHeader.Authorization] != null)
				{
					return Answer(request, new OK());
				}

				Response challenge = new Unauthorized();
				challenge.Header[StandardHeader.WwwAuthenticate] = "Digest realm=\"test\", nonce=\"n1\", qop=\"auth,auth-int\", opaque=\"o1\"";
				return Answer(request, challenge);
			}))
			{
				SipClient client = peer.NewClient();

				try
				{
					RequestResponse registered = client.Register(Alice, Alice, "sip:alice@127.0.0.1:5070");
					Assert.Equal(200, registered.Response.StatusCode);
					Assert.Equal(2, peer.Texts.Count);

					string text = peer.Texts[1];
					Request answer = peer.Request(1);
					Hashtable digest = SipClient.ParseChallenge(answer.Header[StandardHeader.Authorization]);
					string method = text.Substring(0, text.IndexOf(' '));
					string ha1 = Md5("alice:test:secret");
					string ha2 = Md5(method + ":" + digest["uri"]);

					Assert.Equal(Md5(ha1 + ":n1:" + digest["nc"] + ":" + digest["cnonce"] + ":auth:" + ha2), digest["response"]);
					Assert.Equal("o1", digest["opaque"]);
					Assert.NotEqual(peer.Request(0).CSeq, answer.CSeq);
					Assert.Equal("<sip:alice@127.0.0.1:5070>", answer.Header[StandardHeader.Contact]);

					Assert.Equal(200, client.Unregister(Alice, Alice).Response.StatusCode);
					Request removal = peer.Request(2);
					Assert.Equal("*", removal.Header[StandardHeader.Contact]);
					Assert.Equal("0", removal.Header[StandardHeader.Expires]);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void OptionsReturnsTheFinalResponseOfItsTransaction()
		{
			using (TestPeer peer = new TestPeer(request =>
			{
				Response ok = TestPeer.Reply(request, new OK());
				ok.Header[StandardHeader.Allow] = "INVITE, ACK, BYE";
				// A provisional answer and a final one of another transaction are not taken.
				Response other = TestPeer.Reply(request, new OK());
				other.Via = request.Via + "9";
				return new[] { TestPeer.Reply(request, new Trying()), other, ok };
			}))
			{
				SipClient client = peer.NewClient();

				try
				{
					RequestResponse options = client.GetOptions(Alice, Bob);

					Assert.Equal("INVITE, ACK, BYE", options.Response.Header[StandardHeader.Allow]);
					Request sent = peer.Request(0);
					Assert.Equal(SipMethod.Options, sent.Method);
					Assert.Equal(Bob, sent.Uri);
					Assert.Equal("application/sdp", sent.Header[StandardHeader.Accept]);
					Assert.Equal(client.UserAgent, sent.Header[StandardHeader.UserAgent]);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void InviteWithSdpConfirmsTheDialog()
		{
			using (TestPeer peer = new TestPeer(request =>
			{
				Response ringing = TestPeer.Reply(request, new Ringing());
				Response ok = TestPeer.Reply(request, new OK());
				ringing.Header[StandardHeader.Contact] = ok.Header[StandardHeader.Contact] = "<sip:bob@127.0.0.1:5090>";
				SessionDescription answer = SessionDescription.Parse(request.Body);
				answer.Media[0].Port = 40000;
				ok.SessionDescription = answer;
				return new[] { ringing, ok };
			}))
			{
				SipClient client = peer.NewClient();

				try
				{
					SessionDescription offer = new SessionDescription();
					offer.Name = "call";
					offer.Connection = new Connection("127.0.0.1");
					offer.Media.Add(new Media("audio", 30000, "RTP/AVP", "0", "8"));

					RequestResponse call = client.Invite(Alice, Bob, "sip:alice@127.0.0.1:5070", offer);

					Assert.Equal(200, call.Response.StatusCode);
					Assert.Equal(40000, call.Response.SessionDescription.Media[0].Port);
					Assert.Equal(new[] { "0", "8" }, SessionDescription.Parse(peer.Request(0).Body).Media[0].Formats);
					Assert.Equal("application/sdp", peer.Request(0).ContentType);

					Dialog dialog = Assert.Single(client.Dialogs);
					Assert.Equal(DialogState.Confirmed, dialog.State);
					Assert.Equal("peer1", dialog.RemoteTag);
					Assert.Equal("sip:bob@127.0.0.1:5090", dialog.Contact.Address);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void MessageIsSentAsAnyRequestWithItsBody()
		{
			using (TestPeer peer = new TestPeer(request => Answer(request, new OK())))
			{
				SipClient client = peer.NewClient();

				try
				{
					Independentsoft.Sip.Methods.Message message = new Independentsoft.Sip.Methods.Message();
					message.Uri = "bob@127.0.0.1";
					message.From = new ContactInfo(Alice);
					message.To = new ContactInfo(Bob);
					message.ContentType = "text/plain";
					message.Body = "h\u00e9llo";

					Assert.Equal(200, client.SendRequest(message).Response.StatusCode);

					Request sent = peer.Request(0);
					Assert.Equal(SipMethod.Message, sent.Method);
					Assert.Equal("sip:bob@127.0.0.1", sent.Uri);
					Assert.Equal("h\u00e9llo", sent.Body);
					Assert.Equal("6", sent.Header[StandardHeader.ContentLength]);
					Assert.NotNull(sent.From.Tag);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void SubscribeThenAnswerTheNotify()
		{
			using (TestPeer peer = new TestPeer(request => Answer(request, new OK())))
			{
				SipClient client = peer.NewClient();
				Request notify = null;
				client.ReceiveRequest += (sender, e) =>
				{
					notify = e.Request;
					client.SendResponse(new OK(), e.Request);
				};

				try
				{
					Assert.Equal(200, client.Subscribe(Alice, Bob, "presence", 600).Response.StatusCode);
					Request subscribe = peer.Request(0);
					Assert.Equal("presence", subscribe.Header[StandardHeader.Event]);
					Assert.Equal("600", subscribe.Header[StandardHeader.Expires]);

					Independentsoft.Sip.Methods.Notify sent = new Independentsoft.Sip.Methods.Notify();
					sent.Uri = Alice;
					sent.Via = "peer";
					sent.CallID = subscribe.CallID;
					sent.Header[StandardHeader.CSeq] = "1";
					sent.Header[StandardHeader.From] = subscribe.Header[StandardHeader.To] + ";tag=peer1";
					sent.Header[StandardHeader.To] = subscribe.Header[StandardHeader.From];
					sent.Event = "presence";
					sent.SubscriptionState = "active";
					sent.ContentType = SipContentType.Pidf;
					sent.Body = new PresenceDescription(Bob, BasicStatus.Closed).ToString();
					peer.Send(sent.ToString());

					Response reply = Response.Parse(peer.WaitFor(2));
					Assert.Equal(200, reply.StatusCode);
					Assert.Equal(subscribe.CallID, reply.CallID);
					Assert.NotNull(reply.To.Tag);
					Assert.Equal(SipMethod.Notify, notify.Method);
					Assert.Equal(BasicStatus.Closed, PresenceDescription.Parse(notify.Body).Status);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void ReferCarriesTheReferTarget()
		{
			using (TestPeer peer = new TestPeer(request => Answer(request, new Accepted())))
			{
				SipClient client = peer.NewClient();

				try
				{
					RequestResponse refer = client.Refer(Alice, Bob, "sip:alice@127.0.0.1:5070", "sip:carol@127.0.0.1", Alice);

					Assert.Equal(202, refer.Response.StatusCode);
					Request sent = peer.Request(0);
					Assert.Equal(SipMethod.Refer, sent.Method);
					Assert.Equal("sip:carol@127.0.0.1", sent.Header[StandardHeader.ReferTo]);
					Assert.Equal(Alice, sent.Header[StandardHeader.ReferredBy]);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void PublishPresenceThenRemoveItByEntityTag()
		{
			using (TestPeer peer = new TestPeer(request =>
			{
				Response ok = TestPeer.Reply(request, new OK());
				ok.Header[StandardHeader.SipETag] = "e1";
				return new[] { ok };
			}))
			{
				SipClient client = peer.NewClient();

				try
				{
					PresenceDescription presence = new PresenceDescription(Alice, BasicStatus.Open);
					presence.Note = "at work";

					RequestResponse published = client.PublishEventState(Alice, "presence", 3600, presence);

					Request sent = peer.Request(0);
					Assert.Equal(SipMethod.Publish, sent.Method);
					Assert.Equal(SipContentType.Pidf, sent.ContentType);
					PresenceDescription body = PresenceDescription.Parse(sent.Body);
					Assert.Equal(BasicStatus.Open, body.Status);
					Assert.Equal("at work", body.Note);
					Assert.Equal(Alice, body.Entity);

					client.RemoveEventState(Alice, "presence", published.Response.Header[StandardHeader.SipETag]);
					Request removal = peer.Request(1);
					Assert.Equal("e1", removal.Header[StandardHeader.SipIfMatch]);
					Assert.Equal("0", removal.Header[StandardHeader.Expires]);
					Assert.Null(removal.Body);
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void NoAnswerTimesOut()
		{
			using (TestPeer peer = new TestPeer(request => new Response[0]))
			{
				SipClient client = peer.NewClient();
				client.Timeout = 300;

				try
				{
					Assert.Throws<Independentsoft.Sip.TimeoutException>(() => client.GetOptions(Alice, Bob));
				}
				finally
				{
					client.UdpSocket.Close();
				}
			}
		}

		[Fact]
		public void OptionsOverTcpReadsTheResponseFromTheConnection()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;

			Thread server = new Thread(() =>
			{
				using (Socket connection = listener.AcceptSocket())
				{
					byte[] buffer = new byte[65536];
					int count = connection.Receive(buffer);
					Request request = Request.Parse(Encoding.UTF8.GetString(buffer, 0, count));
					Response ok = TestPeer.Reply(request, new OK());
					// The client reads the branch of the answer's Via in its own (hidden) tokens.
					ok.Via = request.Via + ";" + StringTable.nm(28810) + StringTable.nm(28765) + "1";
					connection.Send(Encoding.UTF8.GetBytes(ok.ToString()));
					Thread.Sleep(200);
				}
			}) { IsBackground = true };
			server.Start();

			SipClient client = new SipClient("127.0.0.1", port, Independentsoft.Sip.ProtocolType.Tcp, true);
			client.Timeout = 3000;
			client.LocalIPEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
			client.Bind();

			try
			{
				Assert.Equal(200, client.GetOptions(Alice, Bob).Response.StatusCode);
			}
			finally
			{
				client.TcpListenerSocket.Close();
				listener.Stop();
			}
		}
	}
}
