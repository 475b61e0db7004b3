using System.IO;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents handout master information stored as HandoutMasterPart.
	/// </summary>	
	public class HandoutMaster
	{		
		/// <summary>
		/// Every part is optional; null means the element was absent and is skipped by Clone and
		/// ToString.
		/// </summary>
		private ColorMap colorMap;	
		private CommonSlideData commonSlideData;
		private HeaderFooter headerFooter;
		private Independentsoft.Office.Themes.Theme theme;
		internal Relationship Relationships = new Relationship();

		/// <summary>
		/// Initializes a new instance of the HandoutMaster class.
		/// </summary>
		public HandoutMaster()
		{
		}

		internal HandoutMaster(byte[] data, Relationship relationships)
		{
			Parse(data, relationships);
		}

		/// <summary>
		/// The whole part is scanned once; if an element appears more than once, the last one read
		/// replaces the earlier one.
		/// </summary>
		private void Parse(byte[] data, Relationship relationships)
		{
			MemoryStream memory = new MemoryStream(data);
			
            try
            {
                // Each child constructor consumes its own element, so this loop resumes after that
                // element's end.
                InternalXmlReader packagePart = new InternalXmlReader(memory, relationships);

                while (packagePart.XmlReader.Read())
                {
                    if (packagePart.XmlReader.LocalName == "clrMap" && packagePart.XmlReader.NamespaceURI == Namespace.P && packagePart.XmlReader.IsStartElement())
                    {
                        colorMap = new ColorMap(packagePart);
                    }
                    else if (packagePart.XmlReader.LocalName == "cSld" && packagePart.XmlReader.NamespaceURI == Namespace.P && packagePart.XmlReader.IsStartElement())
                    {
                        commonSlideData = new CommonSlideData(packagePart);
                    }                            
                    else if (packagePart.XmlReader.LocalName == "hf" && packagePart.XmlReader.NamespaceURI == Namespace.P && packagePart.XmlReader.IsStartElement())
                    {
                        headerFooter = new HeaderFooter(packagePart);
                    }
                }  
            }
            finally
            {
                // The finally block disposes the stream even when parsing throws.
                memory?.Dispose();
            }
        }

        /// <summary>
        /// Creates a new deep copy of the handout master.
        /// </summary>
        public HandoutMaster Clone()
        {
            // The copy starts with a new, empty Relationships collection; only the four
            // content parts are cloned.
            HandoutMaster copy = new HandoutMaster();

            if (colorMap != null)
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

            if (theme != null)
            {
                copy.theme = theme.Clone();
            }            

            return copy;
        }

        /// <summary>
        /// Returns the XML representation of the handout master.
        /// </summary>
        public override string ToString()
        {
            // A fresh collection is made on every write, so entries from an earlier call do not
            // carry over.
            Relationships = new Relationship();
            string value = "<p:handoutMaster xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";

            // Children are written in the order cSld, clrMap, hf, which need not match the order
            // they were read in.
            if (commonSlideData != null)
            {
                value += commonSlideData.ToString();
            }

            if (colorMap != null)
            {
                value += colorMap.ToString();
            }

            if (headerFooter != null)
            {
                value += headerFooter.ToString();
            }

            value += "</p:handoutMaster>";

            return value;
        }

        /// <summary>
        /// Gets or sets mapping of the color scheme defines how the colors follow in the document are to be interpreted.
        /// For example  the accent 1 color to light 1.
        /// </summary>
        public ColorMap ColorMap
        {
            get { return colorMap; }
            set { colorMap = value; }
        }

        /// <summary>
        /// Gets or sets common slide data that specifies all of the common properties shared by all slide types which are stored under.
        /// </summary>
        public CommonSlideData CommonSlideData
        {
            get { return commonSlideData; }
            set { commonSlideData = value; }
        }

        /// <summary>
        /// Gets or sets header footer information for the handout master.
        /// </summary>
        public HeaderFooter HeaderFooter
        {
            get { return headerFooter; }
            set { headerFooter = value; }
        }

        /// <summary>
        /// Gets or sets theme for the presentation.
        /// </summary>
        public Independentsoft.Office.Themes.Theme Theme
        {
            get { return theme; }
            set { theme = value; }
        }
    }
}
