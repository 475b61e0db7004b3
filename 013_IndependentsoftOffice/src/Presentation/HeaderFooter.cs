using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents the header, footer, date and time, and slide number settings of handout master.
	/// </summary>	
	public class HeaderFooter
	{
        /// <summary>
        /// All flags default to false, so a missing or empty attribute reads as "placeholder
        /// hidden".
        /// </summary>
        private bool enableDateTimePlaceholder = false;
        private bool enableFooterPlaceholder = false;
        private bool enableHeaderPlaceholder = false;
        private bool enableSlideNumberPlaceholder = false;

        /// <summary>
        /// Initializes a new instance of the HeaderFooter class.
        /// </summary>
        public HeaderFooter()
        {
		}

        internal HeaderFooter(InternalXmlReader packagePart)
        {
            Parse(packagePart);
        }

        /// <summary>
		/// Gets or sets whether this placeholder is shown. A value of true specifies that these empty placeholders shall be shown otherwise false.
		/// </summary>
		public bool EnableDateTimePlaceholder
        {
            get{ return this.enableDateTimePlaceholder; }
            set{ this.enableDateTimePlaceholder = value; }
        }

        /// <summary>
        /// Gets or sets whether this placeholders is shown. A value of true specifies that these empty placeholders shall be shown otherwise false.
        /// </summary>
        public bool EnableFooterPlaceholder
        {
            get{ return this.enableFooterPlaceholder; }
            set{ this.enableFooterPlaceholder = value; }
        }

        /// <summary>
        /// Gets or sets whether this placeholders is shown. A value of true specifies that these empty placeholders shall be shown otherwise false.
        /// </summary>
        public bool EnableHeaderPlaceholder
        {
            get{ return this.enableHeaderPlaceholder; }
            set{ this.enableHeaderPlaceholder = value; }
        }

        /// <summary>
        /// Gets or sets whether this placeholders is shown. A value of true specifies that these empty placeholders shall be shown otherwise false.
        /// </summary>
        public bool EnableSlideNumberPlaceholder
        {
            get{ return this.enableSlideNumberPlaceholder; }
            set{ this.enableSlideNumberPlaceholder = value; }
        }
        
        /// <summary>
        /// The reader must be on the hf start element; attributes are read before the reader is
        /// advanced.
        /// </summary>
        private void Parse(InternalXmlReader packagePart)
		{
			string localName = "hf";
			string dtValue = packagePart.XmlReader.GetAttribute("dt");
			string ftrValue = packagePart.XmlReader.GetAttribute("ftr");
			string hdrValue = packagePart.XmlReader.GetAttribute("hdr");
			string sldNumValue = packagePart.XmlReader.GetAttribute("sldNum");

            // Only a non-empty attribute overrides the false default.
            if (dtValue != null && dtValue.Length > 0)
            {
                enableDateTimePlaceholder = Independentsoft.Office.Util.ParseBoolean( dtValue );
            }
           
            if (ftrValue != null && ftrValue.Length > 0)
            {
                enableFooterPlaceholder = Independentsoft.Office.Util.ParseBoolean( ftrValue );
            }

            if (hdrValue != null && hdrValue.Length > 0)
            {
                enableHeaderPlaceholder = Independentsoft.Office.Util.ParseBoolean( hdrValue );
            }

            if (sldNumValue != null && sldNumValue.Length > 0)
            {
                enableSlideNumberPlaceholder = Independentsoft.Office.Util.ParseBoolean(sldNumValue);
            }
			
			// Advance to the end of hf, or stay on it if it is self-closing.
			while (!(packagePart.XmlReader.LocalName == localName && packagePart.XmlReader.NamespaceURI == Namespace.P && (packagePart.XmlReader.NodeType == XmlNodeType.EndElement || packagePart.XmlReader.IsEmptyElement)))
			{
				packagePart.XmlReader.Read();
            }
        }
        
        /// <summary>
		/// Creates a new deep copy of the header footer information for the handout master.
		/// </summary>
		public HeaderFooter Clone()
        {
            // All state is plain booleans, so copying the fields gives a full deep copy.
            HeaderFooter copy = new HeaderFooter();
            copy.enableDateTimePlaceholder = enableDateTimePlaceholder;
            copy.enableFooterPlaceholder = enableFooterPlaceholder;
            copy.enableHeaderPlaceholder = enableHeaderPlaceholder;
            copy.enableSlideNumberPlaceholder = enableSlideNumberPlaceholder;

            return copy;
		}

		/// <summary>
		/// Returns the XML representation of the header footer information. 
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

            // dt, ftr and hdr are always written, as "1" or "0", so a false value is explicit in
            // the output.
            if (enableDateTimePlaceholder)
            {
                attributes = attributes + " dt=\"1\"";
            }
            else
            {
                attributes = attributes + " dt=\"0\"";
            }

            if (enableFooterPlaceholder)
            {
                attributes = attributes + " ftr=\"1\"";
            }
            else
            {
                attributes = attributes + " ftr=\"0\"";
            }

            if (enableHeaderPlaceholder)
            {
                attributes = attributes + " hdr=\"1\"";
            }
            else
            {
                attributes = attributes + " hdr=\"0\"";
            }

            // sldNum is always written, as "1" or "0", so a false value is explicit in the output.
            if (enableSlideNumberPlaceholder)
            {
                attributes = attributes + " sldNum=\"1\"";
            }
            else
            {
                attributes = attributes + " sldNum=\"0\"";
            }

            return "<p:hf" + attributes + "/>";
		}
    }
}
