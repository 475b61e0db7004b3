/*
 * Lists the wrap influence choices; NotSet is zero and the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum WrapInfluence
    {
        NotSet,
        Iterative,
        OnceConcurrent,
        OnceSuccessive,
        None
    }
    
}
