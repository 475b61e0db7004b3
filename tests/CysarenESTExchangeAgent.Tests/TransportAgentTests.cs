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
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Bindings;
using Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions;
using Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching;
using MailProcessorControllerStandIn;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using Microsoft.Exchange.Data.Transport.Smtp;
using Xunit;

namespace CysarenESTExchangeAgent.Tests
{
    /// <summary>redis-server (the mail cache) and the controller stand-in, each on a private port.</summary>
    public sealed class AgentHostFixture : IDisposable
    {
        private readonly Process m_Redis;

        public AgentHostFixture()
        {
            CachePort = FreePort();
            m_Redis = Process.Start(new ProcessStartInfo("redis-server",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "redis.conf") + "\" --port " + CachePort + " --dir \"" + Path.GetTempPath() + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            for (int i = 0; i < 100 && !IsListening(CachePort); i++) Thread.Sleep(100);
            int lControllerPort = FreePort();
            Controller = new MailProcessorControllerHost(lControllerPort, CachePort, SecurityMode.None);
            AgentSettings.Instance.MailProcessorControllerBindingType = WcfBindingType.Tcp;
            AgentSettings.Instance.MailProcessorControllerPort = lControllerPort;
            AgentSettings.Instance.MailProcessorControllerTcpSecurityMode = SecurityMode.None;
        }

        public int CachePort { get; }

        public MailProcessorControllerHost Controller { get; }

        public void Dispose()
        {
            m_Redis.Kill();
            m_Redis.WaitForExit();
        }

        public static int FreePort()
        {
            var lListener = new TcpListener(IPAddress.Loopback, 0);
            lListener.Start();
            int lPort = ((IPEndPoint)lListener.LocalEndpoint).Port;
            lListener.Stop();
            return lPort;
        }

        private static bool IsListening(int pPort)
        {
            try { using (new TcpClient("127.0.0.1", pPort)) return true; }
            catch (SocketException) { return false; }
        }
    }

    /// <summary>The agents, created through their factories, with the transport stand-in doing the host's part.</summary>
    public class TransportAgentTests : IClassFixture<AgentHostFixture>
    {
        private readonly AgentHostFixture m_Host;

        public TransportAgentTests(AgentHostFixture pHost)
        {
            m_Host = pHost;
            m_Host.Controller.Service.Rules.Clear();
            m_Host.Controller.Service.Requests.Clear();
            AgentSettings.Instance.MailProcessingCacheServiceConnectionPort = pHost.CachePort;
            // Generous: on a loaded machine (CI builds and runs the other test projects beside these) an answer once took over 10 s.
            AgentSettings.Instance.MailProcessingTimeout = TimeSpan.FromSeconds(30);
            AgentSettings.Instance.MailProcessingTimeoutBehavior = MailProcessingTimeoutBehavior.ContinueUnmodified;
        }

        private static MailItem Mail(string pSubject, string pContentType = "text/plain") => new MailItem(Encoding.ASCII.GetBytes(
            "From: alice@example.com\r\nTo: bob@example.org\r\nSubject: " + pSubject + "\r\nMessage-ID: <" + Guid.NewGuid().ToString("N") +
            "@example.com>\r\nDate: Sun, 13 Dec 2026 10:00:00 +0000\r\nContent-Type: " + pContentType + "\r\n\r\nHello\r\n"),
            "alice@example.com", new[] { "bob@example.org" });

        private static SmtpResponse? Receive(MailItem pMailItem)
        {
            var lSource = new ReceiveMessageEventSource();
            Assert.True(new MailProcessingSmtpReceiveAgentFactory().CreateAgent(new SmtpServer()).RaiseEndOfData(lSource,
                new EndOfDataEventArgs(pMailItem, new SmtpSession(new IPEndPoint(IPAddress.Loopback, 25), AuthenticationSource.Anonymous)), TimeSpan.FromSeconds(60)));
            return lSource.RejectResponse;
        }

        private static void Route(MailItem pMailItem)
        {
            Assert.True(new MailProcessingRoutingAgentFactory().CreateAgent(new SmtpServer()).RaiseSubmittedMessage(
                new SubmittedMessageEventSource(), new QueuedMessageEventArgs(pMailItem), TimeSpan.FromSeconds(60)));
        }

