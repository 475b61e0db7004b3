/*
 * Abstract base for math arguments. It holds a list of math elements, control properties and an
 * argument size, exposes them through properties, and leaves copying to subclasses through
 * CloneMathArgument.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
    public abstract class MathArgument
    {
        /// <summary>
        /// Starts at int.MinValue, and the setter stores any int without checks.
        /// </summary>
        internal int argumentSize = int.MinValue;
        internal ControlProperties controlProperties = new ControlProperties();
        /// <summary>
        /// MathElements returns this list itself, so callers add or remove elements on it directly.
        /// </summary>
        internal IList<IMathElement> mathElements = new List<IMathElement>();

        protected MathArgument()
        {
        }

        public IList<IMathElement> MathElements
        {
            get { return mathElements; }
        }

        public int ArgumentSize
        {
            get { return argumentSize; }
            set { argumentSize = value; }
        }

        public ControlProperties ControlProperties
        {
            get { return controlProperties; }
        }

        internal abstract MathArgument CloneMathArgument();
    }
}
