namespace Independentsoft.Webdav
{
	/// <summary>
	/// The scope of a lock: exclusive or shared.
	/// </summary>
	public enum LockScope
	{
		Exclusive,
		Shared
	}
}
