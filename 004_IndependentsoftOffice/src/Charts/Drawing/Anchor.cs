/*
 * Base for chart-drawing anchors: holds the one anchored object and its starting point, which
 * subclasses fill while parsing, write out, and copy through CloneAnchor.
 */
namespace Independentsoft.Office.Charts.Drawing
{
	public abstract class Anchor
	{
		internal IAnchorElement element;
		internal StartAnchorPoint start;

		public IAnchorElement Element 
		{
			get
			{ 
				return this.element;
			} 
			set
			{
				this.element = value;
			}
		}

		public StartAnchorPoint Start 
		{
			get
			{ 
				return this.start;
			} 
			set
			{
				this.start = value;
			}
		}

		internal abstract Anchor CloneAnchor();
	}//end of Anchor
}//end of namespace Independentsoft.Office.Charts.Drawing
