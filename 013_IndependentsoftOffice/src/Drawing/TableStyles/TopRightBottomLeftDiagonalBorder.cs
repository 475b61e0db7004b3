/*
 * Holds a second diagonal table-style border element with the same structure as its counterpart:
 * an optional outline and line reference kept in the inherited nat and nau fields. It parses,
 * clones and writes them the same way, differing only in its element name and output fragments.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
    public class TopRightBottomLeftDiagonalBorder : Border
    {
        public TopRightBottomLeftDiagonalBorder()
        {
        }

        internal TopRightBottomLeftDiagonalBorder(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            string elementName = jv.vtr(12735);

            // Outline and line reference start elements fill nat and nau, with a repeat replacing
            // the earlier value. The loop stops on this element's end tag, or immediately on an
            // empty element, leaving both null.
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

        public TopRightBottomLeftDiagonalBorder Clone()
        {
            TopRightBottomLeftDiagonalBorder border = new TopRightBottomLeftDiagonalBorder();

            // Each non-null part is copied through its own Clone.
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
            string text = jv.vtr(189056);

            if (nat != null)
            {
                text += nat.ToString();
            }

            if (nau != null)
            {
                text += nau.ToString();
            }

            text += jv.vtr(189086);

            return text;
        }
    }
}
