#pragma warning disable 1591


namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents inverse color.
	/// </summary>
	public class Inverse : ColorTransform
	{
		/// <summary>
		/// Initializes Inverse class.
		/// </summary>
		public Inverse()
		{
		}

		/// <summary>
		/// Creates a copy of this Inverse object.
		/// </summary>
		/// <returns>A copy of this Inverse object.</returns>
		public Inverse Clone()
		{
			// Has no state, so a fresh instance is a full copy.
			return new Inverse();
		}

		internal override ColorTransform ModelClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns the representation of this object in a string format.
		/// </summary>
		/// <returns>The representation of this object in a string format.</returns>
		public override string ToString()
		{
			// Always written without attributes, since the class carries no values.
			return "<a:inv/>";
		}
	}
}
