/*
 * Tight wrap line choices for text boxes; the zero default is AllLines.
 */
namespace Independentsoft.Office.Word
{
	public enum TextboxTightWrap
    {
        AllLines,
        FirstAndLastLine,
        FirstLineOnly,
        LastLineOnly,
        None
    }
}
