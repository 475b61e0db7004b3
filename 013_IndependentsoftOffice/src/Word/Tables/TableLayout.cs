/*
 * Table layout choices; the zero default is AutoFit, with None last.
 */
namespace Independentsoft.Office.Word.Tables
{
	public enum TableLayout
    {
        AutoFit,
        Fixed,
        None
    }
}
