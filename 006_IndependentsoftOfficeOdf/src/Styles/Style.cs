using Independentsoft.Office.Odf.Enums;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// An abstract base class for All styles.
    /// </summary>
    public abstract class Style
    {
        /// <summary>
        /// These fields are internal so that derived classes' Clone methods can copy them directly
        /// without going through the properties.
        /// </summary>
        internal string name;
        internal string displayName;

        /// <summary>
        /// Gets or sets the internal name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return displayName;
            }

            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// This lets code copy a style through the base type. SectionStyle answers it with its own
        /// typed Clone.
        /// </summary>
        internal abstract Style CloneStyle();

        /// <summary>
        /// Initializes a new instance of the Style class.
        /// </summary>
        protected Style()
        {
        }
    }
}
