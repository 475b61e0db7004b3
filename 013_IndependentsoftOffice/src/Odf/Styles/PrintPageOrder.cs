/*
 * Print page orders TopToBottom and LeftToRight, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PrintPageOrder
    {
        TopToBottom,
        LeftToRight,
        None
    }
}
