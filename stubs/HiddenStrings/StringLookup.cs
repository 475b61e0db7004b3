// Stand-in for the missing hidden-string decoder class `StringLookup`; the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class StringLookup
{
	internal static string hgy(int id)
	{
		return "s" + id;
	}

	internal static string Get(int id)
	{
		return "s" + id;
	}
}
