// Stand-in for the mail processing controller service: takes EnqueueStartMailProcessingCommand over the program's own binding, reads the message from the mail cache, applies its rules and answers through the callback.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Interfaces.Shared.Processing;
using Cysaren.EST.Interfaces.Shared.WCF.Bindings;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages;
using Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Interfaces;
using Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching;

namespace MailProcessorControllerStandIn
{
    /// <summary>
    /// One rule of the stand-in: it applies to messages whose Subject header contains
    /// SubjectContains. At the receive stage it gives FlowStatus (and RejectResponse); at the main
    /// stage it replaces the recipients (when Recipients is set) and adds the header AddHeader
    /// to the MIME content in the cache. A rule with Answer false leaves the message unanswered.
    /// </summary>
    public class ControllerRule
    {
        public string SubjectContains { get; set; } = string.Empty;
        public MessageFlowStatus FlowStatus { get; set; } = MessageFlowStatus.Deliver;
        public string RejectResponse { get; set; }
        public string[] Recipients { get; set; }
        public string AddHeader { get; set; }
        public bool Answer { get; set; } = true;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MailProcessorControllerService : IWcfMailProcessorControllerContract
    {
        private readonly int m_CachePort;

        public MailProcessorControllerService(int pCachePort, IEnumerable<ControllerRule> pRules)
        {
            m_CachePort = pCachePort;
            Rules = pRules.ToList();
        }

        public List<ControllerRule> Rules { get; }

        /// <summary>Requests taken so far: mail ID, modes, sender, recipients.</summary>
        public List<IWcfMessage> Requests { get; } = new List<IWcfMessage>();

        public void EnqueueStartMailProcessingCommand(IWcfMessage pMessageToProcess, MailProcessingModes pMailProcessingModes, DateTime pDeadline)
        {
            var lCallback = OperationContext.Current.GetCallbackChannel<IWcfMailProcessorControllerCallbackContract>();
            lock (Requests) Requests.Add(pMessageToProcess);
            Task.Run(() => Process(pMessageToProcess, pMailProcessingModes, pDeadline, lCallback));
        }

        private void Process(IWcfMessage pMessage, MailProcessingModes pModes, DateTime pDeadline, IWcfMailProcessorControllerCallbackContract pCallback)
        {
            try
            {
                using (var lCache = new RedisMailCacheClient(m_CachePort))
                {
                    lCache.Connect(SharedCommunicationConstants.MailProcessingCachePassword);
                    byte[] lMime = lCache.Retrieve(pMessage.EstMailID);
                    if (lMime == null || DateTime.Now > pDeadline)
                    {
                        pCallback.MessageProcessingAborted();
                        return;
                    }

                    string lSubject = Header(lMime, "Subject") ?? string.Empty;
                    ControllerRule lRule = Rules.FirstOrDefault(r => lSubject.Contains(r.SubjectContains));
                    if (lRule != null && !lRule.Answer)
                    {
                        return;
                    }

                    var lResult = new WcfExchangeResultMessage(pMessage.EstMailID, MailProcessingResult.Skipped);
                    foreach (string lRecipient in pMessage.RecipientsSmtp) lResult.RecipientsSmtp.Add(lRecipient);
                    if (lRule != null && pModes.HasFlag(MailProcessingModes.ReceiveRules))
                    {
                        lResult.ProcessingResult = MailProcessingResult.ActionRequired;
                        lResult.MessageFlowStatus = lRule.FlowStatus;
                        lResult.CustomRejectSmtpResponse = lRule.RejectResponse;
                    }
                    else if (lRule != null && pModes.HasFlag(MailProcessingModes.MainRules))
                    {
                        if (lRule.Recipients != null)
                        {
                            lResult.RecipientsSmtp = new StringCollection();
                            lResult.RecipientsSmtp.AddRange(lRule.Recipients);
                        }
                        if (lRule.AddHeader != null)
                        {
                            lMime = Encoding.UTF8.GetBytes(lRule.AddHeader + "\r\n").Concat(lMime).ToArray();
                        }
                        lCache.Store(pMessage.EstMailID, lMime, pDeadline - DateTime.Now + TimeSpan.FromMinutes(1));
                        lResult.ProcessingResult = MailProcessingResult.Success;
                        lResult.MessageFlowStatus = lRule.FlowStatus;
                    }
                    pCallback.MessageProcessingCompleted(lResult);
                }
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException || ex is ObjectDisposedException)
            {
                // The agent went away; nobody to answer.
            }
            catch (Exception)
            {
                TryAbort(pCallback);
            }
        }

        private static void TryAbort(IWcfMailProcessorControllerCallbackContract pCallback)
        {
            try
            {
                pCallback.MessageProcessingAborted();
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException || ex is ObjectDisposedException)
            {
            }
        }

        /// <summary>The value of a top-level header, or null.</summary>
        private static string Header(byte[] pMime, string pName)
        {
            foreach (string lLine in Encoding.UTF8.GetString(pMime).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                if (lLine.Length == 0) break;
                if (lLine.StartsWith(pName + ":", StringComparison.OrdinalIgnoreCase)) return lLine.Substring(pName.Length + 1).Trim();
            }
            return null;
        }
    }

    /// <summary>
    /// Hosts the service on 127.0.0.1 at the given port over the program's tcp binding (with the
    /// given security mode: Mono's WCF only does None). The host stays open until the process
    /// ends: stopping Mono's net.tcp listener makes its pending accept throw on a pool thread,
    /// which would end the process.
    /// </summary>
    public sealed class MailProcessorControllerHost
    {
        private readonly ServiceHost m_Host;

        public MailProcessorControllerHost(int pPort, int pCachePort, SecurityMode pSecurityMode, params ControllerRule[] pRules)
        {
            Service = new MailProcessorControllerService(pCachePort, pRules);
            m_Host = new ServiceHost(Service);
            var lBinding = (NetTcpBinding)EstDefaultWcfBindingFactory.CreateDefaultBinding(WcfBindingType.Tcp);
            lBinding.Security.Mode = pSecurityMode;
            Cysaren.ServiceModel.KnownTypesSerializerOperationBehavior.ApplyTo(m_Host.AddServiceEndpoint(typeof(IWcfMailProcessorControllerContract), lBinding,
                "net.tcp://127.0.0.1:" + pPort + "/" + SharedCommunicationConstants.MailProcessorControllerConnectionId));
            m_Host.Open();
        }

        public MailProcessorControllerService Service { get; }
    }
}
