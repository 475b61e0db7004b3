using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a size of the bullet that follows the text.
    /// </summary>
    public class TextBulletSizeFollowText : TextBulletSize
    {
        /// <summary>
        /// Creates a new bullet size that follows the text.
        /// </summary>
        public TextBulletSizeFollowText()
        {
        }

        /// <summary>
        /// Returns a copy of the size.
        /// </summary>
        /// <returns>The copy of the size.</returns>
        public TextBulletSizeFollowText Clone()
        {
            // The class has no state, so a new instance is a full copy.
            return new TextBulletSizeFollowText();
        }

        internal override TextBulletSize CloneTextBulletSize()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the bullet size.
        /// </summary>
        /// <returns>The String representation of the bullet size.</returns>
        public override string ToString()
        {
            // Always the same empty element. The bullet size follows the text size.
            return "<a:buSzTx/>";
        }
    }
}
