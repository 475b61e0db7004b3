/*
 * Holds one table-style border element as an optional outline and an optional line reference, kept
 * in the inherited nat and nau fields. The reader constructor fills them from child elements,
 * Clone copies each non-null one, and ToString writes them outline first inside fixed opening and
 * closing fragments.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
    public class TopLeftBottomRightDiagonalBorder : Border
    {
        public TopLeftBottomRightDiagonalBorder()
        {
        }

        internal TopLeftBottomRightDiagonalBorder(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            string elementName = jv.vtr(12718);

            // Matching start elements produce an Outline or a LineReference, and a repeated child
            // replaces the earlier value. The loop stops at this element's end tag, or on the
            // first pass if the element is empty, leaving both fields null.
            while (true)
            {
                if (reader.wat.IsStartElement() && reader.wat.LocalName == jv.vtr(112687) && reader.wat.NamespaceURI == jv.vtr(83999))
                {
                    nat = new Outline(reader);
                }
                else if (reader.wat.IsStartElement() && reader.wat.LocalName == jv.vtr(113136) && reader.wat.NamespaceURI == jv.vtr(83999))
                {
                    nau = new LineReference(reader);
                }

                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(83999) && (reader.wat.NodeType == System.Xml.XmlNodeType.EndElement || reader.wat.IsEmptyElement))
                {
                    break;
                }

                reader.wat.Read();
            }
        }

        /// <summary>
        /// A null part stays null in the copy; a set part is copied through its own Clone.
        /// </summary>
        public TopLeftBottomRightDiagonalBorder Clone()
        {
            TopLeftBottomRightDiagonalBorder border = new TopLeftBottomRightDiagonalBorder();

            if (nat != null)
            {
                border.nat = nat.Clone();
            }

            if (nau != null)
            {
                border.nau = nau.Clone();
            }

            return border;
        }

        public override string ToString()
        {
            string text = jv.vtr(189117);

            if (nat != null)
            {
                text += nat.ToString();
            }

            if (nau != null)
            {
                text += nau.ToString();
            }

            text += jv.vtr(189067);

            return text;
        }
    }
}
