/*
 * Holds the major fonts of a font scheme: optional complex script, East Asian and Latin fonts,
 * plus any number of supplemental fonts. The internal constructor walks an XmlReaderManager from
 * this element's start tag to its end tag and builds each recognised child through its own reader
 * constructor. Supplemental fonts are collected in document order, while each single font keeps
 * its last occurrence. Clone deep-copies every part that is set, and ToString writes the parts
 * between opening and closing StringTable strings, leaving out null fonts.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	/// <summary>  Specifies the major fonts of a font scheme.  </summary>
	public class MajorFont
	{
		ComplexScriptFont complexScriptFont;
		EastAsianFont eastAsianFont;
		/// <summary>
		/// Never null, because it is created with the object and only added to. An empty list
		/// simply contributes nothing to Clone and ToString.
		/// </summary>
		IList<SupplementalFont> supplementalFonts = new List<SupplementalFont>();
		LatinFont latinFont;		

		/// <summary>
		/// Initializes a new instance of the MajorFont class.
		/// </summary>
		public MajorFont()
		{
		}

		/// <summary>
		/// If the element is self-closing, the end test succeeds on the first pass. Otherwise the
		/// loop ends with the reader on the matching end tag, for the caller to step past.
		/// </summary>
		internal MajorFont(XmlReaderManager reader)
		{
                string name = StringTable.Get(141348);
                while (true)
                {
                    if (reader.Reader.LocalName == StringTable.Get(20661) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        complexScriptFont = new ComplexScriptFont(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(141049) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        eastAsianFont = new EastAsianFont(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(21352) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        SupplementalFont supplementalFont = new SupplementalFont(reader);
                        // Each occurrence is appended, so duplicates are all kept in input order.
                        supplementalFonts.Add(supplementalFont);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(141054) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        latinFont = new LatinFont(reader);
                    }
                    else if (reader.Reader.LocalName == StringTable.Get(84042) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                    {
                        // Reads past this child's subtree and discards it.
                        reader.Reader.ReadInnerXml();
                    }

                    if (reader.Reader.LocalName == name && reader.Reader.NamespaceURI == StringTable.Get(83999) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.Reader.Read();
                }
        }

        public MajorFont Clone()
        {
            MajorFont copy = new MajorFont();
            if (complexScriptFont != null)
            {
                copy.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                copy.eastAsianFont = eastAsianFont.Clone();
            }

            // The copy starts with its own empty list and receives a cloned font for each entry.
            // The two objects never share a list or its items.
            foreach (SupplementalFont item in supplementalFonts)
            {
                copy.supplementalFonts.Add(item.Clone());
            }

            if (latinFont != null)
            {
                copy.latinFont = latinFont.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(StringTable.Get(141040));

            // Output order is Latin, East Asian, complex script, then supplemental fonts, whatever
            // order the children were read in.
            if (latinFont != null)
            {
                builder.Append(latinFont.ToString());
            }

            if (eastAsianFont != null)
            {
                builder.Append(eastAsianFont.ToString());
            }

            if (complexScriptFont != null)
            {
                builder.Append(complexScriptFont.ToString());
            }


            for (int i = 0; i < supplementalFonts.Count; i++)
            {
                builder.Append(supplementalFonts[i].ToString());
            }

            builder.Append(StringTable.Get(140994));

            return builder.ToString();
        }

        /// <summary>
        /// Gets or sets complex script font.
        /// </summary>
        public ComplexScriptFont ComplexScriptFont
		{
			get
			{
				return complexScriptFont;
			}
			set
			{
				complexScriptFont = value;
			}
		}

		/// <summary>
		/// Gets or sets east asian font.
		/// </summary>
		public EastAsianFont EastAsianFont
		{
			get
			{
				return eastAsianFont;
			}
			set
			{
				eastAsianFont = value;
			}
		}

		/// <summary>
		/// Gets supplemental fonts.
		/// </summary>
		public IList<SupplementalFont> SupplementalFonts
		{
			// Returns the live list, so changes made through it show up in later Clone and
			// ToString calls.
			get
			{
				return supplementalFonts;
			}
		}

		/// <summary>
		/// Gets or sets latin font.
		/// </summary>
		public LatinFont LatinFont
		{
			get
			{
				return latinFont;
			}
			// Null is allowed here and makes ToString and Clone omit the Latin font.
			set
			{
				latinFont = value;
			}
		}
    }
}
