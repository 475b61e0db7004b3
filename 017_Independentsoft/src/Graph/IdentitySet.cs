using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents the IdentitySet resource.
/// </summary>
public class IdentitySet
{
	/// <summary>
	/// Optional. The application associated with this action.
	/// </summary>
	public Identity? Application = null;

	/// <summary>
	/// Optional. Indicates that the action was performed inside a Conversation.
	/// </summary>
	public Identity? Conversation = null;

	/// <summary>
	/// Optional. Identifies the kind of converstion the action took place in. "User" or "Bot".
	/// </summary>
	public Identity? ConversationIdentityType = null;

	/// <summary>
	/// Optional. The device associated with this action.
	/// </summary>
	public Identity? Device = null;

	/// <summary>
	/// Optional. The phone associated with this action.
	/// </summary>
	public Identity? Phone = null;

	/// <summary>
	/// Optional. The user associated with this action.
	/// </summary>
	public Identity? User = null;

	/// <summary>
	/// Creates a IdentitySet instance.
	/// </summary>
	public IdentitySet()
	{
	}

	/// <summary>
	/// Each member is set only when its key holds a JSON object; a missing key or a non-object
	/// value leaves that member null.
	/// </summary>
	internal IdentitySet(JsonObject e)
	{
		if (e.GetObjectValue("application") is JsonObject applicationObj)
		{
			Application = new Identity(applicationObj);
		}

		if (e.GetObjectValue("conversation") is JsonObject conversationObj)
		{
			Conversation = new Identity(conversationObj);
		}

		// ConversationIdentityType is read as a whole identity object, like the others, not as a
		// plain string.
		if (e.GetObjectValue("conversationIdentityType") is JsonObject conversationIdentityTypeObj)
		{
			ConversationIdentityType = new Identity(conversationIdentityTypeObj);
		}

		if (e.GetObjectValue("device") is JsonObject deviceObj)
		{
			Device = new Identity(deviceObj);
		}

		if (e.GetObjectValue("phone") is JsonObject phoneObj)
		{
			Phone = new Identity(phoneObj);
		}

		if (e.GetObjectValue("user") is JsonObject userObj)
		{
			User = new Identity(userObj);
		}
	}
}
