namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a base class for bullet size.
    /// </summary>
    public abstract class TextBulletSize
    {
        /// <summary>
        /// Lets a container copy a bullet size without knowing its concrete type.
        /// </summary>
        internal abstract TextBulletSize CloneTextBulletSize();
    }
}
