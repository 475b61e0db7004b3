/*
 * Represents noFill, a fill with no state. Both clone paths return a new NoFill, and ToString
 * always yields <a:noFill/>.
 */
namespace Independentsoft.Office.Drawing
{
	public class NoFill : IFill
	{
		public NoFill()
        {
        }

        public NoFill Clone()
        {
            return new NoFill();
        }

        IFill IFill.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<a:noFill/>";
        }
	}
}
