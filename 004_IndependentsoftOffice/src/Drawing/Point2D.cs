/*
 * Abstract base for a two-dimensional point that holds X and Y as Unit values. Subclasses
 * implement ClonePoint2D so a point can be copied without knowing its concrete type.
 */
namespace Independentsoft.Office.Drawing
{
    public abstract class Point2D
    {
        private Unit x;
        private Unit y;

        #region Methods

        internal abstract Point2D ClonePoint2D();

        #endregion

        #region Properties

        public Unit X
        {
            get { return x; }
            set { x = value; }
        }

        public Unit Y
        {
            get { return y; }
            set { y = value; }
        }

        #endregion
    }
}
