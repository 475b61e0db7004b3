namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a base class for bullet color.
    /// </summary>
    public abstract class TextBulletColor
    {
        /// <summary>
        /// Lets a container copy a bullet colour without knowing its concrete type.
        /// </summary>
        internal abstract TextBulletColor CloneTextBulletColor();
    }
}
