/*
 * A browse show mode with a single scrollbar flag. Parse reads that flag and then moves the reader
 * to the end or self-closing tag of elementName in Namespace.P. Clone copies the flag, and
 * ToString writes the attribute only when the flag is true.
 */
#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class BrowseSlideShowMode : ShowMode
	{
        /// <summary>
        /// Default false, kept when the attribute is missing or empty.
        /// </summary>
        private bool showScrollbar = false;

		public BrowseSlideShowMode()
		{
		}
		 
        internal BrowseSlideShowMode(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String elementName = jv.vtr(101757);

            String value = reader.XmlReader.GetAttribute(jv.vtr(101750));

            if (value != null && value.Length > 0)
            {
                showScrollbar = Independentsoft.Office.Util.ParseBoolean(value);
            }

            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public BrowseSlideShowMode Clone()
        {
            return new BrowseSlideShowMode() { showScrollbar = showScrollbar };
        }

        internal override ShowMode CloneShowMode()
        {
            return Clone();
        }

        public override string ToString()
        {
            String attributes = "";

            // A false flag adds nothing, matching the default a parsed element without the
            // attribute would get.
            if (showScrollbar == true)
            {
                attributes = attributes + jv.vtr(101696);
            }

		    return jv.vtr(101717) + attributes + jv.vtr(24870);
	    }

        /// <summary>
        /// Read-only: only Parse, and Clone through its object initializer, can set the field, so
        /// an instance made with the public constructor always reports false.
        /// </summary>
        public bool ShowScrollbar
        {
            get
            {
                return showScrollbar;
            }
        }
	}
}
