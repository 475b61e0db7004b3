/*
 * Represents buNone, a bullet setting with no data. Clone returns a new instance, and ToString
 * always yields <a:buNone/>.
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

        internal override TextBullet CloneTextBullet()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<a:buNone/>";
        }
	}
}
