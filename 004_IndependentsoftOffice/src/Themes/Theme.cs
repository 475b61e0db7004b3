/*
 * Represents a DrawingML theme part: its name, theme elements, object defaults, extra color
 * schemes, custom colors and extension list. The internal constructor parses a whole part from a
 * byte buffer, Clone copies every member, and ToString produces a complete XML document with the a
 * and r namespaces declared on the root. A flag records whether an extra color scheme list element
 * was present, so an empty list read from a part is written back rather than dropped.
 */
namespace Independentsoft.Office.Themes
{
    public class Theme
    {
        private ObjectDefaults objectDefaults;
        /// <summary>
        /// Both lists are created once and exposed only through getters, so callers add and remove
        /// items in place and the lists are never null.
        /// </summary>
        private System.Collections.Generic.IList<Independentsoft.Office.Drawing.CustomColor> customColors = new System.Collections.Generic.List<Independentsoft.Office.Drawing.CustomColor>();
        private System.Collections.Generic.IList<ExtraColorScheme> extraColorSchemes = new System.Collections.Generic.List<ExtraColorScheme>();
        private ThemeElements themeElements;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// Set only by Parse and Clone; once true it stays true, so ToString writes an empty
        /// extraClrSchemeLst even after the list has been cleared.
        /// </summary>
        private bool extraColorSchemesPresent;
        private string name;

        public Theme()
        {

        }

        internal Theme(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }


        private void Parse(byte[] buffer, Relationship relationship)
        {
            // The stream is disposed when parsing ends, so the reader built on it is used only
            // within this block.
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream, relationship);

                // Taken from whichever node the reader is on right after InternalXmlReader is
                // built, before the first Read; GetAttribute gives null when the attribute is
                // missing, and ToString then omits it.
                name = reader.XmlReader.GetAttribute("name");

                // The flag is reset to true on every pass, so each iteration begins by advancing
                // one node, and the loop ends only when Read returns false at the end of the
                // buffer.
                bool read = true;

                while (true)
                {
                    if (read && !reader.XmlReader.Read())
                    {
                        break;
                    }

                    read = true;

                    // Within the list, each custClr start element is parsed and appended in
                    // document order; if the part holds more than one such list, their colors go
                    // into the same collection.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                            {
                                Independentsoft.Office.Drawing.CustomColor customColor = new Independentsoft.Office.Drawing.CustomColor(reader);
                                customColors.Add(customColor);
                            }

                            // The empty-element test lets <a:custClrLst/> end the inner loop at
                            // once with nothing added.
                            if (reader.XmlReader.LocalName == "custClrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }
                            reader.XmlReader.Read();
                        }

                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extraClrSchemeLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        // Set before any child is read, so the flag is true even when the list
                        // turns out to have no extraClrScheme children.
                        extraColorSchemesPresent = true;

                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extraClrScheme" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                            {
                                ExtraColorScheme extraColorScheme = new ExtraColorScheme(reader);
                                extraColorSchemes.Add(extraColorScheme);
                            }

                            if (reader.XmlReader.LocalName == "extraClrSchemeLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }
                            reader.XmlReader.Read();
                        }

                        continue;
                    }

                    // For objectDefaults, themeElements and extLst, a later occurrence replaces an
                    // earlier one; after each child returns, the outer Read moves past the node it
                    // stopped on.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "objectDefaults" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        objectDefaults = new ObjectDefaults(reader);
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "themeElements" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        themeElements = new ThemeElements(reader);
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                        continue;
                    }
                }
            }

        }

        /// <summary>
        /// Each list item is cloned into the new theme's own lists, so adding to or removing from
        /// one theme's lists does not affect the other's.
        /// </summary>
        public Theme Clone()
        {
            Theme theme = new Theme();

            foreach (Independentsoft.Office.Drawing.CustomColor item in customColors)
            {
                theme.customColors.Add(item.Clone());
            }

            foreach (ExtraColorScheme item in extraColorSchemes)
            {
                theme.extraColorSchemes.Add(item.Clone());
            }

            if (objectDefaults != null)
            {
                theme.objectDefaults = objectDefaults.Clone();
            }

            if (themeElements != null)
            {
                theme.themeElements = themeElements.Clone();
            }

            theme.name = name;

            if (extensionList != null)
            {
                theme.extensionList = extensionList.Clone();
            }

            // Copied so a theme parsed with an empty extraClrSchemeLst still writes that element
            // after cloning.
            theme.extraColorSchemesPresent = extraColorSchemesPresent;

            return theme;
        }



        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                // The name is passed through Util.EncodeEscapeCharacters before it is placed
                // between the attribute's double quotes.
                attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }


            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";
            // This root element declares the a and r prefixes that the nested ToString outputs use
            // without declaring them.
            xml = xml + "<a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"  xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + attributes + ">";

            if (themeElements != null)
            {
                xml += themeElements.ToString();
            }

            if (objectDefaults != null)
            {
                xml += objectDefaults.ToString();
            }

            // Three cases: with items, the full list is written; with no items but the flag set, a
            // self-closing element is written; otherwise nothing. Example: a part with
            // <a:extraClrSchemeLst/> and no schemes yields <a:extraClrSchemeLst/>.
            if (extraColorSchemes.Count > 0)
            {
                xml += "<a:extraClrSchemeLst>";

                for (int i = 0; i < extraColorSchemes.Count; i++)
                {
                    xml += extraColorSchemes[i].ToString();
                }

                xml += "</a:extraClrSchemeLst>";
            }
            else if (extraColorSchemesPresent)
            {
                xml += "<a:extraClrSchemeLst/>";
            }

            // Unlike the extra schemes, an empty custom color list has no presence flag and is
            // left out entirely.
            if (customColors.Count > 0)
            {
                xml += "<a:custClrLst>";

                for (int i = 0; i < customColors.Count; i++)
                {
                    xml += customColors[i].ToString();
                }

                xml += "</a:custClrLst>";
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }


            xml += "</a:theme>";

            return xml;
        }

        /// <summary>
        /// Read-only property returning the live list, so edits made through it show up in the next
        /// ToString.
        /// </summary>
        public System.Collections.Generic.IList<Independentsoft.Office.Drawing.CustomColor> CustomColors
        {
            get
            {
                return customColors;
            }
        }

        public System.Collections.Generic.IList<ExtraColorScheme> ExtraColorSchemes
        {
            get
            {
                return extraColorSchemes;
            }
        }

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
