/*
 * Theme font slots, four Major then four Minor, ending with None; the zero default is
 * MajorEastAsia.
 */
namespace Independentsoft.Office.Word.Fonts
{
	public enum ThemeFont
    {
        MajorEastAsia,
        MajorComplexScript,
        MajorAscii,
        MajorHighAnsi,
        MinorEastAsia,
        MinorComplexScript,
        MinorAscii,
        MinorHighAnsi,
        None
    }
}
