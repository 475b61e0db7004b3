/*
 * Placing choices Below and Above, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum Placing
    {
        Below,
        Above,
        None
    }
}
