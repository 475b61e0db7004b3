// Stand-in for the missing hidden-string decoder class `aip`; the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class aip
{
	internal static string stc(int id)
	{
		return "s" + id;
	}
}
