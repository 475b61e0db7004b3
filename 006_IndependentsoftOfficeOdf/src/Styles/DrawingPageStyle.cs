/*
 * Models a drawing-page style. Parse copies the style element's attributes into inherited
 * BaseStyle members, turns each style:map child into a StyleMapping and keeps every other child as
 * raw XML. ToString hands the captured children to the inherited ToString(string). Clone copies
 * the base fields, clones each mapping and copies the string list, and CloneStyle and
 * CloneBaseStyle return that same copy through the base types.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DrawingPageStyle : BaseStyle
    {
        /// <summary>
        /// Raw XML of children that are neither style:map nor the wrapper itself, in source order.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        public DrawingPageStyle()
        {
            family = StyleFamily.DrawingPage;
        }

        /// <summary>
        /// Sets family itself because this constructor does not chain to the parameterless one.
        /// </summary>
        public DrawingPageStyle(String name)
        {
            this.Name = name;
            family = StyleFamily.DrawingPage;
        }

        internal DrawingPageStyle(InternalXmlReader reader) : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// Must start on the style:style start tag, since GetAttribute reads the current element.
        /// XmlReader.GetAttribute returns null for an absent attribute, so the matching string
        /// members are assigned null.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "style";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
            
            Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            
            String autoUpdateString = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            String defaultOutlineLevelString = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            
            // auto-update and default-outline-level are parsed only when present and non-empty, so
            // without them EnableAutoUpdate and OutlineNumberingLevel keep their prior values.
            if (autoUpdateString != null && autoUpdateString.Length > 0)
            {
                EnableAutoUpdate = Util.ParseBoolean(autoUpdateString);
            }
            if (defaultOutlineLevelString != null && defaultOutlineLevelString.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseInteger(defaultOutlineLevelString);
            }

            while (true)
            {
                // Each map element adds one StyleMapping in order, so duplicates are all kept.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    StyleMapping styleMapping = new StyleMapping(reader);
                    styleMappings.Add(styleMapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != ns)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Stops at the closing style:style tag, or at once for a self-closing style:style,
                // where no Read happens after the attributes are taken.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public DrawingPageStyle Clone()
        {
            DrawingPageStyle drawingPageStyle = new DrawingPageStyle();

            // Copies backing fields directly rather than going through the public setters.
            drawingPageStyle.className = this.className;
            drawingPageStyle.dataStyle = this.dataStyle;
            drawingPageStyle.displayName = this.displayName;
            drawingPageStyle.enableAutoUpdate = this.enableAutoUpdate;
            drawingPageStyle.family = this.family;
            drawingPageStyle.listStyle = this.listStyle;
            drawingPageStyle.masterPageName = this.masterPageName;
            drawingPageStyle.name = this.name;
            drawingPageStyle.nextStyle = this.nextStyle;
            drawingPageStyle.outlineNumberingLevel = this.outlineNumberingLevel;
            drawingPageStyle.parentStyle = this.parentStyle;
            
            // Each mapping's Clone result is added, not the original reference.
            foreach (StyleMapping styleMapping in this.styleMappings)
            {
                drawingPageStyle.styleMappings.Add(styleMapping.Clone());
            }
            

            foreach (string str in verbatimChildren)
            {
                drawingPageStyle.verbatimChildren.Add(str);
            }

            return drawingPageStyle;
        }

        /// <summary>
        /// Both overrides return the result of Clone, so a copy made through a Style or BaseStyle
        /// reference is still a DrawingPageStyle.
        /// </summary>
        internal override Style CloneStyle()
        {
            return this.Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string innerXml = "";

            // Children are concatenated in the order they were read.
            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                innerXml += verbatimChildren[i];
            }
            
            return ToString(innerXml);
        }
    }
}
