#pragma warning disable 1591

/// <summary>
/// Adds no members; behaves exactly as Md5Managed.
/// </summary>
internal class Md5Hasher : Md5Managed
{
	public Md5Hasher()
	{
	}
}

#pragma warning restore 1591
