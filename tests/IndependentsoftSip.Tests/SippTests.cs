using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Independentsoft.Sip;
using Xunit;

namespace IndependentsoftSip.Tests
{
	/// <summary>
	/// The client against sipp (Debian's sip-tester) on 127.0.0.1: each test starts sipp with a
	/// scenario shipped in sipp/ on a private port and stops it by its process id. The client's
	/// methods and header names are hidden-string placeholders sipp cannot read, so sipp's side is
	/// checked through its error log (the messages it received and discarded).
	/// </summary>
	public class SippTests
	{
		private static int FreeUdpPort()
		{
			using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp))
			{
				socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
				return ((IPEndPoint)socket.LocalEndPoint).Port;
			}
		}

		private static bool UdpPortTaken(int port)
		{
			// Read the kernel's socket table rather than binding, so the probe never takes the port from sipp.
			return File.ReadAllText("/proc/net/udp").Contains(":" + port.ToString("X4") + " ");
		}

		private static Process StartSipp(string arguments)
		{
			string scenarios = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SippTests).Assembly.CodeBase).LocalPath), "sipp");
			ProcessStartInfo start = new ProcessStartInfo("sipp", arguments.Replace("{dir}", scenarios) + " -i 127.0.0.1 -nostdin -trace_err")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				WorkingDirectory = Path.GetTempPath()
			};
			Process sipp = Process.Start(start);
			sipp.OutputDataReceived += (s, e) => { };
			sipp.ErrorDataReceived += (s, e) => { };
			sipp.BeginOutputReadLine();
			sipp.BeginErrorReadLine();
			return sipp;
		}

		private static void Stop(Process sipp)
		{
			try
			{
				if (!sipp.HasExited)
					Process.GetProcessById(sipp.Id).Kill();
			}
			catch (Exception e) when (e is InvalidOperationException || e is ArgumentException)
			{
				// sipp ended by itself between the check and the kill.
			}
			sipp.WaitForExit(5000);
		}

		[Fact]
		public void ClientReceivesAMessageFromSipp()
		{
			SipClient client = new SipClient("127.0.0.1", FreeUdpPort(), Independentsoft.Sip.ProtocolType.Udp, true);
			client.LocalIPEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
			client.Bind();
			Request received = null;
			client.ReceiveRequest += (sender, e) => received = e.Request;

			string log = Path.Combine(Path.GetTempPath(), "sipp-message-" + client.Port + ".log");
			Process sipp = StartSipp("127.0.0.1:" + client.LocalIPEndPoint.Port + " -sf {dir}/message-to-client.xml -p " + client.Port + " -m 1 -timeout 10s -error_file " + log);

			try
			{
				for (int i = 0; i < 250 && received == null; i++) Thread.Sleep(20);

				Assert.NotNull(received);
				Assert.Equal("hello from sipp", received.Body.Trim());
				// sipp writes real header names, which the client keeps under those names.
				Assert.Equal("text/plain", received.Header["Content-Type"]);
				Assert.EndsWith("sipp@127.0.0.1:" + client.Port + ">", received.Header["From"].Split(';')[0]);
			}
			finally
			{
				Stop(sipp);
				client.UdpSocket.Close();
				File.Delete(log);
			}
		}

		[Fact]
		public void SippCapturesTheRegisterTheClientSends()
		{
			int port = FreeUdpPort();
			string log = Path.Combine(Path.GetTempPath(), "sipp-register-" + port + ".log");
			Process sipp = StartSipp("-sf {dir}/registrar.xml -p " + port + " -error_file " + log);
			SipClient client = new SipClient("127.0.0.1", port, Independentsoft.Sip.ProtocolType.Udp, true);
			client.LocalIPEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
			client.Timeout = 500;

			try
			{
				for (int i = 0; i < 250 && !UdpPortTaken(port); i++) Thread.Sleep(20);
				client.Bind();
				Independentsoft.Sip.TimeoutException noAnswer = Assert.Throws<Independentsoft.Sip.TimeoutException>(() => client.Register("sip:127.0.0.1", "sip:alice@127.0.0.1", "sip:alice@127.0.0.1:5070"));

				string captured = "";
				for (int i = 0; i < 250 && !captured.Contains("alice@127.0.0.1:5070"); i++)
				{
					Thread.Sleep(20);
					captured = File.Exists(log) ? File.ReadAllText(log) : "";
				}

				Assert.Contains(" sip:127.0.0.1 SIP/2.0", captured);
				Assert.Contains("<sip:alice@127.0.0.1:5070>", captured);
				Assert.Contains(":" + client.LocalIPEndPoint.Port, captured);
			}
			finally
			{
				Stop(sipp);
				client.UdpSocket.Close();
				File.Delete(log);
			}
		}
	}
}
