/*
 * Lists the stroke line joins; NotSet is zero and the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum StrokeLineJoin
    {
        NotSet,
        Miter,
        Round,
        Bevel,
        Middle,
        Inherit,
        None
    }
}
