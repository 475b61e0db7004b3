/*
 * Lists the rotation scale choices, fixed or line height; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextRotationScale
    {
        NotSet,
        Fixed,
        LineHeight,
        None
    }
}
