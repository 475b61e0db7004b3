/*
 * Animation calculation modes Discrete, Formula and Linear, with None as value 3.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationCalculationMode
    {
        Discrete,
        Formula,
        Linear,
        None
    }
}
