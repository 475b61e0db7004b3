/*
 * Revision formula expression kinds; position sets each value, with Area at 0 and None at 5.
 */
namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public enum FormulaExpressionType
	{
		Area, AreaError, ComputedArea, Reference, ReferenceIsError, None	
	}
}
