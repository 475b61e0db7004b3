/*
 * Revision add or delete action; the default is Add and None is 2.
 */
namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public enum RevisionAction
	{
		Add, Delete, None 
	}
}
