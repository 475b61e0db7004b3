using System.Collections.Generic;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Common base for the fill, line, effect and text color lists. The fields are internal so
    /// derived types can fill them while parsing and cloning.
    /// </summary>
    public abstract class ColorList
    {
        internal IList<ColorChoice> colorChoices = new List<ColorChoice>();
        /// <summary>
        /// None marks the value as unset.
        /// </summary>
        internal HueDirection hueDirection = HueDirection.None;
        /// <summary>
        /// None marks the value as unset.
        /// </summary>
        internal ColorApplicationMethod method = ColorApplicationMethod.None;

        protected ColorList()
        { 
        }

        /// <summary>
        /// Gets a list of color choices to be used in a colorization rule.
        /// </summary>
        public IList<ColorChoice> ColorChoices
        {
            get
            {
                return colorChoices;
            }
        }

        /// <summary>
        /// Gets or sets the direction around the color wheel a color hue is moved when “gradient” and “cycling” color application methods are used.
        /// </summary>
        public HueDirection HueDirection
        {
            get
            {
                return hueDirection;
            }
            set
            {
                hueDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the method whereby a color (or colors) is applied to a diagram data model shape.
        /// </summary>
        public ColorApplicationMethod Method
        {
            get
            {
                return method;
            }
            set
            {
                method = value;
            }
        }
    }
}
