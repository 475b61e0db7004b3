/*
 * Base for build entries; each shown subclass returns its typed Clone from InternalClone.
 */
namespace Independentsoft.Office.Presentation
{
    public abstract class AnimationBuildObject
    {
        internal abstract AnimationBuildObject InternalClone();
    }
}