        [Fact]
        public void ReceivedMessageIsStoredAskedAboutAndAccepted()
        {
            Assert.Null(Receive(Mail("Report")));

            var lRequest = Assert.Single(m_Host.Controller.Service.Requests);
            Assert.Equal("alice@example.com", lRequest.SenderSmtp);
            using (var lCache = new RedisMailCacheClient(m_Host.CachePort))
            {
                lCache.Connect(Cysaren.EST.Interfaces.Shared.SharedCommunicationConstants.MailProcessingCachePassword);
                Assert.Null(lCache.Retrieve(lRequest.EstMailID));
            }
        }

        [Theory]
        [InlineData(MessageFlowStatus.RejectSpam, "554 5.7.1 no spam")]
        [InlineData(MessageFlowStatus.RejectBusy, "450 4.3.2 no spam")]
        public void RejectAnswerGetsTheRejectResponse(MessageFlowStatus pStatus, string pResponse)
        {
            m_Host.Controller.Service.Rules.Add(new ControllerRule { SubjectContains = "offer", FlowStatus = pStatus, RejectResponse = "no spam" });

            Assert.Equal(pResponse, Receive(Mail("Special offer")).ToString());
        }

        [Theory]
        [InlineData(MailProcessingTimeoutBehavior.RejectMail, "450 4.3.2")]
        [InlineData(MailProcessingTimeoutBehavior.ContinueUnmodified, null)]
        public void TimeoutFollowsTheConfiguredBehaviour(MailProcessingTimeoutBehavior pBehavior, string pResponse)
        {
            AgentSettings.Instance.MailProcessingTimeout = TimeSpan.FromSeconds(1);
            AgentSettings.Instance.MailProcessingTimeoutBehavior = pBehavior;
            m_Host.Controller.Service.Rules.Add(new ControllerRule { SubjectContains = "slow", Answer = false });

            Assert.Equal(pResponse, Receive(Mail("slow one"))?.ToString());
        }

        [Fact]
        public void CacheFailureLetsTheMailThrough()
        {
            AgentSettings.Instance.MailProcessingCacheServiceConnectionPort = AgentHostFixture.FreePort();
            m_Host.Controller.Service.Rules.Add(new ControllerRule { SubjectContains = "offer", FlowStatus = MessageFlowStatus.Reject });

            Assert.Null(Receive(Mail("Special offer")));
            Assert.Empty(m_Host.Controller.Service.Requests);
        }

        [Fact]
        public void RoutingAgentAppliesTheProcessingResultToMimeAndRecipients()
        {
            m_Host.Controller.Service.Rules.Add(new ControllerRule { SubjectContains = "Meeting", Recipients = new[] { "carol@example.org" }, AddHeader = "X-Done: yes" });
            MailItem lMailItem = Mail("Meeting", "text/calendar; method=REQUEST");

            Route(lMailItem);

            Assert.Equal(new[] { "carol@example.org" }, lMailItem.Recipients.Select(r => r.Address.ToString()));
            Assert.StartsWith("X-Done: yes\r\nFrom:", new StreamReader(lMailItem.GetMimeReadStream()).ReadToEnd());
            Assert.Equal("Done", lMailItem.Properties["EstProcessing"]);
        }

        [Fact]
        public void RoutingAgentSkipsNotesAndMessagesAlreadyProcessed()
        {
            MailItem lProcessed = Mail("Meeting", "text/calendar");
            lProcessed.Properties["EstProcessing"] = "Done";

            Route(Mail("Plain note"));
            Route(lProcessed);

            Assert.Empty(m_Host.Controller.Service.Requests);
        }

        [Fact]
        public void CacheKeyIsTheMailIdAndAnEmptyIdIsRefused()
        {
            var lId = Guid.NewGuid();
            Assert.Equal("MailCache:" + lId.ToString("D"), RedisMailCacheClient.GetCacheKey(lId));
            Assert.Throws<InvalidDataCacheKeyException>(() => RedisMailCacheClient.GetCacheKey(Guid.Empty));
        }
    }
}
