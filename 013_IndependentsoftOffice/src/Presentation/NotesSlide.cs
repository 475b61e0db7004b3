using System.IO;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents the notes slides.
    /// </summary>
    public class NotesSlide
    {
        /// <summary>
        /// Null until parsed or set. ToString leaves out a null override or slide data.
        /// </summary>
        private ColorMappingOverride colorMappingOverride;
        private CommonSlideData commonSlideData;
        /// <summary>
        /// Both flags default to true and are written only when false, so an absent attribute and
        /// true round-trip identically.
        /// </summary>
        private bool showMasterPlaceholderAnimations = true;
        private bool showMasterShapes = true;
        /// <summary>
        /// Replaced on each ToString, so it only reflects the most recent serialisation.
        /// </summary>
        internal Relationship Relationships = new Relationship();

        /// <summary>
        /// Creates a new NotesSlide.
        /// </summary>
		public NotesSlide()
        {
        }

        internal NotesSlide(byte[] content, Relationship relationships)
        {
            Parse(content, relationships);
        }

        /// <summary>
        /// The attributes are read from the node the reader is on immediately after construction,
        /// before any Read. The flags are only picked up if that node carries them.
        /// </summary>
        private void Parse(byte[] content, Relationship relationships)
        {
            MemoryStream stream = new MemoryStream(content);

            try
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationships);

                // The order of this list does not matter. An attribute that is absent or empty
                // leaves its flag true.
                string[] attributes = new string[] { "showMasterPhAnim", "showMasterSp" };

                foreach (string attribute in attributes)
                {
                    string attributeValue = reader.XmlReader.GetAttribute(attribute);

                    switch (attribute)
                    {
                        case "showMasterPhAnim":
                        {
                            if (attributeValue != null && attributeValue.Length > 0)
                            {
                                showMasterPlaceholderAnimations = Independentsoft.Office.Util.ParseBoolean(attributeValue);
                            }
                            break;
                        }
                        case "showMasterSp":
                        {
                            if (attributeValue != null && attributeValue.Length > 0)
                            {
                                showMasterShapes = Independentsoft.Office.Util.ParseBoolean(attributeValue);
                            }
                            break;
                        }
                    }
                }

                // Checks the current node first, then advances. A repeated clrMapOvr or cSld
                // replaces the earlier one.
                do
                {
                    if (reader.XmlReader.LocalName == "clrMapOvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        colorMappingOverride = new ColorMappingOverride(reader);
                    }
                    else if (reader.XmlReader.LocalName == "cSld" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                    {
                        commonSlideData = new CommonSlideData(reader);
                    }
                } while (reader.XmlReader.Read());
            }
            finally
            {
                // The stream is released even if a child parser throws.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a new NotesSlide that is a copy of the current instance.
        /// </summary>
        /// <returns>A new NotesSlide that is a copy of this instance.</returns>
        public NotesSlide Clone()
        {
            // The relationship collection is not copied. The copy gets a new empty one that
            // ToString repopulates.
            NotesSlide copy = new NotesSlide();
            
            if(colorMappingOverride != null)
            {
                copy.colorMappingOverride = colorMappingOverride.DeepClone();
            }

            if (commonSlideData != null)
            {
                copy.commonSlideData = commonSlideData.Clone();
            }

            copy.showMasterPlaceholderAnimations = showMasterPlaceholderAnimations;
            copy.showMasterShapes = showMasterShapes;

            return copy;
        }

        /// <summary>
        /// Returns a string that represents the current NotesSlide.
        /// </summary>
        /// <returns>A string that represents the current NotesSlide.</returns>
		public override string ToString()
        {
            // Reset per call so relationships from an earlier ToString do not accumulate.
            Relationships = new Relationship();
            
            string xml = "";

            // Flags are written as "0" only when false. A true flag is left out rather than
            // written as "1".
            if (showMasterShapes == false)
            {
                xml += " showMasterSp=\"" + "0" + "\"";
            }

            if (showMasterPlaceholderAnimations == false)
            {
                xml += " showMasterPhAnim=\"" + "0" + "\"";
            }
            
            // The namespace declarations follow the optional flag attributes on the root start
            // tag.
            xml = "<p:notes" + xml + " xmlns:a=\"" + Namespace.Drawing + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:p=\"" + Namespace.P + "\">";    
            
            // cSld is always written before clrMapOvr, whatever order they had in the source.
            if(commonSlideData != null)
            {
                xml += commonSlideData.ToString();
            }

            if (colorMappingOverride != null)
            {
                xml += colorMappingOverride.ToString();
            }
           
            xml += "</p:notes>";
            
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
        /// Gets or sets a ColorMappingOverride that specifies a color scheme for the slide master.
        /// </summary>
        public ColorMappingOverride ColorMappingOverride
        {
            get
            {
                return colorMappingOverride;
            }

            set
            {
                colorMappingOverride = value;
            }
        }

        /// <summary>
        /// Gets or sets a bool value that specifies whether or not to show placeholder animations.
        /// </summary>
        public bool ShowMasterPlaceholderAnimations
        {
            get
            {
                return showMasterPlaceholderAnimations;
            }

            set
            {
                showMasterPlaceholderAnimations = value;
            }
        }

        /// <summary>
        /// Gets or sets a bool value that specifies whether or not to show shapes from the master.
        /// </summary>
        public bool ShowMasterShapes
        {
            get
            {
                return showMasterShapes;
            }

            set
            {
                showMasterShapes = value;
            }
        }
    }
}
