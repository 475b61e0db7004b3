namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents a two-dimensional point
	/// </summary>
	public abstract class Point2D
	{
		/// <summary>
		/// X and Y hold Unit values, so the unit of measure travels with each coordinate.
		/// </summary>
		private Unit x;
		private Unit y;

        /// <summary>
        /// Gets or sets the X coordinate
        /// </summary>
		public Unit X
		{
			get{return x;}
			set{x=value;}
		}

        /// <summary>
        /// Gets or sets the Y coordinate
        /// </summary>
        public Unit Y
		{
			get{return y;}
			set{y=value;}
		}

        /// <summary>
        /// Each concrete point type supplies its own copy.
        /// </summary>
        internal abstract Point2D Clone();
	}
}
