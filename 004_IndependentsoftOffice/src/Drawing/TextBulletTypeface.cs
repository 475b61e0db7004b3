namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a base class for bullet typeface.
    /// </summary>
    public abstract class TextBulletTypeface
    {
        /// <summary>
        /// Lets a container copy a bullet typeface without knowing its concrete type.
        /// </summary>
        internal abstract TextBulletTypeface CloneTextBulletTypeface();
    }
}
