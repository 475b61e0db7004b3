// Stand-in for the missing hidden-string decoder class `Resources`; the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class Resources
{
	internal static string GetString(int id)
	{
		return "s" + id;
	}
}
