/*
 * Holds a theme's default line settings: text body properties, an optional text list style, shape
 * properties and an optional shape style. The internal constructor fills these fields by walking
 * an XmlReaderManager up to the closing tag of its own element. It hands each recognised child
 * element to that child type's reader constructor. Clone makes a deep copy, and ToString writes
 * the parts between an opening and a closing string from StringTable.
 */
using Independentsoft.Office.Drawing;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	/// <summary>  Specifies default properties to be applied in lines.  </summary>
	public class LineDefault
	{
		/// <summary>
		/// This is created up front and only ever replaced by a newly parsed instance, and it has
		/// no setter. Clone and ToString therefore read it without a null check.
		/// </summary>
		TextBodyProperties textBodyProperties = new Drawing.TextBodyProperties();
		/// <summary>
		/// Stays null unless the parsed input holds this child or a caller sets it. When null, it
		/// is left out of Clone and ToString.
		/// </summary>
		TextListStyle textListStyle;
		ShapeProperties shapeProperties = new Drawing.ShapeProperties();
		ShapeStyle style;

		/// <summary>
		/// Initializes a new instance of the LineDefault class.
		/// </summary>
		public LineDefault()
		{
		}

		/// <summary>
		/// Expects the reader on this element's start tag. If the element is empty, the end test
		/// passes on the first pass and the reader stays on it. Otherwise the reader stops on the
		/// matching end tag, and the caller's own loop continues from there.
		/// </summary>
		internal LineDefault(XmlReaderManager reader)
		{
                string name = StringTable.Get(141574);
                while (true)
                {
                    // Children are matched by local name and namespace in any order. A repeated
                    // child overwrites the one read before it.
                    if (reader.Reader.LocalName == StringTable.Get(113105) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        textBodyProperties = new TextBodyProperties(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(113066) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        textListStyle = new TextListStyle(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(106930) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        shapeProperties = new ShapeProperties(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(17316) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        style = new ShapeStyle(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(84042) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        // Skips this child's whole subtree without keeping any of it.
                        reader.Reader.ReadInnerXml();
                    }

                    if (reader.Reader.LocalName == name && reader.Reader.NamespaceURI == StringTable.Get(83999) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.Reader.Read();
                }
        }

        public LineDefault Clone()
        {
            LineDefault copy = new LineDefault();

            copy.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                copy.textListStyle = textListStyle.Clone();
            }

            copy.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                copy.style = style.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(StringTable.Get(141592));

            string shapePropertiesXml = shapeProperties.ToString();

            // When the shape properties produce empty output, a fixed string from the table is
            // written in their place instead of the empty text.
            if (ShapeProperties.IsEmpty(shapePropertiesXml))
            {
                builder.Append(StringTable.Get(141590));
            }
            else
            {
                builder.Append(shapePropertiesXml);
            }

            // Text body properties are always written, because the field is never null.
            builder.Append(textBodyProperties.ToString());

            if (textListStyle != null)
            {
                builder.Append(textListStyle.ToString());
            }

            if (style != null)
            {
                builder.Append(style.ToString());
            }

            builder.Append(StringTable.Get(141036));

            return builder.ToString();
        }

        /// <summary>
        /// Gets text body properties.
        /// </summary>
        public TextBodyProperties TextBodyProperties
        {
            // There is no setter, so callers change the text body properties by editing the
            // returned object in place.
            get
            {
                return textBodyProperties;
            }
        }

		/// <summary>
		/// Gets or sets text list style.
		/// </summary>
		public TextListStyle TextListStyle
		{
			get
			{
				return textListStyle;
			}
			set
			{
				textListStyle = value;
			}
		}

		/// <summary>
		/// Gets shape properties.
		/// </summary>
		public ShapeProperties ShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}

		/// <summary>
		/// Gets or sets shape style.
		/// </summary>
		public ShapeStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}
    }
}
