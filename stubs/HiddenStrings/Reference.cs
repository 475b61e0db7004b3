// Stand-in for the missing hidden-string decoder class `Reference`; the string table is not part of the project.
// Each method returns a placeholder made from the ids only ("s" + table + "_" + id), never the real text.
internal static class Reference
{
	internal static string GetXmlName(int table, int id)
	{
		return "s" + table + "_" + id;
	}
}
