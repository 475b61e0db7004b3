namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This element specifies that the settings should be inherited from the parent shape (or theme) when rendered.
	/// </summary>
	public class GroupFill : IFill // CT_GroupFillProperties
	{
		/// <summary>
		/// Initializes a new instance of the GroupFill class.
		/// </summary>
        public GroupFill()
        {
        }

		/// <summary>
		/// Creates an exact copy of this GroupFill and all its properties.
		/// </summary>
		/// <returns>A GroupFill object that is a copy of this instance</returns>
		public GroupFill Clone()
		{
			// The class has no state, so a fresh instance is a complete copy.
			GroupFill groupFill = new GroupFill();
			
			return groupFill;
		}
		
		/// <summary>
		/// Explicit interface implementation, so callers holding an IFill get the typed copy.
		/// </summary>
		IFill IFill.Clone()
		{
			return Clone();
		}
		
		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString()
		{
			// The output is a fixed empty element. Its meaning comes from its presence alone.
			return "<a:grpFill/>";
		}
	}
}
