/*
 * Rotation alignments Bottom, Top and Center, with None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RotationAlignment
    {
        Bottom,
        Top,
        Center,
        None
    }
}
