/*
 * Exchange calls CreateAgent for an SMTP receive agent. The log and the assembly-resolve hook are
 * set up first, the same way as in the routing factory.
 */
using Cysaren.EST.Exchange.Agent.Shared;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace Cysaren.EST.Exchange.Agent.Agents
{
    public class MailProcessingSmtpReceiveAgentFactory : SmtpReceiveAgentFactory
    {
        public override SmtpReceiveAgent CreateAgent(Microsoft.Exchange.Data.Transport.SmtpServer pServer)
        {
            AgentInitializationHelper.InitializeLog();
            AgentInitializationHelper.RegisterAssemblyResolveEvent();
            return new MailProcessingSmtpReceiveAgent();
        }
    }
}
