/*
 * Accumulate types; None (1) is a real choice here, and NotDefined (2) marks an unset value.
 */
namespace Independentsoft.Office.Presentation
{
    public enum BehaviorAccumulateType
    {
        Always,
        None,
        NotDefined
    }
}
