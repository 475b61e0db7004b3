using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Cysaren.EST.Data.Settings;
using Cysaren.EST.Exchange.Agent.Agents;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Bindings;
using MailProcessorControllerStandIn;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace CysarenESTExchangeAgent.Example
{
    /// <summary>
    /// Does the transport's part for the two agents: starts redis-server (the mail cache) and the
    /// controller stand-in on private ports, creates each agent through its factory, raises end of
    /// data and submitted message with a message made for the run, and prints what the agents did.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            int lCachePort = FreePort(), lControllerPort = FreePort();
            string lRedisDir = Path.Combine(Path.GetTempPath(), "est-example-redis-" + lCachePort);
            Directory.CreateDirectory(lRedisDir);
            using (Process lRedis = Process.Start(new ProcessStartInfo("redis-server",
                       "--port " + lCachePort + " --bind 127.0.0.1 --save \"\" --appendonly no --dir " + lRedisDir +
                       " --requirepass " + SharedCommunicationConstants.MailProcessingCachePassword) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    WaitForPort(lCachePort);
                    AgentSettings.Instance.MailProcessingCacheServiceConnectionPort = lCachePort;
                    AgentSettings.Instance.MailProcessorControllerBindingType = WcfBindingType.Tcp;
                    AgentSettings.Instance.MailProcessorControllerPort = lControllerPort;
                    AgentSettings.Instance.MailProcessorControllerTcpSecurityMode = SecurityMode.None;
                    AgentSettings.Instance.MailProcessingTimeout = TimeSpan.FromSeconds(20);

                    new MailProcessorControllerHost(lControllerPort, lCachePort, SecurityMode.None,
                        new ControllerRule { SubjectContains = "offer", FlowStatus = MessageFlowStatus.RejectSpam, RejectResponse = "Spam is not accepted here" },
                        new ControllerRule { SubjectContains = "Meeting", Recipients = new[] { "bob@example.org", "carol@example.org" }, AddHeader = "X-Processed-By: controller stand-in" });
                    Receive("Quarterly report");
                    Receive("Special offer");
                    Route("Meeting: planning");
                }
                finally
                {
                    lRedis.Kill();
                    lRedis.WaitForExit();
                    Directory.Delete(lRedisDir, true);
                }
            }
            return 0;
        }

        private static byte[] Eml(string pSubject, string pContentType)
        {
            return Encoding.UTF8.GetBytes(
                "From: Alice <alice@example.com>\r\nTo: Bob <bob@example.org>\r\nSubject: " + pSubject + "\r\n" +
                "Message-ID: <" + Guid.NewGuid().ToString("N") + "@example.com>\r\nDate: Sun, 13 Dec 2026 10:00:00 +0000\r\n" +
                "MIME-Version: 1.0\r\nContent-Type: " + pContentType + "\r\n\r\nHello Bob,\r\nsee you.\r\n");
        }

        private static void Receive(string pSubject)
        {
            SmtpReceiveAgent lAgent = new MailProcessingSmtpReceiveAgentFactory().CreateAgent(new SmtpServer());
            var lMailItem = new MailItem(Eml(pSubject, "text/plain; charset=utf-8"), "alice@example.com", new[] { "bob@example.org" });
            var lSource = new ReceiveMessageEventSource();
            bool lDone = lAgent.RaiseEndOfData(lSource, new EndOfDataEventArgs(lMailItem,
                new SmtpSession(new IPEndPoint(IPAddress.Loopback, 25), AuthenticationSource.Anonymous)), TimeSpan.FromSeconds(30));
            Console.WriteLine("SMTP receive agent, \"{0}\": {1}", pSubject,
                !lDone ? "no answer" : lSource.RejectResponse.HasValue ? "rejected with " + lSource.RejectResponse : "accepted");
        }

        private static void Route(string pSubject)
        {
            RoutingAgent lAgent = new MailProcessingRoutingAgentFactory().CreateAgent(new SmtpServer());
            var lMailItem = new MailItem(Eml(pSubject, "text/calendar; method=REQUEST"), "alice@example.com", new[] { "bob@example.org" });
            bool lDone = lAgent.RaiseSubmittedMessage(new SubmittedMessageEventSource(), new QueuedMessageEventArgs(lMailItem), TimeSpan.FromSeconds(30));
            string lMime = new StreamReader(lMailItem.GetMimeReadStream()).ReadToEnd();
            Console.WriteLine("Routing agent, \"{0}\" ({1}): {2}; recipients: {3}; first MIME line: {4}", pSubject, lMailItem.Message.MapiMessageClass,
                lDone ? "done" : "no answer", string.Join(", ", lMailItem.Recipients.Select(r => r.Address.ToString())), lMime.Split('\r')[0]);
        }

        private static int FreePort()
        {
            var lListener = new TcpListener(IPAddress.Loopback, 0);
            lListener.Start();
            int lPort = ((IPEndPoint)lListener.LocalEndpoint).Port;
            lListener.Stop();
            return lPort;
        }

        private static void WaitForPort(int pPort)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", pPort)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("redis-server did not start on port " + pPort);
        }
    }
}
