/*
 * Lists the page print orientations; NotSet is zero, so an unassigned field holds it.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum PrintOrientation
    {
        NotSet,
        Portrait,
        Landscape,
        None
    }
}
