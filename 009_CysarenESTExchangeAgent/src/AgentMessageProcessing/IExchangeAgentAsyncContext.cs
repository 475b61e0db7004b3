/*
 * Two-member contract that ExchangeAgentAsyncContext forwards to Exchange's AgentAsyncContext.
 */
namespace Cysaren.EST.Exchange.Agent.AgentMessageProcessing {
  internal interface IExchangeAgentAsyncContext {
    void Resume();
    void Complete();
  }
}
