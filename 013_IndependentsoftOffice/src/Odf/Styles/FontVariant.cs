/*
 * Font variant choices Normal and SmallCaps, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FontVariant
    {
        Normal,
        SmallCaps,
        None
    }
}
