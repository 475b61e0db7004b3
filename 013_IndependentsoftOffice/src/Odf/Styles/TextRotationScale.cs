/*
 * Rotation scale choices Fixed and LineHeight, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextRotationScale
    {
        Fixed,
        LineHeight,
        None
    }
}
