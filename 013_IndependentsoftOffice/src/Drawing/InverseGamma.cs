#pragma warning disable 1591


namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents inverse gamma color.
	/// </summary>
	public class InverseGamma : ColorTransform
	{
		/// <summary>
		/// Initializes InverseGamma class.
		/// </summary>
		public InverseGamma()
		{
		}

		/// <summary>
		/// Creates a copy of this InverseGamma object.
		/// </summary>
		/// <returns>A copy of this InverseGamma object.</returns>
		public InverseGamma Clone()
		{
			// Has no state, so a fresh instance is a full copy.
			return new InverseGamma();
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
			// Always the same empty element, since the class has nothing to write.
			return "<a:invGamma/>";
		}
	}
}
