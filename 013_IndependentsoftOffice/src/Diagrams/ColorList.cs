/*
 * Abstract base for a list of color choices with a hue direction and a color application method,
 * both None by default. The fields are internal, so code elsewhere in the assembly can set them
 * directly. ColorChoices returns the live list.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    public abstract class ColorList
	{
		internal IList<ColorChoice> colorChoices = new List<ColorChoice>();
        internal HueDirection hueDirection = HueDirection.None;
        internal ColorApplicationMethod method = ColorApplicationMethod.None;

        public IList<ColorChoice> ColorChoices
		{
			get { return colorChoices; }
		}

		public HueDirection HueDirection
		{
			get { return hueDirection; }
            set { hueDirection = value; }
		}

		public ColorApplicationMethod Method
		{
			get { return method; }
            set { method = value; }
		}
	}
}
