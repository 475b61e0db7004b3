/*
 * Line spacing rules; a zero-initialized value is Minimum, not Auto.
 */
namespace Independentsoft.Office.Word
{
	public enum LineSpacingRule
    {
        Minimum,
        Auto,
        Exact,
        None
    }
}
