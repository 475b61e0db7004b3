namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies that the text typeface shall be used for a particular bullet character.
    /// </summary>
    public abstract class TextBulletTypeface
    {
        /// <summary>
        /// Each subclass returns an independent instance, so a copied bullet's typeface can be
        /// changed without affecting the source.
        /// </summary>
        internal abstract TextBulletTypeface Copy();
    }

    /// <summary>
    /// Specifies that the bullet typeface shall be the same as the text typeface.
    /// </summary>
    public class TextBulletTypefaceFollowText : TextBulletTypeface
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TextBulletTypefaceFollowText()
        {
           
        }

        /// <summary>
        /// Creates a new instance of the TextBulletTypefaceFollowText class.
        /// </summary>
        public TextBulletTypefaceFollowText Clone()
        {
            // This type has no state, so a new instance is a complete copy.
            return new TextBulletTypefaceFollowText();
        }

        internal override TextBulletTypeface Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the bullet typeface.
        /// </summary>
        public override string ToString()
        {
            // Always written as an empty element because this option carries no attributes.
            return "<a:buFontTx />";
        }
    }
}
