/*
 * Effect transitions In and Out, with None as value 2.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationEffectTransition
    {
        In,
        Out,
        None
    }
}
