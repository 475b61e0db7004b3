namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>
	/// Reads one typed extension content from the element the reader is on.
	/// </summary>
	internal delegate IExtensionContent ExtensionContentCreator(InternalXmlReader reader);
}
