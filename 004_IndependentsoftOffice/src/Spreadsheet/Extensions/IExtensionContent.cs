namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>
	/// A child of a spreadsheet extension (ext) or of an alternate content choice. Each content
	/// copies itself and writes its own markup through ToString.
	/// </summary>
	public interface IExtensionContent
	{
		IExtensionContent CloneContent();
	}
}
