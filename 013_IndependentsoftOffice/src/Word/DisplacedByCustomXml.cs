/*
 * Displacement directions for custom XML; the zero default is Next.
 */
namespace Independentsoft.Office.Word
{
	public enum DisplacedByCustomXml
    {
        Next,
        Previous,
        None
    }
}
