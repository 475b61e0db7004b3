// Stand-in for the missing hidden-string decoder class `StringTable`; the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class StringTable
{
	internal static string nm(int id)
	{
		return "s" + id;
	}

	internal static string GetString(int id)
	{
		return "s" + id;
	}

	internal static string Get(int id)
	{
		return "s" + id;
	}

	internal static string aap(int id)
	{
		return "s" + id;
	}

	internal static string vtr(int id)
	{
		return "s" + id;
	}
}
