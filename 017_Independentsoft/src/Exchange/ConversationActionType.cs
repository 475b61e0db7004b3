// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum ConversationActionType
	{
		AlwaysCategorize,
		AlwaysDelete,
		AlwaysMove,
		Delete,
		Move,
		Copy,
		SetReadState,
		None
	}
}
