namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the bounds of a source rectangle.
	/// </summary>
	public abstract class RelativeRectangle
	{
		
		
		/// <summary>
		/// int.MinValue marks an edge as unset, kept apart from any ordinary offset, including
		/// negative ones.
		/// </summary>
		private int bottomOffset = int.MinValue;
		/// <summary>
		/// Specifies the offset to the lower boundary edge of the source rectangle.
		/// </summary>
		public int BottomOffset
		{
			get { return bottomOffset; }
			set { bottomOffset = value; }
		}

		
		
		private int leftOffset = int.MinValue;
		/// <summary>
		/// Specifies the offset to the left boundary edge of the source rectangle.
		/// </summary>
		public int LeftOffset
		{
			get { return leftOffset; }
			set { leftOffset = value; }
		}

		
		
		private int rightOffset = int.MinValue;
		/// <summary>
		/// Specifies the offset to the right boundary edge of the source rectangle.
		/// </summary>
		public int RightOffset
		{
			get { return rightOffset; }
			set { rightOffset = value; }
		}

		
		
		private int topOffset = int.MinValue;
		/// <summary>
		/// Specifies the offset to the upper boundary edge of the source rectangle.
		/// </summary>
		public int TopOffset
		{
			get { return topOffset; }
			set { topOffset = value; }
		}

		/// <summary>
		/// Each derived type supplies its own copy, because this base type cannot be created
		/// directly.
		/// </summary>
		internal abstract RelativeRectangle Clone();
	}
}
