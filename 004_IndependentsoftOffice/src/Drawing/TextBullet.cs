namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a base class for a bullet of a paragraph.
    /// </summary>
    public abstract class TextBullet
    {
        /// <summary>
        /// Lets a container deep-copy a bullet without knowing its concrete type.
        /// </summary>
        internal abstract TextBullet CloneTextBullet();
    }
}
