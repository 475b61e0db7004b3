/*
 * Reads a text fill color list from diagram markup into a ColorList and writes it back out. The
 * internal constructor passes the shared PackagePart reader to Parse. Parse takes the hueDir and
 * meth attributes from the opening tag, then moves forward, collecting each recognized DrawingML
 * color child in document order until the list closes. Clone builds a separate list of cloned
 * colors. ToString emits a dgm:txFillClrLst element and leaves out the attributes that hold their
 * default values.
 */
using Independentsoft.Office.Drawing;
using System.Text;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// CT_TextFillColorList
    /// </summary>
    public class TextFillColorList : ColorList
    {
        /// <summary>
		/// Initializes an empty instance of the <see cref="TextFillColorList"/> class. 
		/// </summary>
        public TextFillColorList()
        {

        }

        /// <summary>
        /// The reader must already be on the list's start element, because Parse takes both the tag
        /// name and the attributes from the current node.
        /// </summary>
        internal TextFillColorList(PackagePart b)
        {
            Parse(b);
        }

        private void Parse(PackagePart b)
        {
            // The name comes from the current node instead of being fixed, so the loop stops at
            // whichever Dgm element it started on. ToString still always writes txFillClrLst.
            string tagName = b.xmlReader.LocalName;

            // Both attributes have to be read here, before any Read call moves the reader off the
            // start element and GetAttribute starts referring to another node.
            string hueDir = b.xmlReader.GetAttribute("hueDir");
            string methodString = b.xmlReader.GetAttribute("meth");

            // An absent or empty attribute is never passed to the enum lookup, so the field keeps
            // the value it already had.
            if (hueDir != null && hueDir.Length > 0)
            {
                hueDirection = Enums.GetHueDirectionEnum(hueDir);
            }

            if (methodString != null && methodString.Length > 0)
            {
                colorApplicationMethod = Enums.GetColorApplicationMethod(methodString);
            }

            // Each pass tests the current node against six DrawingML color kinds in namespace A,
            // then steps forward one node. Text, whitespace and unknown elements match nothing and
            // are stepped over.
            while (!(b.xmlReader.LocalName == tagName && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (b.xmlReader.LocalName == "hslClr" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    // End tags of color elements have the same local name and namespace as their
                    // start tags, so this check keeps them from creating a second color.
                    if (b.xmlReader.IsStartElement())
                    {
                        HslColor c = new HslColor(b);
                        colors.Add(c);
                    }
                }
                else if (b.xmlReader.LocalName == "prstClr" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.xmlReader.IsStartElement())
                    {
                        PresetColor c = new PresetColor(b);
                        colors.Add(c);
                    }
                }
                else if (b.xmlReader.LocalName == "schemeClr" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.xmlReader.IsStartElement())
                    {
                        SchemeColor c = new SchemeColor(b);
                        colors.Add(c);
                    }
                }
                else if (b.xmlReader.LocalName == "scrgbClr" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.xmlReader.IsStartElement())
                    {
                        RgbColor c = new RgbColor(b);
                        colors.Add(c);
                    }
                }
                else if (b.xmlReader.LocalName == "srgbClr" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.xmlReader.IsStartElement())
                    {
                        // The srgbClr element maps to RgbHexColor and scrgbClr maps to RgbColor;
                        // ToString writes whatever each color object emits.
                        RgbHexColor c = new RgbHexColor(b);
                        colors.Add(c);
                    }
                }
                else if (b.xmlReader.LocalName == "sysClr" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.xmlReader.IsStartElement())
                    {
                        SystemColor c = new SystemColor(b);
                        colors.Add(c);
                    }
                }

                // This is checked again before Read so that, if the reader is already on the
                // list's closing tag at this point, the Read below does not step past it and run
                // on into the following markup.
                if (b.xmlReader.LocalName == tagName && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }

                // A self-closing list such as <dgm:txFillClrLst/> produces no EndElement node, so
                // without this break the loop would keep reading beyond the list.
                if (b.xmlReader.IsEmptyElement && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.LocalName == tagName)
                {
                    break;
                }

                b.xmlReader.Read();
            }
        }
        /// <summary>
        /// Deep copies all members of <see cref="TextFillColorList"/> to a new instance.
        /// </summary>
        public TextFillColorList Clone()
        {
            TextFillColorList list = new TextFillColorList();

            // The copies are added in the same order as the originals, so the cloned list
            // serializes its colors in the same sequence.
            foreach (ColorChoice color in colors)
            {
                list.colors.Add(color.Clone());
            }

            list.colorApplicationMethod = colorApplicationMethod;
            list.hueDirection = hueDirection;

            return list;
        }

        /// <summary>
        /// Returns a string that represents the current list.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            string attributes = "";

            // CounterClock and None act as defaults: those values are left out of the markup. For
            // example, hueDirection CounterClock with method None gives a bare
            // "<dgm:txFillClrLst>".
            if (hueDirection != HueDirection.CounterClock)
            {
                attributes = attributes + " hueDir=\"" + Enums.GetString(hueDirection) + "\"";

            }

            if (colorApplicationMethod != ColorApplicationMethod.None)
            {
                attributes = attributes + " meth=\"" + Enums.GetString(colorApplicationMethod) + "\"";
            }

            // Each attribute string built above starts with a space, so it attaches directly to
            // the tag name. With both attributes set, the tag reads <dgm:txFillClrLst hueDir="..."
            // meth="...">.
            xml = "<dgm:txFillClrLst" + attributes + ">";

            // Colors are written in list order, which for a parsed list is document order. An
            // empty list gives an opening tag followed at once by the closing tag.
            for (int i = 0; i < colors.Count; i++)
            {
                xml += colors[i].ToString();
            }

            xml += "</dgm:txFillClrLst>";

            return xml;
        }
    }
}
