// Stand-in for the missing hidden-string decoder class `StringHelper` (global namespace, as WordDocument calls it); the string table is not part of the project.
// Each method returns a placeholder made from the id only ("s" + id), never the real text.
internal static class StringHelper
{
	internal static string vtr(int id)
	{
		return "s" + id;
	}
}
