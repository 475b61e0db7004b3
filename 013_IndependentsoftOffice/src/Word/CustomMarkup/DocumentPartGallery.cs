using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Represents the gallery categories in which the building block is to be shown.
    /// </summary>
    public class DocumentPartGallery
    {
        private string               category;
        private string               gallery;
        /// <summary>
        /// Defaults to False, which ToString treats as "not present" and writes no child for it.
        /// </summary>
        private ExtendedBoolean      builtin = ExtendedBoolean.False;

        public DocumentPartGallery()
        {
        }

        internal DocumentPartGallery(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each iteration checks for a known child start tag and then checks for this element's
            // end, so the order of the children does not matter.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "category" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    category = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "gallery" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    gallery = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "builtin" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A builtin element without a val attribute counts as set.
                    string storedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (storedValue != null)
                    {
                        // A false val is stored as Off rather than False, so it survives a round
                        // trip and is written back as an explicit 0.
                        if (Util.ParseBoolean(storedValue))
                        {
                            builtin = ExtendedBoolean.True;
                        }
                        else
                        {
                            builtin = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        builtin = ExtendedBoolean.True;
                    }
                }

                // Stops on this element's end tag, or on the start tag when it is self-closing and
                // therefore has no children.
                if (reader.XmlReader.LocalName == "docPartGallery" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of DocumentPartGallery class that is the exact copy of the current object.
        /// </summary>
        /// <returns>A new DocumentPartGallery object that is the exact copy of the current object.</returns>
        public DocumentPartGallery Clone()
        {
            DocumentPartGallery documentPartGallery = new DocumentPartGallery();

            // ExtendedBoolean is copied by value, and the strings are references to immutable
            // values.
            documentPartGallery.builtin  = builtin;
            documentPartGallery.category = category;
            documentPartGallery.gallery  = gallery;
        
            return documentPartGallery;
        }

        /// <summary>
        /// Returns an XML fragment representing the current object.
        /// </summary>
        /// <returns>An XML fragment representing the current object.</returns>
        public override string ToString()
        {
            string xml = "<w:docPartGallery";

            if (category != null)
            {
                xml = xml + " w:val=\"" + Util.EncodeEscapeCharacters(category) + "\"";
            }

            if (gallery != null)
            {
                xml = xml + " w:gallery=\"" + Util.EncodeEscapeCharacters(gallery) + "\"";
            }

            // Both True and Off produce a child element with an explicit value; only False leaves
            // it out.
            if (builtin != ExtendedBoolean.False)
            {
                if (builtin == ExtendedBoolean.True)
                {
                    xml = xml + "><w:builtInXmlTag w:val=\"1\"/>";
                }
                else
                {
                    xml = xml + "><w:builtInXmlTag w:val=\"0\"/>";
                }
            }

            xml = xml + "</w:docPartGallery>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the category of gallerie builing blocks.
        /// </summary>
        public string Category
        {
            get{return category;}
            set{category=value;}
        }

        /// <summary>
        /// Gets or sets the gallery for a building block.
        /// </summary>
        public string Gallery
        {
            get{return gallery;}
            set{gallery=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the gallery category for building block is built into word.
        /// </summary>
        public ExtendedBoolean Builtin
        {
            get{return builtin;}
            set{builtin=value;}
        }
    }
}
