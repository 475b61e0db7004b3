namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// The bullet takes the colour of its text. Holds no state, so a clone is always a fresh, equal
    /// instance, written as a:buClrTx.
    /// </summary>
    public class TextBulletColorFollowText : TextBulletColor
    {
        /// <summary>
        /// Initialize a new TextBulletColorFollowText class.
        /// </summary>
        public TextBulletColorFollowText()
        {
        }

        /// <summary>
        /// Clones this TextBulletColorFollowText object.
        /// </summary>
        /// <returns>A new TextBulletColorFollowText object.</returns>
        public TextBulletColorFollowText Clone()
        {
            return new TextBulletColorFollowText();
        }

        internal override TextBulletColor Copy()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<a:buClrTx/>";
        }
    }
}
