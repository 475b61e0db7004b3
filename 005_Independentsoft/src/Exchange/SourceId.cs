namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a base class for identifiers to be converted.
	/// </summary>
	public abstract class SourceId
	{
		/// <summary>
		/// Each kind of source identifier writes its own element for a conversion request.
		/// </summary>
		internal abstract System.String GetXml();
	}
}
