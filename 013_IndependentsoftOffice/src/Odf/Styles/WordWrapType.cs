/*
 * Word wrap choices NoWrap and Wrap, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WordWrapType
    {
        NoWrap,
        Wrap,
        None
    }
}
