/*
 * Exchange calls CreateAgent to obtain a routing agent. Each call first sets up logging and the
 * assembly-resolve hook through the shared helper, then returns a new agent.
 */
using System.Diagnostics.CodeAnalysis;
using Cysaren.EST.Exchange.Agent.Shared;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;

namespace Cysaren.EST.Exchange.Agent.Agents
{
    public class MailProcessingRoutingAgentFactory : RoutingAgentFactory
    {
        public override RoutingAgent CreateAgent(SmtpServer pServer)
        {
            AgentInitializationHelper.InitializeLog();
            AgentInitializationHelper.RegisterAssemblyResolveEvent();
            return new MailProcessingRoutingAgent();
        }
    }
}
