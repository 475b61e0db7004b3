/*
 * Names three Exchange transport agent events, with fixed values zero to two.
 */
namespace Cysaren.EST.Exchange.Agent.Debugging {
  public enum EventSource {
    OnSubmittedMessage = 0,
    OnEndOfData = 1,
    OnCategorized = 2,
  }
}
