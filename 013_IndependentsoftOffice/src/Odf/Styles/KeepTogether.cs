/*
 * Keep-together choices Auto and Always, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum KeepTogether
    {
        Auto,
        Always,
        None
    }
}
