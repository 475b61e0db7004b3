/*
 * Abstract base holding four edge offsets for relative rectangle types. Each offset starts at
 * int.MinValue, meaning unset, and every subclass must implement CloneRelativeRectangle to return
 * its own copy.
 */
namespace Independentsoft.Office.Drawing
{
    public abstract class RelativeRectangle
    {
        public int BottomOffset
        {
            get { return bottomOffset; }
            set { bottomOffset = value; }
        }

        public int LeftOffset
        {
            get { return leftOffset; }
            set { leftOffset = value; }
        }

        public int RightOffset
        {
            get { return rightOffset; }
            set { rightOffset = value; }
        }

        public int TopOffset
        {
            get { return topOffset; }
            set { topOffset = value; }
        }

        private int bottomOffset = int.MinValue;
        private int leftOffset = int.MinValue;
        private int rightOffset = int.MinValue;
        private int topOffset = int.MinValue;

        protected RelativeRectangle()
        {

        }

        /// <summary>
        /// Lets code that holds only the base type copy a concrete subclass instance.
        /// </summary>
        internal abstract RelativeRectangle CloneRelativeRectangle();
    }
}
