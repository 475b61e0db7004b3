// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum FlaggedForAction
	{
		Any,
		Call,
		DoNotForward,
		FollowUp,
		FYI,
		Forward,
		NoResponseNecessary,
		Read,
		Reply,
		ReplyToAll,
		Review,
		None
	}
}
