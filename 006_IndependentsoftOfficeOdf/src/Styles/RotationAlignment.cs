/*
 * Lists the rotation alignments; NotSet, the first member, is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RotationAlignment
    {
        NotSet,      
        Bottom,
        Top,
        Center,
        None
    }
}
