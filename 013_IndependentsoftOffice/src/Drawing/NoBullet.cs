/*
 * Stands for the buNone text bullet, which has no state, so Clone makes a fresh instance and
 * ToString always returns the same self-closing element.
 */
namespace Independentsoft.Office.Drawing
{
    public class NoBullet : TextBullet
    {
        public NoBullet()
        {

        }

        public NoBullet Clone()
        {
            return new NoBullet();
        }

        internal override TextBullet GetTextBulletClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<a:buNone/>";
        }

    }
}
