/*
 * Abstract base for bullet-color kinds; each subclass implements an internal Copy.
 */
namespace Independentsoft.Office.Drawing
{
    public abstract class TextBulletColor
    {
        internal abstract TextBulletColor Copy();
    }
}
