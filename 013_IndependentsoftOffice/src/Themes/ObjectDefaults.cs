/*
 * Groups a theme's default line, shape and text settings, each of them optional. The internal
 * constructor reads from this element's start tag to its end tag and delegates each recognised
 * child to LineDefault, ShapeDefault or TextDefault. ToString writes whichever parts are set, in
 * shape, line, text order, between an opening and a closing string from StringTable. Clone
 * deep-copies only the parts that are not null.
 */
using Independentsoft.Office.Drawing;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	/// <summary>  Specifies default line, shape and text properties of a theme.  </summary>
	public class ObjectDefaults
	{
		LineDefault lineDefault;
		ShapeDefault shapeDefault;
		TextDefault textDefault;

		/// <summary>
		/// Initializes a new instance of the ObjectDefaults class.
		/// </summary>
		public ObjectDefaults()
		{
		}

		/// <summary>
		/// A self-closing element ends the loop at once and leaves all three parts null. Otherwise
		/// the reader ends on this element's end tag.
		/// </summary>
		internal ObjectDefaults(XmlReaderManager reader)
		{
                string name = StringTable.Get(140990);
                while (true)
                {
                    // This key is the same one LineDefault's own parser uses as its closing name.
                    // The child reader therefore starts and stops on the same element name.
                    if (reader.Reader.LocalName == StringTable.Get(141574) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        lineDefault = new LineDefault(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(140943) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        shapeDefault = new ShapeDefault(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(140929) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        // A repeated child replaces the one read before it.
                        textDefault = new TextDefault(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(84042) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        // An element with this name is skipped as a whole and not stored.
                        reader.Reader.ReadInnerXml();
                    }

                    if (reader.Reader.LocalName == name && reader.Reader.NamespaceURI == StringTable.Get(83999) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.Reader.Read();
                }
        }

        /// <summary>
        /// Returns a copy of the ObjectDefaults class.
        /// </summary>
        public ObjectDefaults Clone()
        {
            ObjectDefaults copy = new ObjectDefaults();

            if (lineDefault != null)
            {
                // Each part is copied through its own Clone, so the copy shares no child objects
                // with this instance.
                copy.lineDefault = lineDefault.Clone();
            }

            if (shapeDefault != null)
            {
                copy.shapeDefault = shapeDefault.Clone();
            }

            if (textDefault != null)
            {
                copy.textDefault = textDefault.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(StringTable.Get(140955));

            // The shape default is written before the line default, even though parsing accepts
            // the children in any order.
            if (shapeDefault != null)
            {
                builder.Append(shapeDefault.ToString());
            }

            if (lineDefault != null)
            {
                builder.Append(lineDefault.ToString());
            }

            if (textDefault != null)
            {
                builder.Append(textDefault.ToString());
            }

            builder.Append(StringTable.Get(140904));

            return builder.ToString();
        }

        /// <summary>
        /// Gets or sets default line style.
        /// </summary>
        public LineDefault LineDefault
		{
			get
			{
				return lineDefault;
			}
			// Setting null removes the line default from the output of both Clone and ToString.
			set
			{
				lineDefault = value;
			}
		}

		/// <summary>
		/// Gets or sets default shape style.
		/// </summary>
		public ShapeDefault ShapeDefault
		{
			get
			{
				return shapeDefault;
			}
			set
			{
				shapeDefault = value;
			}
		}

		/// <summary>
		/// Gets or sets default text style.
		/// </summary>
		public TextDefault TextDefault
		{
			get
			{
				return textDefault;
			}
			set
			{
				textDefault = value;
			}
		}
    }
}
