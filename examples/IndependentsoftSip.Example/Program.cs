using System;
using Independentsoft.Sip;
using Independentsoft.Sip.Sdp;

namespace IndependentsoftSip.Example
{
	/// <summary>
	/// What a caller of the SIP library does: builds the SDP offer of a call, reads a peer's answer,
	/// then registers at the registrar given as "host[:port]" (default 127.0.0.1:5060) and sends the
	/// INVITE. The client starts behind the library's trial check, which refuses once its date is
	/// past; the refusal is printed.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			string[] peer = (args.Length > 0 ? args[0] : "127.0.0.1:5060").Split(':');
			int port = peer.Length > 1 ? int.Parse(peer[1]) : 5060;

			SessionDescription offer = new SessionDescription();
			offer.Name = "example call";
			offer.Connection = new Connection("127.0.0.1");
			offer.Media.Add(new Media("audio", 30000, "RTP/AVP", "0", "8"));
			Console.WriteLine("Offer:\r\n" + offer);

			Response answer = Response.Parse("SIP/2.0 200 OK\r\nContent-Type: application/sdp\r\n\r\n" + offer.ToString().Replace("30000", "40000"));
			Console.WriteLine("Answer: " + answer.StatusCode + " " + answer.Description + ", audio port " + answer.SessionDescription.Media[0].Port);

			try
			{
				SipClient client = new SipClient(peer[0], port, "alice", "secret");
				client.Timeout = 2000;
				client.Connect();

				RequestResponse registered = client.Register("sip:" + peer[0], "sip:alice@" + peer[0], "sip:alice@127.0.0.1");
				Console.WriteLine("REGISTER: " + registered.Response.StatusCode + " " + registered.Response.Description);

				RequestResponse call = client.Invite("sip:alice@" + peer[0], "sip:bob@" + peer[0], "sip:alice@127.0.0.1", offer);
				Console.WriteLine("INVITE: " + call.Response.StatusCode + " " + call.Response.Description);
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine("SipClient: " + e.GetType().Name + ": " + e.Message);
				return 1;
			}
		}
	}
}
