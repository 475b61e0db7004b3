/*
 * Models a drawing-page style that can be read from an ODF style element through XmlParser,
 * deep-copied, and turned into text. Parsing reads the style-namespace attributes of the current
 * element, then moves the reader forward, collecting map children until it reaches the end of the
 * drawing-page-style element. Clone copies the scalar fields and clones each mapping, and both
 * internal clone overrides route base-class copying through it.
 */
using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Style for drawing pages. Its family is fixed to DrawingPage, and map children
	/// are gathered into styleMappings.
	/// </summary>
	public class DrawingPageStyle : BaseStyle
	{
		public DrawingPageStyle()
		{
            this.styleFamily          = StyleFamily.DrawingPage;
		}

        public DrawingPageStyle(String name)
		{
			base.Name                 = name;
			
            this.styleFamily          = StyleFamily.DrawingPage;
		}

        /// <summary>
        /// Chains to the parameterless constructor, so the family is already set before Parse fills
        /// in the attributes.
        /// </summary>
        internal DrawingPageStyle(XmlParser parser) : this()
        {
            this.Parse(parser);
        }

        /// <summary>
        /// Expects the reader to be on the drawing-page-style start element, because the attribute
        /// reads below apply to whichever element is current.
        /// </summary>
        private void Parse(XmlParser parser)
        {
            Name        = parser.Reader.GetAttribute("name", Namespace.Style);
            DisplayName = parser.Reader.GetAttribute("display-name", Namespace.Style);
            ParentStyle = parser.Reader.GetAttribute("parent-style-name", Namespace.Style);
            NextStyle   = parser.Reader.GetAttribute("next-style-name", Namespace.Style);
            ListStyle   = parser.Reader.GetAttribute("list-style-name", Namespace.Style);
            MasterPageName = parser.Reader.GetAttribute("master-page-name", Namespace.Style);
            DataStyle   = parser.Reader.GetAttribute("data-style-name", Namespace.Style);
            Class       = parser.Reader.GetAttribute("class", Namespace.Style);

            string autoUpdateString = parser.Reader.GetAttribute("auto-update", Namespace.Style);
            string outlineLevelString = parser.Reader.GetAttribute("default-outline-level", Namespace.Style);

            // An attribute that is absent or empty is skipped, so the property keeps its default
            // instead of being converted.
            if (autoUpdateString != null && autoUpdateString.Length > 0)
            {
                EnableAutoUpdate = Convert.StringToBoolean(autoUpdateString);
            }

            if (outlineLevelString != null && outlineLevelString.Length > 0)
            {
                OutlineNumberingLevel = Convert.StringToInt32(outlineLevelString);
            }

            while (true)
            {
                if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "map" && parser.Reader.NamespaceURI == Namespace.Style)
                {
                    // Each map child adds one entry. Repeated children are all
                    // kept, in document order.
                    styleMappings.Add(new StyleMapping(parser));
                }

                // A self-closing element ends the loop on the first pass without reading further.
                // Either way, the reader is left on this element, not past it.
                if (parser.Reader.LocalName == "drawing-page-style" && parser.Reader.NamespaceURI == Namespace.Style && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    parser.Reader.Read();
                }
            }
            
        }

        /// <summary>
        /// Hides the base Clone so callers get the derived type. Each mapping is added through its
        /// own Clone rather than by reference.
        /// </summary>
        public new DrawingPageStyle Clone()
        {
            DrawingPageStyle copy = new DrawingPageStyle();
            copy.parentStyle = parentStyle;
            copy.nextStyle = nextStyle;
            copy.listStyle = listStyle;
            copy.displayName = displayName;
            copy.masterPageName = masterPageName;
            copy.dataStyle = dataStyle;
            copy.Class = Class;
            copy.enableAutoUpdate = enableAutoUpdate;
            copy.outlineNumberingLevel = outlineNumberingLevel;
            copy.styleFamily = styleFamily;
            copy.name = name;

            foreach (StyleMapping item in styleMappings)
            {
                copy.styleMappings.Add(item.Clone());
            }

            return copy;
        }

        internal override Style CloneInternal()
        {
            return Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return Clone();
        }

        public override String ToString()
        {
            // Hands off to the inherited ToString overload that takes a string.
            StringBuilder stringBuilder = new StringBuilder();
            return ToString(stringBuilder.ToString());
        }		
	}
}
