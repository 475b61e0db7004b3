using System.IO;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a notes master.
    /// </summary>
    public class NotesMaster
    {
        /// <summary>
        /// Each part stays null until it is parsed or set, and ToString leaves out any null part.
        /// </summary>
        private ColorMap colorMap;
        private CommonSlideData commonSlideData;
        private HeaderFooter headerFooter;
        private NotesTextStyle textStyle;
        /// <summary>
        /// The theme is only held and cloned here. Neither Parse nor ToString of this class reads
        /// or writes it.
        /// </summary>
        private Themes.Theme theme;
        /// <summary>
        /// ToString replaces this collection, so its contents only reflect the most recent
        /// serialisation.
        /// </summary>
        internal Relationship Relationships = new Relationship();

        /// <summary>
        /// Creates a new NotesMaster.
        /// </summary>
		public NotesMaster()
        {
        }

        internal NotesMaster(byte[] content, Relationship relationships)
        {
            Parse(content, relationships);
        }

        /// <summary>
        /// Scans every node in the document. If an element appears more than once, the last
        /// occurrence wins. Unknown elements are stepped over.
        /// </summary>
        private void Parse(byte[] content, Relationship relationships)
        {
            MemoryStream stream = new MemoryStream(content);

            try
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationships);

                // A do-while is used so the node the reader is already on is checked before the
                // first Read.
                do
                {
                    if (reader.XmlReader.LocalName == "clrMap" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        colorMap = new ColorMap(reader);
                    }
                    else if (reader.XmlReader.LocalName == "cSld" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        commonSlideData = new CommonSlideData(reader);
                    }
                    else if (reader.XmlReader.LocalName == "hf" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        headerFooter = new HeaderFooter(reader);
                    }
                    else if (reader.XmlReader.LocalName == "notesStyle" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        textStyle = new NotesTextStyle(reader);
                    }
                } while (reader.XmlReader.Read());
            }
            finally
            {
                // The stream is disposed even when parsing throws.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a new NotesMaster that is a copy of the current instance.
        /// </summary>
        /// <returns>A new NotesMaster that is a copy of this instance.</returns>
        public NotesMaster Clone()
        {
            // Relationships are not copied. The copy starts with an empty collection that ToString
            // rebuilds.
            NotesMaster copy = new NotesMaster();
            
            if(colorMap != null)
            {
                copy.colorMap = colorMap.Clone();
            }

            if (commonSlideData != null)
            {
                copy.commonSlideData = commonSlideData.Clone();
            }

            if (headerFooter != null)
            {
                copy.headerFooter = headerFooter.Clone();
            }

            if (textStyle != null)
            {
                copy.textStyle = textStyle.Clone();
            }

            if (theme != null)
            {
                copy.theme = theme.Clone();
            }
          
            return copy;
        }

        /// <summary>
        /// Returns a string that represents the current NotesMaster.
        /// </summary>
        /// <returns>A string that represents the current NotesMaster.</returns>
		public override string ToString()
        {
            // The collection is reset on every call, so relationships from an earlier ToString do
            // not carry over.
            Relationships = new Relationship();
            
            // The a, r and p prefixes are declared on the root so every child's output can use
            // them without its own declarations.
            string xml = "<p:notesMaster xmlns:a=\"" + Namespace.Drawing + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:p=\"" + Namespace.P + "\">";    
            
            // Parts are written in a fixed order: cSld, clrMap, hf, then notesStyle. This order
            // does not depend on the order in which they were parsed.
            if(commonSlideData != null)
            {
                xml += commonSlideData.ToString();
            }

            if (colorMap != null)
            {
                xml += colorMap.ToString();
            }

            if (headerFooter != null)
            {
                xml += headerFooter.ToString();
            }

            if (textStyle != null)
            {
                xml += textStyle.ToString();
            }
           
            xml += "</p:notesMaster>";
            
            return xml;
        }

        //Public properties.

        /// <summary>
        /// Gets or sets a CommonSlideData that specifies the common slide elements across the document.
        /// </summary>
        public CommonSlideData CommonSlideData
        {
            get
            {
                return commonSlideData;
            }

            set
            {
                commonSlideData = value;
            }
        }

        /// <summary>
        /// Gets or sets a ColorMap that specifies a color scheme for the notes master.
        /// </summary>
        public ColorMap ColorMap
        {
            get
            {
                return colorMap;
            }

            set
            {
                colorMap = value;
            }
        }

        /// <summary>
        /// Gets or sets a HeaderFooter object that contains information about placeholders common to all notes pages.
        /// </summary>
        public HeaderFooter HeaderFooter
        {
            get
            {
                return headerFooter;
            }

            set
            {
                headerFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets a NotesTextStyle that specifies the overall notes page text styles for styles which are not found in the referencing notes page.
        /// </summary>
        public NotesTextStyle TextStyle
        {
            get
            {
                return textStyle;
            }

            set
            {
                textStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the Theme of the notes master.
        /// </summary>
        public Themes.Theme Theme
        {
            get
            {
                return theme;
            }

            set
            {
                theme = value;
            }
        }
    }
}
