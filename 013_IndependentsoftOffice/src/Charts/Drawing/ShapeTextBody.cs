/*
 * Holds a chart shape's text body: body properties, an optional list style and an ordered list of
 * paragraphs. The parsing half fills these parts, and ToString writes them out in that same order.
 * Clone makes a deep copy by cloning each part.
 */
using Independentsoft.Office.Charts.Drawing;
using Independentsoft.Office.Drawing;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts.Drawing
{
	public partial class ShapeTextBody
	{
		private TextListStyle listStyle;
		/// <summary>
		/// Starts non-null and has no setter, so Clone and ToString use it without a null check;
		/// listStyle, by contrast, may be null and is checked before use.
		/// </summary>
		private TextBodyProperties properties = new TextBodyProperties();
        private IList<TextParagraph> paragraphs = new List<TextParagraph>();

        public ShapeTextBody()
        {
        }

        internal ShapeTextBody( XmlTextReaderEx reader )
        {
            Parse( reader );
        }

        public ShapeTextBody Clone()
        {
            ShapeTextBody clone = new ShapeTextBody();

            clone.properties = properties.Clone();

            foreach (TextParagraph paragraph in paragraphs)
            {
                clone.paragraphs.Add(paragraph.Clone());
            }

            if( listStyle != null )
            {
                clone.listStyle = listStyle.Clone();
            }

            return clone;
        }

		public override string ToString()
		{
			string str = "";

			str += properties.ToString();

			if( listStyle != null )
			{
				str += listStyle.ToString();
			}

			for( int i = 0; i < paragraphs.Count; i++ )
			{
				str += paragraphs[i].ToString();
			}

			str += "";

			return str;
		}

		public TextBodyProperties TextBodyProperties
		{
			get
			{
				return properties;
			}
		}

		public TextListStyle TextListStyle
		{
			get
			{
				return listStyle;
			}
			set
			{
				listStyle = value;
			}
		}

        /// <summary>
        /// Returns the live list rather than a copy, so callers add or remove paragraphs through
        /// it.
        /// </summary>
        public IList<TextParagraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }
    }
}
