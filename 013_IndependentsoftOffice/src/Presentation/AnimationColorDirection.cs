/*
 * Color directions CounterClockwise and Clockwise, with None as value 2.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationColorDirection
    {
        CounterClockwise,
        Clockwise,
        None
    }
}
