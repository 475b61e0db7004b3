/*
 * Highlight colors: eight plain, then seven dark variants, then LightGray and None; the zero
 * default is Black.
 */
namespace Independentsoft.Office.Word
{
	public enum HighlightColor
    {
        Black,
        Blue,
        Cyan,
        Green,
        Magenta,
        Red,
        Yellow,
        White,
        DarkBlue,
        DarkCyan,
        DarkGreen,
        DarkMagenta,
        DarkRed,
        DarkYellow,
        DarkGray,
        LightGray,
        None
    }
}
