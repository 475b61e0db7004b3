/*
 * Models the DrawingML gamma color transform, which holds no data: copying yields a fresh instance
 * and ToString writes a self-closing gamma element.
 */
namespace Independentsoft.Office.Drawing
{
    public class Gamma : ColorTransform
    {
        public Gamma()
        {
        }


        public Gamma Clone()
        {
            return new Gamma();
        }

        internal override ColorTransform MakeCopy()
        {
            return Clone();
        }

        public override string ToString()
        {
            return "<gamma />";
        }
    }
}
