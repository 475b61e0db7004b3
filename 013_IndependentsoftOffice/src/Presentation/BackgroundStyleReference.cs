/*
 * Parse reads the index attribute and then steps the reader forward until the end or self-closing
 * tag of elementName in Namespace.P. Along the way it turns each recognised colour child into a
 * colour object. Clone and ToString carry the same two values back out, with -1 standing for "no
 * index" on both paths.
 */
#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// A background colour reference: a style matrix index plus at most one colour child held in
	/// the inherited colorChoice field.
	/// </summary>
	public class BackgroundStyleReference : Color
	{
        /// <summary>
        /// -1 means unset: ToString writes the index only when it is above -1, so 0 is written but
        /// the default is not.
        /// </summary>
        private long styleMatrixIndex = -1;

		public BackgroundStyleReference()
		{
		}

        internal BackgroundStyleReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String elementName = jv.vtr(101868);

            String value = reader.XmlReader.GetAttribute(jv.vtr(101862));

            if (value != null && value.Length > 0)
            {
                // int.Parse throws FormatException on non-numeric text and OverflowException
                // outside the int range, so indexes beyond int range cannot be read even though
                // the field is a long. Parsing "-1" stores -1, which ToString then omits.
                styleMatrixIndex = int.Parse(value);
            }

            // Only the last recognised colour child is kept, since each match overwrites colorChoice.
            while (true)
            {
                if (reader.XmlReader.LocalName == jv.vtr(101882) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == jv.vtr(101875) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == jv.vtr(101835) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == jv.vtr(101825) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == jv.vtr(101848) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == jv.vtr(101840) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // On a self-closing element this is true on the first pass, so no colour child is
                // read and colorChoice stays as it was.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The index is copied as a value; colorChoice is copied through CloneColorChoice when
        /// present and stays null otherwise.
        /// </summary>
        public BackgroundStyleReference Clone()
        {
			BackgroundStyleReference copy = new BackgroundStyleReference();

            copy.styleMatrixIndex = styleMatrixIndex;

            if (colorChoice != null)
            {
                copy.colorChoice = colorChoice.CloneColorChoice();
            }

			return copy;
		}

        /// <summary>
        /// For example, with index 3 the attribute text is built from the fixed prefix, the digits
        /// 3 and the fixed suffix; the colour child, if any, goes between the opening and closing
        /// text.
        /// </summary>
        public override string ToString()
        {
            String attributes = "";

            if (styleMatrixIndex > -1)
            {
                attributes = attributes + jv.vtr(101801) + styleMatrixIndex + jv.vtr(24950);
            }

		    String result = jv.vtr(101794) + attributes + jv.vtr(32431);

            if (colorChoice != null)
            {
                result = result + colorChoice.ToString();
            }

            result = result + jv.vtr(101817);

		    return result;
	    }

        public long StyleMatrixIndex
        {
            get
            {
                return styleMatrixIndex;
            }
            set
            {
                styleMatrixIndex = value;
            }
        }
	}
}
