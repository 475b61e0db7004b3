/*
 * Shadow visibility choices Visible and Hidden, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ShadowVisibility
    {
        Visible,
        Hidden,
        None
    }
}
