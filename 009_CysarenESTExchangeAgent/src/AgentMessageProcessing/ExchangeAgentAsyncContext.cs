/*
 * Adapts Exchange's AgentAsyncContext to IExchangeAgentAsyncContext, forwarding both calls
 * unchanged so agent code depends only on the interface.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Exchange.Data.Transport;

namespace Cysaren.EST.Exchange.Agent.AgentMessageProcessing {
  [SuppressMessage ("Microsoft.Performance", "CA1812:Avoid uninstantiated internal classes", Justification="The compiler doesn't understand that this class will be used through reflection.")]
  internal class ExchangeAgentAsyncContext: IExchangeAgentAsyncContext {
    private readonly AgentAsyncContext m_AgentAsyncContext;
    public ExchangeAgentAsyncContext (AgentAsyncContext pAgentAsyncContext) {
      m_AgentAsyncContext = pAgentAsyncContext;
    }

    #region IExchangeAgentAsyncContext Members

    public void Resume() {
      m_AgentAsyncContext.Resume();
    }
    /// <summary>
    /// Forwards to AgentAsyncContext.Complete, which ends asynchronous handling of the current
    /// agent event.
    /// </summary>
    public void Complete() {
      m_AgentAsyncContext.Complete();
    }

    #endregion
  }
}
