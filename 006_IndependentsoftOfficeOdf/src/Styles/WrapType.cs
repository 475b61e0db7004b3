/*
 * Lists the wrap types; NoWrap and None are separate members, and NotSet is zero.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WrapType
    {
        NotSet,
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
