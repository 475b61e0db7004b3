/*
 * Base for color transforms, each cloned through CloneColorTransform.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Color transform
    /// </summary>
    public abstract class ColorTransform
    {
         internal abstract ColorTransform CloneColorTransform();
    }
}
