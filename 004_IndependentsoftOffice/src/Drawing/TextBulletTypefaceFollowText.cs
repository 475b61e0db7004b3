using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a typeface of the bullet that it follows the text.
    /// </summary>
    public class TextBulletTypefaceFollowText : TextBulletTypeface
    {
        /// <summary>
        /// Creates a new bullet typeface that follows the text.
        /// </summary>
        public TextBulletTypefaceFollowText()
        {
        }

        /// <summary>
        /// Returns a copy of the typeface.
        /// </summary>
        /// <returns>The copy of the typeface.</returns>
        public TextBulletTypefaceFollowText Clone()
        {
            // The class has no state, so a new instance is a full copy.
            return new TextBulletTypefaceFollowText();
        }

        internal override TextBulletTypeface CloneTextBulletTypeface()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the bullet typeface.
        /// </summary>
        /// <returns>The String representation of the bullet typeface.</returns>
        public override string ToString()
        {
            // Always the same empty element. The bullet uses the text's font.
            return "<a:buFontTx/>";
        }
    }
}
