/*
 * Text transformations LowerCase, UpperCase and Capitalize, with None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextTransformation
    {
        LowerCase,
        UpperCase,
        Capitalize,
        None
    }
}
