/*
 * Lists the case transformations; NotSet is zero and the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum TextTransformation
    {
        NotSet,
        LowerCase,
        UpperCase,
        Capitalize,
        None
    }
}
