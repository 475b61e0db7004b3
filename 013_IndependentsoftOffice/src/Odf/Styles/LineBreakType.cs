/*
 * Line break choices Normal and Strict, plus None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LineBreakType
    {
        Normal,
        Strict,
        None
    }
}
