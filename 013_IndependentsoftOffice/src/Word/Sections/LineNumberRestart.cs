/*
 * Line number restart rules; the zero default is Continuous.
 */
namespace Independentsoft.Office.Word.Sections
{
	public enum LineNumberRestart
    {
        Continuous,
        NewPage,
        NewSection,
        None
    }
}
