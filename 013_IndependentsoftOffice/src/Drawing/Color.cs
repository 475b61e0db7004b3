namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the <c>Color</c>.
    /// </summary>
    public abstract class Color
    {
        /// <summary>
        /// Held by subclasses such as ChangeColorTo, which fill it during parsing and copy it when
        /// cloning.
        /// </summary>
        internal ColorChoice colorChoice;

        /// <summary>
        /// Specifies the color.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the color.
        /// </summary>
        protected Color()
        {
        }
    }
}
