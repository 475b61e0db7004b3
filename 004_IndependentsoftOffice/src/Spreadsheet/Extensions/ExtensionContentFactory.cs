/*
 * Maps an element's namespace URI and local name to a creator delegate, keeping one shared
 * registry per context: workbook, worksheet, style sheet and cell. The static constructor fills
 * the worksheet registry with four x14 element types and the style-sheet registry with one; the
 * workbook and cell registries start empty, so all of their contents are read as raw XML.
 */
using System.Collections.Generic;


namespace Independentsoft.Office.Spreadsheet.Extensions
{
	internal class ExtensionContentFactory
	{
		internal static readonly ExtensionContentFactory Workbook = new ExtensionContentFactory();
		internal static readonly ExtensionContentFactory Worksheet = new ExtensionContentFactory();
		internal static readonly ExtensionContentFactory StyleSheet = new ExtensionContentFactory();
		internal static readonly ExtensionContentFactory Cell = new ExtensionContentFactory();

		static ExtensionContentFactory()
		{
			Worksheet.Register("http://schemas.microsoft.com/office/spreadsheetml/2009/9/main", "conditionalFormattings", delegate(InternalXmlReader reader) { return new X14ConditionalFormattings(reader); });
			Worksheet.Register("http://schemas.microsoft.com/office/spreadsheetml/2009/9/main", "sparklineGroups", delegate(InternalXmlReader reader) { return new X14SparklineGroups(reader); });
			Worksheet.Register("http://schemas.microsoft.com/office/spreadsheetml/2009/9/main", "dataValidations", delegate(InternalXmlReader reader) { return new X14DataValidations(reader); });
			Worksheet.Register("http://schemas.microsoft.com/office/spreadsheetml/2009/9/main", "slicerList", delegate(InternalXmlReader reader) { return new X14SlicerList(reader, "x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main"); });
			StyleSheet.Register("http://schemas.microsoft.com/office/spreadsheetml/2009/9/main", "dxfs", delegate(InternalXmlReader reader) { return new X14DifferentialFormats(reader); });
		}

		private Dictionary<string, ExtensionContentCreator> creators = new Dictionary<string, ExtensionContentCreator>();

		internal void Register(string namespaceUri, string localName, ExtensionContentCreator creator)
		{
			// The key joins namespace and local name with "|"; registering the same pair again
			// replaces the earlier creator.
			creators[namespaceUri + "|" + localName] = creator;
		}

		internal IExtensionContent Create(InternalXmlReader reader)
		{
			ExtensionContentCreator creator;
			if (creators.TryGetValue(reader.XmlReader.NamespaceURI + "|" + reader.XmlReader.LocalName, out creator))
			{
				IExtensionContent content = creator(reader);
				// Read is called after each registered creator returns, whereas the raw path
				// relies on ReadOuterXml to advance the reader.
				reader.XmlReader.Read();
				return content;
			}
			else
			{
				return new RawExtensionContent(reader);
			}
		}
	}
}
