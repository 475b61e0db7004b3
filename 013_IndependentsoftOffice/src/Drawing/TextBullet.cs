/*
 * Abstract base for bullet kinds, each supplying its own internal Copy.
 */
namespace Independentsoft.Office.Drawing
{
    public abstract class TextBullet
    {
        internal abstract TextBullet Copy();
    }
}
