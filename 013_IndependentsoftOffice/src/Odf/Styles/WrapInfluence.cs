/*
 * Wrap influence modes; Iterative is the zero default and None is 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WrapInfluence
    {
        Iterative,
        OnceConcurrent,
        OnceSuccessive,
        None
    }
}
