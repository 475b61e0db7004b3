using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Specifies to visually transition each slide from the current slide to the next by simulating a camera iris opening or closing.
    /// </summary>
	public class CircleSlideTransition : Transition
	{
        /// <summary>
        /// Initializes a new instance of the CircleSlideTransition class.
        /// </summary>
        public CircleSlideTransition()
        {
        }

		internal CircleSlideTransition(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

        /// <summary>
        /// No attributes are kept, so parsing only advances to the p:circle end tag or self-closing
        /// tag. &amp;&amp; binds tighter than ||.
        /// </summary>
        private void ParseElement(InternalXmlReader reader)
        {
            string startElement = "circle";

            while (reader.XmlReader.LocalName != startElement || reader.XmlReader.NamespaceURI != Namespace.P || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement == false)
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
		/// Creates a new copy.
		/// </summary>
		/// <returns>Copy of current object</returns>
		public CircleSlideTransition Clone()
		{
			// There is no state to copy, so a fresh instance is already an equal copy.
			return new CircleSlideTransition();
		}

		internal override Transition CloneTransition()
		{					
			return Clone();
		}

        /// <summary>
        /// Converts the value of this object to its equivalent string representation.
        /// </summary>
        /// <returns>String that represents current object</returns>
        public override string ToString()
		{
			// The output is fixed because the type holds no state.
			return "<p:circle/>";
		}		
	}
}
