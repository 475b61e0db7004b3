/*
 * Lists the shadow states, visible or hidden; NotSet, at zero, is the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ShadowVisibility
    {
        NotSet,
        Visible,
        Hidden,
        None
    }
}
