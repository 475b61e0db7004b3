namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a base class for other restrictions
	/// </summary>
	public abstract class Restriction
	{
	}
}
