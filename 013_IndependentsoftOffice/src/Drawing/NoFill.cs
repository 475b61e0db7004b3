/*
 * A stateless IFill that writes a self-closing a:noFill element; the explicit IFill.Clone returns
 * a new instance through the typed Clone.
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
