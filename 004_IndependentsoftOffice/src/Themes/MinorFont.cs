/*
 * Mirrors MajorFont for the a:minorFont element. It holds one latin, East Asian and complex script
 * font each, a list of supplemental fonts, and an optional extension list. Parse dispatches each
 * child by local name to its Drawing font type. ToString emits the parts in a fixed order, and
 * Clone copies each present part through its own Clone. The supplemental list is created once and
 * has no setter, so it is never null.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class MinorFont
    {
        private ComplexScriptFont complexScriptFont;
        private EastAsianFont eastAsianFont;

        private LatinFont latinFont;
        private ExtensionList extensionList;
        /// <summary>
        /// Callers change the supplemental fonts only by editing this list, since the property
        /// returns it and offers no setter.
        /// </summary>
        private IList<SupplementalFont> supplementalFonts = new List<SupplementalFont>();


        public MinorFont()
        {
        }

        /// <summary>
        /// The reader must be on the minorFont start element. An empty minorFont ends the loop on
        /// its first pass, with every single font left null.
        /// </summary>
        internal MinorFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "minorFont";

            while (true)
            {

                #region start elements

                // A second cs, ea or latin element replaces the first, while each font element
                // adds one entry. Two font children give two supplemental fonts, in document
                // order.
                if (reader.XmlReader.LocalName == "cs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    complexScriptFont = new ComplexScriptFont(reader);
                }
                else if (reader.XmlReader.LocalName == "ea" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    eastAsianFont = new EastAsianFont(reader);
                }
                else if (reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SupplementalFont supplementalFont = new SupplementalFont(reader);
                    supplementalFonts.Add(supplementalFont);
                }
                else if (reader.XmlReader.LocalName == "latin" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    latinFont = new LatinFont(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                #endregion

                // The loop ends only at the minorFont end tag, or at an empty minorFont element,
                // in the DrawingML main namespace.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Unmatched nodes, including whitespace, are passed over one at a time.
                reader.XmlReader.Read();
            }
        }

        public MinorFont Clone()
        {
            MinorFont clone = new MinorFont();

            if (complexScriptFont != null)
            {
                clone.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                clone.eastAsianFont = eastAsianFont.Clone();
            }

            // Supplemental fonts are cloned one by one into the clone's own list, so the two
            // objects' lists are independent.
            foreach (SupplementalFont font in supplementalFonts)
            {
                clone.supplementalFonts.Add(font.Clone());
            }

            if (latinFont != null)
            {
                clone.latinFont = latinFont.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {           
            string minorFont = "<a:minorFont>";

            // Fonts are written latin, ea, cs, then supplemental fonts in list order, then extLst,
            // regardless of the order parsed. With nothing set, the result is
            // <a:minorFont></a:minorFont>.
            if (latinFont != null)
            {
                minorFont = minorFont + latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                minorFont = minorFont + eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                minorFont = minorFont + complexScriptFont.ToString();
            }

            for (int i = 0; i < supplementalFonts.Count; i++)
            {
                minorFont += supplementalFonts[i].ToString();
            }
                        

            if (extensionList != null)
            {
                minorFont = minorFont + extensionList.ToXml("a:extLst");                  
            }

            minorFont = minorFont + "</a:minorFont>";

            return minorFont;
        }
        
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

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

        public IList<SupplementalFont> SupplementalFonts
        {
            get
            {
                return supplementalFonts;
            }
        }

        public LatinFont LatinFont
        {
            get
            {
                return latinFont;
            }
            set
            {
                latinFont = value;
            }
        }
    }
}
