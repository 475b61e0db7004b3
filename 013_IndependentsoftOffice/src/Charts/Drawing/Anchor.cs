/*
 * Abstract base for chart drawing anchors: it holds the anchored element and its start point, and
 * AbsoluteSizeAnchor fills and copies both.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    public abstract class Anchor
    {
        internal IAnchorElement element;
        internal StartAnchorPoint start;

        public IAnchorElement Element
        {
            get { return element; }
            set { element = value; }
        }

        public StartAnchorPoint Start
        {
            get { return start; }
            set { start = value; }
        }

        internal abstract Anchor CloneAnchor();
    }
}
