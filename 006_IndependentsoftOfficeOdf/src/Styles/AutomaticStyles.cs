/*
 * Reads an office:automatic-styles element into typed objects and writes it back as markup. Parse
 * walks the reader forward from the opening tag. It hands each recognized child (page layouts,
 * styles of the families it tests, data styles and list styles) to that type's constructor, and
 * stores every other child element as raw XML text. Three lists hold the result. ToString writes
 * them grouped as raw children, then styles, then page layouts, so the output follows kind rather
 * than source order. Styles and PageLayouts expose the live lists, so edits made through them
 * appear in the next ToString.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Odf.Styles
{
    public class AutomaticStyles
    {
        /// <summary>
        /// Outer XML of child elements that no typed class handled; ToString writes it back
        /// unchanged, and no property exposes it.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<PageLayout> pageLayouts = new List<PageLayout>();
        /// <summary>
        /// Holds every typed style, including data styles and list styles, whatever their family;
        /// IsValid and RenameStyle search it by runtime type and name.
        /// </summary>
        private IList<Style> styles = new List<Style>();

        public AutomaticStyles()
        {

        }

        /// <summary>
        /// Expects the reader on the automatic-styles start tag and stops on its end tag, or on the
        /// element itself when it is self-closing.
        /// </summary>
        internal AutomaticStyles(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Name and namespace of the enclosing element: they let the loop skip its own start
            // tag and recognize its end tag as the stop point.
            string lastElementName = "automatic-styles";
            string lastElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

            // Each pass inspects the current node, lets the matching branch consume it, tests for
            // the end and then calls Read once. IsStartElement also moves past whitespace and
            // other non-content nodes before the name checks.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-layout" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    PageLayout pageLayout = new PageLayout(reader);
                    pageLayouts.Add(pageLayout);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    string family = reader.XmlReader.GetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

                    // Comparing the count before and after lets one test below catch both a
                    // missing family and a family with no branch here, without a separate flag.
                    int styleCount = styles.Count;

                    // A style with no family attribute, or with a family not listed below, is
                    // kept as raw markup.
                    if (family != null && family.Length > 0)
                    {
                        StyleFamily currentFamily = EnumUtil.ParseStyleFamily(family);

                        if (currentFamily == StyleFamily.Text)
                        {
                            TextStyle textStyle = new TextStyle(reader);
                            styles.Add(textStyle);
                        }
                        else if (currentFamily == StyleFamily.Paragraph)
                        {
                            ParagraphStyle paragraphStyle = new ParagraphStyle(reader);
                            styles.Add(paragraphStyle);
                        }
                        else if (currentFamily == StyleFamily.Table)
                        {
                            TableStyle tableStyle = new TableStyle(reader);
                            styles.Add(tableStyle);
                        }
                        else if (currentFamily == StyleFamily.Cell)
                        {
                            CellStyle cellStyle = new CellStyle(reader);
                            styles.Add(cellStyle);
                        }
                        else if (currentFamily == StyleFamily.Column)
                        {
                            ColumnStyle columnStyle = new ColumnStyle(reader);
                            styles.Add(columnStyle);
                        }
                        else if (currentFamily == StyleFamily.Row)
                        {
                            RowStyle rowStyle = new RowStyle(reader);
                            styles.Add(rowStyle);
                        }
                        else if (currentFamily == StyleFamily.Section)
                        {
                            SectionStyle sectionStyle = new SectionStyle(reader);
                            styles.Add(sectionStyle);
                        }
                        else if (currentFamily == StyleFamily.Ruby)
                        {
                            RubyStyle rubyStyle = new RubyStyle(reader);
                            styles.Add(rubyStyle);
                        }
                        else if (currentFamily == StyleFamily.Graphic)
                        {
                            GraphicStyle graphicStyle = new GraphicStyle(reader);
                            styles.Add(graphicStyle);
                        }
                        else if (currentFamily == StyleFamily.Chart)
                        {
                            ChartStyle chartStyle = new ChartStyle(reader);
                            styles.Add(chartStyle);
                        }
                        else if (currentFamily == StyleFamily.DrawingPage)
                        {
                            DrawingPageStyle drawingPageStyle = new DrawingPageStyle(reader);
                            styles.Add(drawingPageStyle);
                        }
                    }

                    // Example: a family that parses to a value other than the eleven tested above
                    // adds nothing, so the count is unchanged and the whole style subtree is
                    // stored as text.
                    if (styles.Count == styleCount)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "number-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    NumberStyle numberStyle = new NumberStyle(reader);
                    styles.Add(numberStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "currency-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    CurrencyStyle numberStyle = new CurrencyStyle(reader);
                    styles.Add(numberStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "percentage-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    PercentageStyle percentageStyle = new PercentageStyle(reader);
                    styles.Add(percentageStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "date-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    DateStyle dateStyle = new DateStyle(reader);
                    styles.Add(dateStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "time-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    TimeStyle timeStyle = new TimeStyle(reader);
                    styles.Add(timeStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "boolean-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    BooleanStyle booleanStyle = new BooleanStyle(reader);
                    styles.Add(booleanStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0")
                {
                    NumberTextStyle numberTextStyle = new NumberTextStyle(reader);
                    styles.Add(numberTextStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ListStyle listStyle = new ListStyle(reader);
                    styles.Add(listStyle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.XmlReader.LocalName != lastElementName || reader.XmlReader.NamespaceURI != lastElementNamespace)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // IsEmptyElement covers a self-closing automatic-styles tag, which has no separate
                // end node; without it the loop would read on past the element.
                if (reader.XmlReader.LocalName == lastElementName && reader.XmlReader.NamespaceURI == lastElementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // After a subtree is captured, the reader sits on that element's end tag, so this
                // single Read moves on to the next node and skips no sibling.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns false when a style of exactly the same runtime type already has the name.
        /// Different subclasses count as different types, so styles of other types may share the
        /// name.
        /// </summary>
        private bool IsValid(Style style, string name)
        {
            for (int i = 0; i < styles.Count; i++)
            {
                if (styles[i].GetType() == style.GetType() && styles[i].Name == name)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Throws if the new name is taken by a style of the same type. Otherwise it renames the
        /// first style in the list of the same type whose name equals style.Name.
        /// </summary>
        internal void RenameStyle(Style style, string newName)
        {
            // If the style is in the list, renaming it to its current name throws, because the
            // style matches itself.
            if (!IsValid(style, newName))
            {
                throw new ArgumentException("Style with the same name already exists!");
            }

            for (int i = 0; i < styles.Count; i++)
            {
                if (styles[i] != null)
                {
                    Style currentStyle = styles[i];

                    // Matching is by type and current name, not by reference: an earlier object
                    // with the same type and name is renamed instead of the one passed in.
                    if (currentStyle.GetType() == style.GetType() && currentStyle.Name == style.Name)
                    {
                        currentStyle.Name = newName;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Page layouts and styles are copied through their own Clone methods. The raw strings are
        /// shared, and they need no copy because strings are immutable.
        /// </summary>
        public AutomaticStyles Clone()
        {
            AutomaticStyles automaticStyles = new AutomaticStyles();

            foreach (PageLayout item in pageLayouts)
            {
                automaticStyles.pageLayouts.Add(item.Clone());
            }
            foreach (Style item in styles)
            {
                automaticStyles.styles.Add(item.CloneStyle());
            }
            foreach (string item in verbatimChildren)
            {
                automaticStyles.verbatimChildren.Add(item);
            }

            return automaticStyles;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // Raw children come first, then typed styles, then page layouts, so a read-and-write
            // round trip regroups the children by kind.
            builder.Append("<office:automatic-styles>");

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                builder.Append(verbatimChildren[i]);
            }
            for (int i = 0; i < styles.Count; i++)
            {
                builder.Append(styles[i].ToString());
            }
            for (int i = 0; i < pageLayouts.Count; i++)
            {
                builder.Append(pageLayouts[i].ToString());
            }

            builder.Append("</office:automatic-styles>");

            return builder.ToString();
        }

        /// <summary>
        /// Returns the internal list itself, so additions and removals made through it change what
        /// ToString writes.
        /// </summary>
        public IList<Style> Styles
        {
            get { return styles; }
        }

        public IList<PageLayout> PageLayouts
        {
            get { return pageLayouts; }
        }
    }
}
