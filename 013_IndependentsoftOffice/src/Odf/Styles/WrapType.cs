/*
 * Wrap types; NoWrap (6) is a wrap choice distinct from None (7).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WrapType
    {
        Left,
        Right,
        Parallel,
        Dynamic,
        RunThrough,
        Biggest,
        NoWrap,
        None
    }
}
