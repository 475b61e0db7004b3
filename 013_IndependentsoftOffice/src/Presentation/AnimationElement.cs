using Independentsoft.Office;
namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// A marker object describing how the animation is produced. Specified in AnimationElement-derived objects.
	/// </summary>
	public abstract class AnimationElement
	{

        /// <summary>
        /// Lets a collection of elements be deep-copied without knowing each concrete type.
        /// </summary>
        internal abstract AnimationElement CloneAnimationElement();

        protected AnimationElement()
        {
            
        }
    }
}
