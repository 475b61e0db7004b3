namespace Independentsoft.Office.Presentation
{
/// <summary>
/// Plus-shaped transition. It carries no settings of its own, so it always writes the same element.
/// </summary>
public class PlusSlideTransition : Transition
{
	public PlusSlideTransition() : base()
	{
	}
    
    /// <summary>
    /// Creates a new PlusSlideTransition object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new PlusSlideTransition object that is a copy of this instance.</returns>
    public PlusSlideTransition Clone()
	{
		// There is no state, so a fresh instance is a full copy.
		return new PlusSlideTransition();
    }	
    
	/// <summary>
	/// Lets code that holds only a Transition copy it without knowing the concrete type.
	/// </summary>
	internal override Transition CloneTransition()
	{
		return Clone();
	}    
    
    /// <summary>
    /// Converts the value of the current PlusSlideTransition object to its string equivalent.
    /// </summary>
    /// <returns>The string representation of the value of this instance.</returns>
    public override string ToString()
	{
 		return "<p:plus/>";
    }     
}
}
