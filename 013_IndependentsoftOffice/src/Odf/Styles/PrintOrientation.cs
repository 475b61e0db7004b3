/*
 * Print orientations Portrait and Landscape, plus None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PrintOrientation
    {
        Portrait,
        Landscape,
        None
    }
}
