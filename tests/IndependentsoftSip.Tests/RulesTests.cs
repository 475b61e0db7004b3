using System;
using System.Collections;
using Independentsoft.Sip;
using Independentsoft.Sip.Responses;
using Independentsoft.Sip.Sdp;
using Xunit;

namespace IndependentsoftSip.Tests
{
	/// <summary>
	/// The parsing and building rules the jobs rest on: headers, responses, SDP, contacts, the
	/// digest challenge, in-dialog requests, and the trial check.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void TrialCheckRefusesOnceItsDateIsPast()
		{
			if (DateTime.Now > new DateTime(2020, 9, 9))
			{
				ApplicationException refusal = Assert.Throws<ApplicationException>(() => new SipClient("127.0.0.1"));
				Assert.Equal("Trial period has expired", refusal.Message);
			}
			else
			{
				Exception error = Record.Exception(() => TrialGuard.CheckExpiry());
				Assert.True(error == null || error.Message != "Trial period has expired");
			}
		}

		[Fact]
		public void HeaderJoinsRepeatsUnfoldsLinesAndReadsCompactNames()
		{
			Header header = new Header("X-Hop: a\r\nX-Hop: b\r\nX-Long: one\r\n two\r\nm: <sip:a@b>\r\nno colon line");

			Assert.Equal("a,b", header["X-Hop"]);
			Assert.Equal("one two", header["x-long"] ?? header["X-Long"]);
			Assert.Equal("<sip:a@b>", header[StandardHeader.Contact]);
			Assert.Equal(3, header.Count);
			Assert.Contains("X-Hop:a,b\r\n", header.ToString());
		}

		[Fact]
		public void ResponseParseReadsStatusHeadersAndBody()
		{
			Response response = Response.Parse("SIP/2.0 486 Busy Here\r\nX-A: 1\r\n\r\nv=0");

			Assert.Equal(486, response.StatusCode);
			Assert.Equal("Busy Here", response.Description);
			Assert.Equal("1", response.Header["X-A"]);
			Assert.Equal("v=0", response.Body);
			Assert.Null(Response.Parse("SIP/2.0 200 OK\r\nX-A: 1\r\n\r\n").Body);
			Assert.StartsWith("SIP/2.0 200 OK\r\n", new OK().ToString());
		}

		[Fact]
		public void RequestKeepsAnExplicitContentLength()
		{
			Request request = Request.Parse(new Independentsoft.Sip.Methods.Options { Uri = "sip:a@b" }.ToString().Replace("\r\n\r\n", "\r\n\r\nbody"));
			Assert.Equal(SipMethod.Options, request.Method);
			Assert.Equal("body", request.Body);
			Assert.Equal(0, request.ContentLength);

			request.Body = "four";
			Assert.Equal(4, request.ContentLength);
		}

		[Fact]
		public void SessionDescriptionParsesAndWritesBack()
		{
			string text = "v=0\r\no=alice 2890844526 2890844527 IN IP4 10.0.0.1\r\ns=talk\r\nc=IN IP4 224.2.1.1/127/3\r\nb=AS:128\r\nt=2873397496 2873404696\r\nr=7d 1h 0 25h\r\na=recvonly\r\nm=audio 49170/2 RTP/AVP 0 97\r\ni=voice\r\na=rtpmap:97 iLBC/8000\r\nm=video 51372 RTP/AVP 31\r\n";
			SessionDescription sdp = SessionDescription.Parse(text);

			Assert.Equal("alice", sdp.Owner.Username);
			Assert.Equal(2890844527, sdp.Owner.Version);
			Assert.Equal("10.0.0.1", sdp.Owner.Address);
			Assert.Equal(3, sdp.Connection.NumberOfAddresses);
			Assert.Equal(128, sdp.Bandwidths["AS"]);
			Assert.Equal(2873404696, sdp.Time[0].StopTime);
			Assert.Equal(TimeSpan.FromDays(7), sdp.Time[0].RepeatTimes[0].RepeatInterval);
			Assert.Equal("recvonly", sdp.Attributes[0].Name);
			Assert.Equal(2, sdp.Media.Count);
			Assert.Equal(2, sdp.Media[0].NumberOfPorts);
			Assert.Equal("voice", sdp.Media[0].Title);
			Assert.Equal("iLBC/8000", sdp.Media[0].Attributes[0].Value.Substring(3));
			Assert.Equal(new[] { "31" }, sdp.Media[1].Formats);

			SessionDescription again = SessionDescription.Parse(sdp.ToString());
			Assert.Equal(sdp.ToString(), again.ToString());
			Assert.Equal("224.2.1.1", again.Connection.Address);
			Assert.Equal(sdp.Owner.SessionID, again.Owner.SessionID);
			Assert.Contains("\r\nt=0 0\r\n", new SessionDescription().ToString());
		}

