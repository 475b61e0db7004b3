/*
 * Holds a theme font collection read from an a:majorFont element. It has single latin, East Asian
 * and complex script fonts, any number of supplemental font entries, and an optional extension
 * list. Parse dispatches each child by local name to the matching Drawing font type. ToString
 * writes the fonts back in a fixed order, and Clone copies each part through its own Clone. The
 * supplemental list is created with the object and only ever added to, so it may be empty but is
 * never null.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class MajorFont
    {
        private ComplexScriptFont complexScriptFont;
        private EastAsianFont eastAsianFont;

        private LatinFont latinFont;
        private ExtensionList extensionList;
        /// <summary>
        /// Exposed without a setter, so callers add or remove supplemental fonts by editing this
        /// list directly.
        /// </summary>
        private IList<SupplementalFont> supplementalFonts = new List<SupplementalFont>();


        public MajorFont()
        {
        }

        /// <summary>
        /// Expects the reader on the majorFont start element. An empty element ends parsing at
        /// once, leaving every single font null and the list empty.
        /// </summary>
        internal MajorFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "majorFont";

            while (true)
            {

                #region start elements

                // cs, ea and latin each hold one font, so a repeated element overwrites the
                // earlier one. Every font element is appended instead: three font children give a
                // SupplementalFonts count of 3, in document order.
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

                // Only the majorFont end tag, or an empty majorFont element in the DrawingML main
                // namespace, ends the loop.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Anything not matched above, such as whitespace, is stepped over one node at a
                // time.
                reader.XmlReader.Read();
            }
        }

        public MajorFont Clone()
        {
            MajorFont clone = new MajorFont();

            if (complexScriptFont != null)
            {
                clone.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                clone.eastAsianFont = eastAsianFont.Clone();
            }

            // Each supplemental font is cloned into the clone's own list, so adding or removing
            // fonts on one object leaves the other unchanged.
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
            string majorFont = "<a:majorFont>";

            // Output order is latin, ea, cs, the supplemental fonts, then extLst, independent of
            // the order read. Absent single fonts are skipped, so a default instance writes
            // <a:majorFont></a:majorFont>.
            if (latinFont != null)
            {
                majorFont = majorFont + latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                majorFont = majorFont + eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                majorFont = majorFont + complexScriptFont.ToString();
            }

            // Supplemental fonts are written in list order, so the parsed order of the font
            // elements is kept.
            for (int i = 0; i < supplementalFonts.Count; i++)
            {
                majorFont += supplementalFonts[i].ToString();
            }
                        

            if (extensionList != null)
            {
                majorFont = majorFont + extensionList.ToXml("a:extLst");                  
            }

            majorFont = majorFont + "</a:majorFont>";

            return majorFont;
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
