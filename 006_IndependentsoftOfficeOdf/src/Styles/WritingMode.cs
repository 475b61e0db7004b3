/*
 * Lists the writing modes by direction, plus Page; NotSet is zero, the default, and is a separate
 * member from None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WritingMode
    {
        NotSet,
        LeftRightTopBottom,
        RightLeftTopBottom,
        TopBottomRightLeft,
        TopBottomLeftRight,
        LeftRight,
        RightLeft,
        TopBottom,
        Page,
        None
    }
}
