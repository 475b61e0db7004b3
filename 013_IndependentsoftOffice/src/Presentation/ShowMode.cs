namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Base class for show modes.
	/// </summary>
	public abstract class ShowMode
	{
		/// <summary>
		/// Each show mode type returns its own copy here.
		/// </summary>
		internal abstract ShowMode CloneShowMode();
	}
}
