/*
 * Reads and writes the DrawingML theme element of a theme part. The internal constructor wraps raw
 * bytes in an XmlParser and scans the whole document, building the theme elements and object
 * defaults and filling the custom color and extra color scheme lists from their wrapper elements,
 * while extension lists are skipped. Clone copies every part through its own Clone. ToString
 * writes the root element with its namespace declarations and optional name, then the XML of each
 * part that is present. Parts never read or set stay null or empty and are left out of the output.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Themes
{
    /// <summary>
    /// Represents a theme.
    /// </summary>
    public class Theme
    {
        /// <summary>
        /// Live lists handed out by the properties; parsing appends to them, and ToString writes
        /// their wrapper elements only when they hold at least one item.
        /// </summary>
        private IList<Independentsoft.Office.Drawing.CustomColor> customColors = new List<Independentsoft.Office.Drawing.CustomColor>();
        private IList<ExtraColorScheme> extraColorSchemes = new List<ExtraColorScheme>();
        /// <summary>
        /// Null until parsed or set; a null part is skipped by both Clone and ToString.
        /// </summary>
        private ObjectDefaults objectDefaults;
        private ThemeElements themeElements;
        /// <summary>
        /// Null means the theme element is written with no name attribute.
        /// </summary>
        private string name;

        /// <summary>
        /// Initializes a new instance of the Theme class.
        /// </summary>
        public Theme()
        {
        }

        /// <summary>
        /// data holds the XML bytes of the theme part; uriKind is passed through to XmlParser
        /// unchanged.
        /// </summary>
        internal Theme(byte[] data, UriKind uriKind)
        {
            Parse(data, uriKind);
        }

        private void Parse(byte[] data, UriKind uriKind)
        {
            // The stream and its parser live only while parsing; every part is built from them
            // before the using block ends.
            using (MemoryStream stream = new MemoryStream(data))
            {
                XmlParser parser = new XmlParser(stream, uriKind);
                // Read before the loop advances, so the name comes from the node the reader is on
                // right after the parser is constructed; GetAttribute gives null when the
                // attribute is absent.
                name = parser.Reader.GetAttribute("name");

                // Walks every node to the end of the document, so a repeated objectDefaults or
                // themeElements replaces the earlier object, while list items keep accumulating.
                while (parser.Reader.Read())
                {
                    if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "custClrLst" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                    {
                        // Collects each custClr in document order until the closing custClrLst, or
                        // stops at once on a self-closing custClrLst, adding nothing.
                        while (true)
                        {
                            if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "custClr" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                            {
                                Independentsoft.Office.Drawing.CustomColor customColor = new Independentsoft.Office.Drawing.CustomColor(parser);
                                customColors.Add(customColor);
                            }

                            if (parser.Reader.LocalName == "custClrLst" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                            {
                                break;
                            }

                            parser.Reader.Read();
                        }
                    }
                    else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "extraClrSchemeLst" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                    {
                        // Same pattern as the custom color list: each extraClrScheme is appended
                        // in document order until its wrapper element ends.
                        while (true)
                        {
                            if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "extraClrScheme" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                            {
                                ExtraColorScheme extraColorScheme = new ExtraColorScheme(parser);
                                extraColorSchemes.Add(extraColorScheme);
                            }

                            if (parser.Reader.LocalName == "extraClrSchemeLst" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                            {
                                break;
                            }

                            parser.Reader.Read();
                        }
                    }
                    else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "objectDefaults" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                    {
                        objectDefaults = new ObjectDefaults(parser);
                    }
                    else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "themeElements" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                    {
                        themeElements = new ThemeElements(parser);
                    }
                    else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "extLst" && parser.Reader.NamespaceURI == Constants.DrawingNamespace)
                    {
                        // Extensions are not kept; ReadInnerXml skips the extLst subtree so
                        // nothing inside it is matched by the branches above.
                        parser.Reader.ReadInnerXml();
                    }
                }
            }
        }

        /// <summary>
        /// Returns new instance of Theme object.
        /// </summary>
        /// <returns>New instance of Theme object.</returns>
        public Theme Clone()
        {
            // Builds a deep copy: list items and the optional parts are cloned, so edits to the
            // copy's parts do not reach this theme; the name string is shared as is.
            Theme themeCopy = new Theme();

            foreach (Independentsoft.Office.Drawing.CustomColor customColorItem in customColors)
            {
                themeCopy.customColors.Add(customColorItem.Clone());
            }

            foreach (ExtraColorScheme item in extraColorSchemes)
            {
                themeCopy.extraColorSchemes.Add(item.Clone());
            }

            if (objectDefaults != null)
            {
                themeCopy.objectDefaults = objectDefaults.Clone();
            }

            if (themeElements != null)
            {
                themeCopy.themeElements = themeElements.Clone();
            }

            themeCopy.name = name;

            return themeCopy;
        }

        /// <summary>
        /// Returns a string that contains Theme element XML representation.
        /// </summary>
        /// <returns>A string that contains Theme element XML representation.</returns>
        public override string ToString()
        {
            string xml = "";

            // With a name set, it is escaped through Util.GetEscapedXml before being placed inside
            // the quoted name attribute of the root element.
            if (name != null)
            {
                // Both branches declare the main DrawingML namespace under the a prefix and the
                // dr15 namespace on the root element.
                xml = @"<a:theme xmlns:a=""http://schemas.openxmlformats.org/drawingml/2006/main"" xmlns:dr15=""http://schemas.microsoft.com/office/drawing/2015/09/main"" name=""" + Util.GetEscapedXml(name) + @""">";
            }
            else
            {
                xml = "<a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:dr15=\"http://schemas.microsoft.com/office/drawing/2015/09/main\">";
            }

            // Children are written in a fixed order, themeElements, objectDefaults,
            // extraClrSchemeLst, custClrLst, not the order in which they were read.
            if (themeElements != null)
            {
                xml += themeElements.ToString();
            }

            if (objectDefaults != null)
            {
                xml += objectDefaults.ToString();
            }

            // An empty list writes no wrapper at all; with two extra schemes, for example, the
            // output is one extraClrSchemeLst around both scheme strings in list order.
            if (extraColorSchemes.Count > 0)
            {
                xml += "<a:extraClrSchemeLst>";

                for (int i = 0; i < extraColorSchemes.Count; i++)
                {
                    xml += extraColorSchemes[i].ToString();
                }

                xml += "</a:extraClrSchemeLst>";
            }

            if (customColors.Count > 0)
            {
                xml += "<a:custClrLst>";

                for (int i = 0; i < customColors.Count; i++)
                {
                    xml += customColors[i].ToString();
                }

                xml += "</a:custClrLst>";
            }

            xml += "</a:theme>";

            return xml;
        }


        /// <summary>
        /// Gets IList interface that specifies the set of CustomColor objects that represents the complete set of predefined colors that makes up the custom color list.
        /// </summary>
        public IList<Independentsoft.Office.Drawing.CustomColor> CustomColors
        {
            get
            {
                // Returns the live list rather than a copy, so adding or removing items changes
                // what ToString writes and what Clone copies.
                return customColors;
            }
        }

        /// <summary>
        /// Gets IList interface that specifies the set of ExtraColorScheme objects that specifies additional color schemes that are available to the theme.
        /// </summary>
        public IList<ExtraColorScheme> ExtraColorSchemes
        {
            get
            {
                return extraColorSchemes;
            }
        }

        /// <summary>
        /// Gets or sets ObjectDefaults object that specifies the default set of formatting that is used when creating a new text box in the document.
        /// </summary>
        public ObjectDefaults ObjectDefaults
        {
            get
            {
                return objectDefaults;
            }
            set
            {
                objectDefaults = value;
            }
        }

        /// <summary>
        /// Gets or sets ThemeElements object that specifies the complete set of all formatting properties and their values under this theme.
        /// </summary>
        public ThemeElements ThemeElements
        {
            get
            {
                return themeElements;
            }
            set
            {
                themeElements = value;
            }
        }

        /// <summary>
        /// Gets or sets a name for the theme.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
