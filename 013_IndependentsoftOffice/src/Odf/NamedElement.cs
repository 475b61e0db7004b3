namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// An abstract base class that represents a named element of spreadsheet document content
	/// </summary>
	public abstract class NamedElement
	{
		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>>A duplicate of this instance.</returns>
		public abstract NamedElement CloneNamedElement();
	}
}
