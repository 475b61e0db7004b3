/*
 * Vertical positions for a run; the zero default is Baseline, with None last.
 */
namespace Independentsoft.Office.Word
{
	public enum VerticalAlignment
    {
        Baseline,
        Subscript,
        Superscript,
        None
    }
}
