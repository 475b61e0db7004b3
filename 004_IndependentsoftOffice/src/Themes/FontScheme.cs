/*
 * Holds a theme font scheme, read from and written back as an a:fontScheme element: an optional
 * name, a major and a minor font set, and an extension list. The internal constructor walks the
 * XML reader through the element's children and hands each recognised child to its own type's
 * reader constructor. ToString rebuilds the markup by string concatenation in a fixed order. Clone
 * copies the name and calls Clone on each child that is present, rather than sharing the child
 * references.
 */
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class FontScheme
    {
        private MajorFont majorFont;
        private MinorFont minorFont;
        private string name;
        private Drawing.ExtensionList extensionList;


        public FontScheme()
        {
        }

        /// <summary>
        /// Expects the reader to be on the fontScheme start element, because Parse reads the name
        /// attribute from the current node before it moves.
        /// </summary>
        internal FontScheme(InternalXmlReader reader)
        {
            Parse(reader);
        }


        private void Parse(InternalXmlReader reader)
        {            
            // The loop stops only on this local name in the DrawingML main namespace, either at
            // its end tag or when the element itself is empty. For example, <a:fontScheme
            // name="x"/> breaks on the first pass without reading further.
            string endElement = "fontScheme";

            // GetAttribute returns null when the attribute is absent, and a null name makes
            // ToString leave the attribute out.
            name = reader.XmlReader.GetAttribute("name");

            while (true)
            {
                #region start elements

                // Each child constructor is handed the shared reader, and this loop resumes from
                // wherever that constructor leaves it. A repeated child element replaces the
                // earlier object instead of adding to it.
                if (reader.XmlReader.LocalName == "majorFont" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    majorFont = new MajorFont(reader);
                }
                else if (reader.XmlReader.LocalName == "minorFont" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    minorFont = new MinorFont(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Drawing.ExtensionList(reader);
                }
                
                #endregion
                
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Nodes that match none of the tests are stepped over one at a time.
                reader.XmlReader.Read();
            }          

        }
        public FontScheme Clone()
        {
            FontScheme clone = new FontScheme();

            if (majorFont != null)
            {
                clone.majorFont = majorFont.Clone();
            }

            if (minorFont != null)
            {
                clone.minorFont = minorFont.Clone();
            }
            
            clone.name = name;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }
            
            return clone;
        }

        public override string ToString()
        {            
            string xml = "";

            // The name is escaped before it goes inside the quoted attribute. A null name leaves
            // the start tag as a bare <a:fontScheme>.
            if (name != null)
            {
                xml = xml + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }


            // Children are appended in a fixed order (major, then minor, then extLst), whatever
            // order they were read in. Missing children are skipped, so a default instance yields
            // <a:fontScheme></a:fontScheme>.
            string fontScheme = "<a:fontScheme" + xml + ">";

            if (majorFont != null)
            {
                fontScheme = fontScheme + majorFont.ToString();
            }

            if (minorFont != null)
            {
                fontScheme = fontScheme + minorFont.ToString();
            }

            if (extensionList != null)
            {
                fontScheme = fontScheme + extensionList.ToXml("a:extLst");
            }

            fontScheme = fontScheme + "</a:fontScheme>";

            return fontScheme;
        }
        
        public Drawing.ExtensionList ExtensionList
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

        public MajorFont MajorFont
        {
            get
            {
                return majorFont;
            }
            set
            {
                majorFont = value;
            }
        }

        public MinorFont MinorFont
        {
            get
            {
                return minorFont;
            }
            set
            {
                minorFont = value;
            }
        }
        
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
	}
}
