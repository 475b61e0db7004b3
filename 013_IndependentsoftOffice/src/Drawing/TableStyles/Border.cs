/*
 * Shared base for border sides, holding an outline and a line reference that subclasses fill while
 * parsing.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
	public abstract class Border 
	{
		internal Outline outline;
		internal LineReference lineReference;

		public Outline Outline
		{
			get { return outline; }
			set { outline = value; }
		}

		public LineReference LineReference
		{
			get { return lineReference; }
			set { lineReference = value; }
		}
	}
}
