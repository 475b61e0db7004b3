using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents the Identity resource.
/// </summary>
public class Identity
{
	/// <summary>
	/// Gets or sets the identifier for the identity.
	/// </summary>
	public string? Id = null;

	/// <summary>
	/// Gets or sets the display name of the identity.
	/// </summary>
	public string? DisplayName = null;

	/// <summary>
	/// Gets or sets the identifier for the identity's tenant.
	/// </summary>
	public string? TenantId = null;

	/// <summary>
	/// Creates an Identity instance.
	/// </summary>
	public Identity()
	{
	}

	/// <summary>
	/// Fields missing from the JSON stay null.
	/// </summary>
	internal Identity(JsonObject e)
	{
		Id = e.GetStringValue("id");
		DisplayName = e.GetStringValue("displayName");
		TenantId = e.GetStringValue("tenantId");
	}

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>A string that represents the current object.</returns>
	public override string? ToString()
	{
		// May return null when the identity has no display name.
		return DisplayName;
	}
}
