/*
 * Represents a chart-family ODF style that holds four property groups (chart, graphic, paragraph,
 * text) on top of the common style attributes from BaseStyle. The internal constructor takes an
 * OdfReader placed on a style element. It reads the style's attributes, then walks the child
 * elements and hands each recognised property element to that group's own parser, stopping at the
 * style's end. Clone makes a deep copy of the property groups and style mappings, and both version
 * conversions return such a copy. ToString joins the markup of the non-empty groups and passes it
 * to the inherited ToString(string) overload.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ChartStyle : BaseStyle
    {
        /// <summary>
        /// Each group starts as an empty instance, and Parse only ever replaces it. So a style
        /// built in code, or parsed without that child element, still has an object for the getters
        /// and ToString to use.
        /// </summary>
        private ChartProperties chartProperties = new ChartProperties();
        private GraphicProperties graphicProperties = new GraphicProperties();
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private TextProperties textProperties = new TextProperties();

        public ChartStyle()
        {
            family = StyleFamily.Chart;
        }

        public ChartStyle(string name)
        {
            Name = name;
            family = StyleFamily.Chart;
        }

        /// <summary>
        /// Chaining to this() sets the Chart family before Parse runs. Parse then overwrites Name
        /// and the other attributes from the element.
        /// </summary>
        internal ChartStyle(OdfReader reader)
            : this()
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // XmlReader.GetAttribute returns null for an absent attribute, so each of these
            // properties becomes null when the element lacks it.
            Name = reader.Reader.GetAttribute(StyleTagStyle.ATT_Name, StyleTagStyle.NamespaceURI);
            DisplayName = reader.Reader.GetAttribute(StyleTagStyle.ATT_DisplayName, StyleTagStyle.NamespaceURI);
            ParentStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_ParentStyleName, StyleTagStyle.NamespaceURI);
            NextStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_NextStyleName, StyleTagStyle.NamespaceURI);
            ListStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_ListStyleName, StyleTagStyle.NamespaceURI);
            MasterPageName = reader.Reader.GetAttribute(StyleTagStyle.ATT_MasterPageName, StyleTagStyle.NamespaceURI);
            DataStyle = reader.Reader.GetAttribute(StyleTagStyle.ATT_DataStyleName, StyleTagStyle.NamespaceURI);
            Class = reader.Reader.GetAttribute(StyleTagStyle.ATT_Class, StyleTagStyle.NamespaceURI);

            string enableAutoUpdateString = reader.Reader.GetAttribute(StyleTagStyle.ATT_AutoUpdate, StyleTagStyle.NamespaceURI);
            string outlineNumberingLevelString = reader.Reader.GetAttribute(StyleTagStyle.ATT_DefaultOutlineLevel, StyleTagStyle.NamespaceURI);

            // Only a present, non-empty value is parsed; otherwise EnableAutoUpdate keeps whatever
            // the base class holds.
            if (enableAutoUpdateString != null && enableAutoUpdateString.Length > 0)
            {
                EnableAutoUpdate = Util.ParseBoolean(enableAutoUpdateString);
            }

            if (outlineNumberingLevelString != null && outlineNumberingLevelString.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseInt(outlineNumberingLevelString);
            }

            // Each pass tests the current node against the known child start elements, then tests
            // for the style's own end, and only then reads on. On the first pass the node is the
            // style element itself. If it is written as <style:style .../>, IsEmptyElement is true
            // and the loop ends without reading past it.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ChartTagChartProperties.LocalName && reader.Reader.NamespaceURI == ChartTagChartProperties.NamespaceURI)
                {
                    // Each child constructor is handed the same reader and advances it. The loop
                    // continues from wherever that parser leaves the node.
                    chartProperties = new ChartProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StyleTagGraphicProperties.LocalName && reader.Reader.NamespaceURI == StyleTagGraphicProperties.NamespaceURI)
                {
                    graphicProperties = new GraphicProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StyleTagTextProperties.LocalName && reader.Reader.NamespaceURI == StyleTagTextProperties.NamespaceURI)
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StyleTagParagraphProperties.LocalName && reader.Reader.NamespaceURI == StyleTagParagraphProperties.NamespaceURI)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StyleTagStyleMap.LocalName && reader.Reader.NamespaceURI == StyleTagStyleMap.NamespaceURI)
                {
                    // Every style map element adds a mapping, so several maps pile up in document
                    // order instead of replacing each other.
                    StyleMapping mapping = new StyleMapping(reader);
                    styleMappings.Add(mapping);
                }

                // The name and namespace test means only the style element's own end (or the style
                // element itself when empty) stops the loop. End tags of nested children fall
                // through to Read.
                if (reader.Reader.LocalName == StyleTagStyle.LocalName && reader.Reader.NamespaceURI == StyleTagStyle.NamespaceURI && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// The copy starts from new ChartStyle(), and its fresh property objects are then replaced
        /// by clones of this style's groups. Strings and value fields are assigned directly, and
        /// each mapping is cloned so the copy's list shares no mapping objects.
        /// </summary>
        public ChartStyle Clone()
        {
            ChartStyle copy = new ChartStyle();
            copy.family = family;
            copy.chartProperties = chartProperties.Clone();
            copy.name = name;
            copy.displayName = displayName;
            copy.graphicProperties = graphicProperties.Clone();
            copy.parent = parent;
            copy.next = next;
            copy.outlineLevel = outlineLevel;
            copy.masterPageName = masterPageName;
            copy.paragraphProperties = paragraphProperties.Clone();
            copy.list = list;
            copy.enableAutoUpdate = enableAutoUpdate;
            copy.dataStyleName = dataStyleName;
            copy.className = className;

            foreach (StyleMapping aMapping in styleMappings)
            {
                copy.styleMappings.Add(aMapping.Clone());
            }

            copy.textProperties = textProperties.Clone();
            return copy;
        }

        /// <summary>
        /// No conversion takes place: both the 1.2 and 1.0 forms are a plain clone of this style.
        /// </summary>
        internal override Style ToStyleV12()
        {
            return Clone();
        }

        internal override BaseStyle ToStyleV10()
        {
            return Clone();
        }

        /// <summary>
        /// Groups are added in a fixed order: chart, graphic, paragraph, then text. A group is
        /// skipped when its IsNullString check matches its serialized text, so a style with no set
        /// properties hands an empty string to ToString(string).
        /// </summary>
        public override String ToString()
        {
            string str = "";

            string chartPropertiesString = chartProperties.ToString();
            if (!ChartProperties.IsNullString(chartPropertiesString))
            {
                str += chartPropertiesString;
            }

            string graphicPropertiesString = graphicProperties.ToString();
            if (!GraphicProperties.IsNullString(graphicPropertiesString))
            {
                str += graphicPropertiesString;
            }

            string paragraphPropertiesString = paragraphProperties.ToString();
            if (!ParagraphProperties.IsNullString(paragraphPropertiesString))
            {
                str += paragraphPropertiesString;
            }

            string textPropertiesString = textProperties.ToString();
            if (!TextProperties.IsNullString(textPropertiesString))
            {
                str += textPropertiesString;
            }

            return ToString(str);
        }

        /// <summary>
        /// The group properties are get-only; callers change a group by editing the returned object
        /// in place.
        /// </summary>
        public ChartProperties ChartProperties
        {
            get { return chartProperties; }
        }

        public GraphicProperties GraphicProperties
        {
            get { return graphicProperties; }
        }

        public ParagraphProperties ParagraphProperties
        {
            get { return paragraphProperties; }
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }
    }
}
