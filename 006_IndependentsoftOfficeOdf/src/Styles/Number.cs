/*
 * Abstract base for number-format parts; each subclass supplies CloneNumber for internal copying.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public abstract class Number
    {
        internal abstract Number CloneNumber();
    }
}
