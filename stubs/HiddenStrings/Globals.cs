// Stand-in for the missing hidden-string decoder class `Globals` (one method per string, the id in its name:
// RS023 is string 23); the string table is not part of the project. Each method returns a placeholder made from
// the id only ("s" + id), never the real text.
internal static class Globals
{
	internal static string RS023()
	{
		return "s" + 23;
	}
}
