// Stand-in for the missing hidden-string decoder class `EncodedStrings`; the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class EncodedStrings
{
	internal static string Get(int id)
	{
		return "s" + id;
	}
}
