// Stand-in for the missing hidden-string decoder class `StringDecoder`; the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class StringDecoder
{
	internal static string Decode(int id)
	{
		return "s" + id;
	}
}
