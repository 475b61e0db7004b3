/*
 * Font weights: Normal (0) and Bold (1) come first, so Weight100 has value 2, not 100, Weight900
 * is 10 and None is 11.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FontWeight
    {
        Normal,
        Bold,
        Weight100,
        Weight200,
        Weight300,
        Weight400,
        Weight500,
        Weight600,
        Weight700,
        Weight800,
        Weight900,
        None
    }
}