		[Fact]
		public void ContactAndContactInfoReadNameAddressAndParameters()
		{
			ContactInfo from = new ContactInfo("\"Alice\" <sip:alice@a.example;transport=udp>;tag=88");
			Assert.Equal("Alice", from.Name);
			Assert.Equal("sip:alice@a.example;transport=udp", from.Address);
			Assert.Equal("88", from.Tag);

			Contact contact = new Contact("<sip:bob@b.example>;expires=60;q=0.5;lr");
			Assert.Equal("60", contact.Expires);
			Assert.Equal(0.5m, contact.Priority);
			Assert.Equal("<sip:bob@b.example>;expires=60;q=0.5;lr", contact.ToString());
		}

		[Fact]
		public void DigestChallengeKeepsCommasInsideQuotes()
		{
			Hashtable challenge = SipClient.ParseChallenge("Digest realm=\"a,b\", NONCE=\"n\",qop=\"auth,auth-int\", algorithm=MD5, stale=FALSE");

			Assert.Equal("a,b", challenge["realm"]);
			Assert.Equal("n", challenge["nonce"]);
			Assert.Equal("auth,auth-int", challenge["qop"]);
			Assert.Equal("MD5", challenge["algorithm"]);
			Assert.Equal("FALSE", challenge["stale"]);
		}

		[Fact]
		public void DateParsesAGmtDateLine()
		{
			Date date = new Date("Date: Sat, 13 Nov 2010 23:29:00 GMT");

			Assert.Equal(new DateTime(2010, 11, 13, 23, 29, 0), date.DateTime);
			Assert.Equal("GMT", date.TimeZone);
		}

		[Fact]
		public void InDialogRequestsFollowTheRecordedRoute()
		{
			// A 200 to an INVITE as a peer writes it; CSeq number and method are space-separated.
			Response ok = new OK();
			ok.CallID = "c1";
			ok.CSeq = "7 INVITE";
			ok.Via = "SIP/2.0/UDP 127.0.0.1:5070;branch=z9hG4bK42";
			ok.Header[StandardHeader.From] = "<sip:alice@a.example>;tag=1";
			ok.Header[StandardHeader.To] = "<sip:bob@b.example>;tag=2";
			ok.Header[StandardHeader.Contact] = "<sip:bob@10.0.0.2:5090>";
			ok.Header[StandardHeader.RecordRoute] = "<sip:p2.example;lr>,<sip:p1.example;lr>";

			Independentsoft.Sip.Methods.Ack ack = new Independentsoft.Sip.Methods.Ack(ok);
			Assert.Equal("sip:bob@10.0.0.2:5090", ack.Uri);
			Assert.Equal("<sip:p1.example;lr>, <sip:p2.example;lr>", ack.Header[StandardHeader.Route]);
			Assert.StartsWith("7 ", ack.CSeq);
			Assert.Equal("z9hG4bK42", ack.Branch);
			Assert.Equal("1", ack.From.Tag);
			Assert.Equal("2", ack.To.Tag);

			Request bye = new Request(ok, SipMethod.Bye);
			Assert.Equal("c1", bye.CallID);
			Assert.Null(bye.CSeq);

			ok.Sent = true;
			Request byeFromCallee = new Request(ok, SipMethod.Bye);
			Assert.Equal("2", byeFromCallee.From.Tag);
			Assert.Equal("1", byeFromCallee.To.Tag);
		}

		[Fact]
		public void InDialogRequestsRouteStrictlyThroughTheWholeRecordedRoute()
		{
			// Proxies without ";lr", listed with ", " as peers write them.
			Response ok = new OK();
			ok.CallID = "c2";
			ok.CSeq = "8 INVITE";
			ok.Via = "SIP/2.0/UDP 127.0.0.1:5070;branch=z9hG4bK43";
			ok.Header[StandardHeader.From] = "<sip:alice@a.example>;tag=1";
			ok.Header[StandardHeader.To] = "<sip:bob@b.example>;tag=2";
			ok.Header[StandardHeader.Contact] = "<sip:bob@10.0.0.2:5090>";
			ok.Header[StandardHeader.RecordRoute] = "<sip:p3.example>, <sip:p2.example>, <sip:p1.example>";

			Request bye = new Request(ok, SipMethod.Bye);
			Assert.Equal("sip:p1.example", bye.Uri);
			Assert.StartsWith("<sip:p2.example>, <sip:p3.example>, ", bye.Header[StandardHeader.Route]);
		}

		[Fact]
		public void PublishPriorityReadsAndWritesTokenWords()
		{
			Independentsoft.Sip.Methods.Publish publish = new Independentsoft.Sip.Methods.Publish();
			publish.Header[StandardHeader.Priority] = "urgent";
			Assert.Equal("urgent", publish.Priority);

			publish.Priority = "emergency";
			Assert.Equal("emergency", publish.Header[StandardHeader.Priority]);
		}
	}
}
