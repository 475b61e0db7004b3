namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies a time.
	/// </summary>
	public abstract class IterateTimeInterval
	{
		/// <summary>
		/// Each concrete interval returns its own copy so Iterate.Clone can copy the interval it
		/// holds.
		/// </summary>
		internal abstract IterateTimeInterval CloneIterateTimeInterval();
	}
}
