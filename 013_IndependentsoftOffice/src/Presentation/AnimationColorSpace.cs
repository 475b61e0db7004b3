/*
 * Animation color spaces Hsl and Rgb, with None as value 2.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationColorSpace
    {
        Hsl,
        Rgb,
        None
    }
}
