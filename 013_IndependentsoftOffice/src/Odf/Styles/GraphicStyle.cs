/*
 * Models a graphic style, built in code or read from an XML reader positioned on a style:style
 * element. The reading constructor first sets the family to Graphic, then copies the
 * style-namespace attributes and consumes child elements until the style closes. Graphic,
 * paragraph and text property children replace the matching property objects, and each style:map
 * child is added to the inherited mapping list. Clone makes a deep copy of those parts, and
 * ToString joins their markup into the base style's output.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class GraphicStyle : BaseStyle
    {
        /// <summary>
        /// Each property object starts as an empty instance, so a style created in code can have
        /// its properties set without building these objects first.
        /// </summary>
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public GraphicStyle()
        {
            family = StyleFamily.Graphic;
        }

        public GraphicStyle(string name)
        {
            Name = name;
            family = StyleFamily.Graphic;
        }

        /// <summary>
        /// Chaining to this() sets the family to Graphic before parsing, because the parsed
        /// attributes never set the family.
        /// </summary>
        internal GraphicStyle(XmlReaderManager readerManager) : this()
        {
            ParseElement(readerManager);
        }

        private void ParseElement(XmlReaderManager readerManager)
        {
            Name = readerManager.Reader.GetAttribute("name", OdfConstants.StyleNamespace);
            DisplayName = readerManager.Reader.GetAttribute("display-name",OdfConstants.StyleNamespace);
            ParentStyle = readerManager.Reader.GetAttribute("parent-style-name", OdfConstants.StyleNamespace);
            NextStyle = readerManager.Reader.GetAttribute("next-style-name", OdfConstants.StyleNamespace);
            ListStyle = readerManager.Reader.GetAttribute("list-style-name", OdfConstants.StyleNamespace);
            MasterPageName = readerManager.Reader.GetAttribute("master-page-name", OdfConstants.StyleNamespace);
            DataStyle = readerManager.Reader.GetAttribute("data-style-name", OdfConstants.StyleNamespace);
            Class = readerManager.Reader.GetAttribute("class", OdfConstants.StyleNamespace);
           
            // Auto-update and the outline level change only when the attribute has text, so a
            // missing or empty attribute leaves the base class value in place.
            string autoUpdate = readerManager.Reader.GetAttribute("auto-update", OdfConstants.StyleNamespace);
            
            if (autoUpdate != null && autoUpdate.Length > 0)
            {
                EnableAutoUpdate = Util.ParseHelper.ParseBool(autoUpdate);
            }

            string outlineLevel = readerManager.Reader.GetAttribute("default-outline-level", OdfConstants.StyleNamespace);

            if (outlineLevel != null && outlineLevel.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseHelper.ParseInt(outlineLevel);
            }

            // Walks the nodes inside the style, one Read per pass, until the style's end is
            // reached. The property constructors take over the same reader while they parse their
            // own element.
            while (true)
            {
                if (readerManager.Reader.IsStartElement() && readerManager.Reader.LocalName == "text-properties" && readerManager.Reader.NamespaceURI == OdfConstants.StyleNamespace)
                {
                    textProperties = new TextProperties(readerManager);
                }
                else if (readerManager.Reader.IsStartElement() && readerManager.Reader.LocalName == "paragraph-properties" && readerManager.Reader.NamespaceURI == OdfConstants.StyleNamespace)
                {
                    paragraphProperties = new ParagraphProperties(readerManager);
                }
                else if (readerManager.Reader.IsStartElement() && readerManager.Reader.LocalName == "graphic-properties" && readerManager.Reader.NamespaceURI == OdfConstants.StyleNamespace)
                {
                    graphicProperties = new GraphicProperties(readerManager);
                }
                else if (readerManager.Reader.IsStartElement() && readerManager.Reader.LocalName == "map" && readerManager.Reader.NamespaceURI == OdfConstants.StyleNamespace)
                {
                    StyleMapping styleMapping = new StyleMapping(readerManager);
                    mappingList.Add(styleMapping);
                }

                // Ends on the style's end tag, or at once when the start tag is self-closing, as
                // in <style:style style:name="a"/>. In that case there are no children and Read
                // must not run past the element.
                if (readerManager.Reader.LocalName == "style" && readerManager.Reader.NamespaceURI == OdfConstants.StyleNamespace && (readerManager.Reader.NodeType == XmlNodeType.EndElement || readerManager.Reader.IsEmptyElement))
                {
                    break;
                }

                readerManager.Reader.Read();
            }
        }

        /// <summary>
        /// Builds a fresh GraphicStyle and copies the base fields into it. The three property
        /// objects and every mapping are cloned rather than shared, so changing the copy does not
        /// affect the original.
        /// </summary>
        public GraphicStyle Clone()
        {
            GraphicStyle copy = new GraphicStyle();
            copy.graphicProperties = this.graphicProperties.Clone();
            copy.paragraphProperties = this.paragraphProperties.Clone();
            copy.autoUpdate = this.autoUpdate;
            copy.className = this.className;
            copy.dataStyle = this.dataStyle;
            copy.displayName = this.displayName;
            copy.family = this.family;
            copy.listStyle = this.listStyle;
            copy.masterPageName = this.masterPageName;
            copy.name = this.name;
            copy.nextStyle = this.nextStyle;
            copy.outlineLevel = this.outlineLevel;
            copy.parentStyleName = this.parentStyleName;
            copy.textProperties = this.textProperties.Clone();

            // Clones each mapping one at a time, so the copy gets its own list entries in the same
            // order.
            foreach (StyleMapping mapping in mappingList)
            {
                copy.mappingList.Add(mapping.Clone());
            }

            return copy;
        } 

        internal override Style CloneAsStyle()
        {
            return Clone();
        }

        internal override BaseStyle CloneAsBaseStyle()
        {
            return Clone();
        }

        /// <summary>
        /// Joins the child markup in a fixed order: graphic properties, then paragraph properties,
        /// then text properties. Any part that renders as null or empty is skipped. The result is
        /// passed to the base ToString overload.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            string paragraphPropertiesString = graphicProperties.ToString();

            if (!String.IsNullOrEmpty(paragraphPropertiesString))
            {
                str += paragraphPropertiesString;
            }

            paragraphPropertiesString = paragraphProperties.ToString();

            if (!String.IsNullOrEmpty(paragraphPropertiesString))
            {
                str += paragraphPropertiesString;
            }

            paragraphPropertiesString = textProperties.ToString();

            if (!String.IsNullOrEmpty(paragraphPropertiesString))
            {
                str += paragraphPropertiesString;
            }

            return ToString(str);
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        public ParagraphProperties ParagraphProperties
        {
            get { return paragraphProperties; }
        }

        public GraphicProperties GraphicProperties
        {
            get { return graphicProperties; }
        }
    }
}
