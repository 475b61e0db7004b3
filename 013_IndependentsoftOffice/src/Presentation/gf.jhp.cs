#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Browse slide show mode with one scrollbar flag, which has no public setter.
	/// </summary>
	public class BrowseSlideShowMode : ShowMode
	{
        private bool showScrollbar = false;

		public BrowseSlideShowMode()
		{
		}
		 
        internal BrowseSlideShowMode(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            String elementName = jv.vtr(101757);

            // A missing or empty attribute keeps showScrollbar false.
            String value = reader.wat.GetAttribute(jv.vtr(101750));

            if (value != null && value.Length > 0)
            {
                showScrollbar = gh.jvq(value);
            }

            while (!(reader.wat.LocalName == elementName && reader.wat.NamespaceURI == al.akg && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)))
            {
                reader.wat.Read();
            }
        }

        public BrowseSlideShowMode Clone()
        {
            return new BrowseSlideShowMode() { showScrollbar = showScrollbar };
        }

        /// <summary>
        /// Gives a copy typed as the base ShowMode for polymorphic cloning.
        /// </summary>
        internal override ShowMode jgw()
        {
            return Clone();
        }

        public override string ToString()
        {
            String attributes = "";

            // Only true is written; false is left to the attribute's absence and reads back as
            // false.
            if (showScrollbar == true)
            {
                attributes = attributes + jv.vtr(101696);
            }

		    return jv.vtr(101717) + attributes + jv.vtr(24870);
	    }

        public bool ShowScrollbar
        {
            get
            {
                return showScrollbar;
            }
        }
	}
}
