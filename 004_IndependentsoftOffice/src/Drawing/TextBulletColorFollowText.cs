using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a bullet color that follows the text.
    /// </summary>
    public class TextBulletColorFollowText : TextBulletColor
    {
        /// <summary>
        /// Creates a new bullet color follows the text.
        /// </summary>
        public TextBulletColorFollowText()
        {
        }

        /// <summary>
        /// Returns a copy of the color.
        /// </summary>
        /// <returns>The copy of the color.</returns>
        public TextBulletColorFollowText Clone()
        {
            // The class has no state, so a fresh instance is a full copy.
            return new TextBulletColorFollowText();
        }

        internal override TextBulletColor CloneTextBulletColor()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the bullet color.
        /// </summary>
        /// <returns>The String representation of the bullet color.</returns>
        public override string ToString()
        {
            // Always the same empty element. The bullet takes its colour from the text.
            return "<a:buClrTx/>";
        }
    }
}
