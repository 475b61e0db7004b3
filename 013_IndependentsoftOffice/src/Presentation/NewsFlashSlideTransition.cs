
namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This animation consists of two slides that move from left to right, or right to left, about a point in the center of the slide.
	/// </summary>
	public class NewsFlashSlideTransition : Transition
	{
		
		/// <summary>
		/// Initializes a new instance of the NewsFlashSlideTransition class.
		/// </summary>
		public NewsFlashSlideTransition()
		{
			
		}

		public NewsFlashSlideTransition Clone()
		{
			// The transition carries no settings, so a new instance is a full copy.
            return new NewsFlashSlideTransition();
		}
		internal override Transition CloneTransition()
		{
			return Clone();
		}        

        public override string ToString()
		{	 	   
            // Always the same empty element, because this type has no attributes to write.
            return "<p:newsflash />";
		}                             
	}
}
