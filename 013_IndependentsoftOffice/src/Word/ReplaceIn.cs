/*
 * Replacement scopes with no None member; the zero default is All.
 */
namespace Independentsoft.Office.Word
{
	public enum ReplaceIn
    {
        All,
        Body,
        HeadersAndFooters
    }
}
