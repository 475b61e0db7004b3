using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Specifies to visually transition each slide from the view of the current slide to that of the next in a rippling, blind effect.
    /// </summary>
	public class CheckerSlideTransition : Transition
	{
		/// <summary>
		/// None means no dir was read or set, and ToString then leaves the dir attribute out
		/// entirely.
		/// </summary>
		private Direction direction= Direction.None;

        /// <summary>
        /// Initializes a new instance of the CheckerSlideTransition class.
        /// </summary>
        public CheckerSlideTransition()
        {
        }

		internal CheckerSlideTransition(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InternalXmlReader reader)
		{
			string startElement="checker";

            // Attributes are read first, while the reader still sits on the start tag. Once the
            // loop below moves on, GetAttribute would answer for a different node.
            string directionAttribute = reader.XmlReader.GetAttribute("dir");

            // A missing or empty dir keeps Direction.None instead of passing an empty string to
            // the converter.
            if (directionAttribute != null && directionAttribute.Length > 0)
            {
                direction = Independentsoft.Office.EnumConverter.ParseDirection(directionAttribute);
            }

            // && binds tighter than ||, so this runs until the reader is on p:checker as an end
            // tag or a self-closing tag. Any child nodes are skipped unread.
            while (reader.XmlReader.LocalName != startElement || reader.XmlReader.NamespaceURI != Namespace.P || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement == false)
			{
                reader.XmlReader.Read();
            }
		}		
		
		/// <summary>
		/// Creates a new copy.
		/// </summary>
		/// <returns>Copy of current object</returns>
		public CheckerSlideTransition Clone()
		{
			CheckerSlideTransition copy=new CheckerSlideTransition();
			copy.direction=direction;			

			return copy;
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
			string directionText="";

            if (direction != Direction.None)
            {
                directionText = directionText + " dir=\"" + Independentsoft.Office.EnumConverter.FormatDirection(direction) + "\"";
            }

            return "<p:checker" + directionText + "/>";
		}

		/// <summary>
        /// Gets or sets direction about how the transition effect is to occur.
        /// </summary>
        public Direction Direction
		{
			get { return direction;}
			set{direction=value;}
		}
	}
}
