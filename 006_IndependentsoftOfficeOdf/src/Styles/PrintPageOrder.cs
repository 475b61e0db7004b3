/*
 * Lists the print page orders, with NotSet as the zero default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PrintPageOrder
    {
        NotSet,
        TopToBottom,
        LeftToRight,
        None
    }
}
