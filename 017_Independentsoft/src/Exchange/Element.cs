// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class Element
	{
		internal const string PhoneEntry = "PhoneEntry";
		internal const string STARTITEM = "<t:Item>";
		internal const string STARTITEMCLASS = "<t:ItemClass>";
		internal const string ENDITEMCLASS = "</t:ItemClass>";
		internal const string STARTSUBJECT = "<t:Subject>";
		internal const string ENDSUBJECT = "</t:Subject>";
		internal const string STARTCATEGORIES = "<t:Categories>";
		internal const string STARTSTRING = "<t:String>";
		internal const string ENDSTRING = "</t:String>";
		internal const string ENDCATEGORIES = "</t:Categories>";
		internal const string STARTIMPORTANCE = "<t:Importance>";
		internal const string ENDIMPORTANCE = "</t:Importance>";
		internal const string STARTMEMBER = "<t:Member>";
		internal const string ENDMEMBER = "</t:Member>";
		internal const string RETENTIONTAG = "t:RetentionTag";
		internal const string POLICY = "t:Policy";
		internal const string STARTARCHIVEDATE = "<t:ArchiveDate>";
		internal const string ENDARCHIVEDATE = "</t:ArchiveDate>";
		internal const string ENDITEM = "</t:Item>";
	}
}
