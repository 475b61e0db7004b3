/*
 * Models the styles part of an OpenDocument package: the font declarations, the children of
 * office:styles, and the automatic and master style blocks. The internal constructor runs Read,
 * which parses a byte buffer in one pass with an InternalXmlReader. Read hands each recognised
 * element to the constructor of its model class and stores the result in a typed list or a single
 * field. Children of office:styles that have no model are kept as raw markup in generators.
 * ToString rebuilds the document from those fields in a fixed order, Clone copies every field
 * through each element's own Clone, and RenameStyle renames a style here and then passes the
 * rename on to the automatic and master styles. The list properties return the live lists, so
 * callers change the content by editing them in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// All state lives in the fields below and is filled in completely during construction. Clone
    /// and ToString work only from these fields, so any change made through the properties shows up
    /// in both.
    /// </summary>
    public class CommonStyles
    {
        /// <summary>
        /// Font declarations from the office font-face block. ToString writes them inside
        /// office:font-face-decls only when the list is not empty.
        /// </summary>
        private IList<Font> fonts = new List<Font>();
        /// <summary>
        /// Single values: when a second line-numbering or bibliography configuration element is
        /// read, it replaces the first. Null means the element is not written.
        /// </summary>
        private LineNumberingConfiguration lineNumberingConfiguration;
        private BibliographyConfiguration bibliographyConfiguration;
        /// <summary>
        /// Each is parsed by its own class from the office automatic-styles and master-styles
        /// elements. When absent the field is null, and ToString, Clone and RenameStyle then skip
        /// it.
        /// </summary>
        private AutomaticStyles automaticStyles;
        private MasterStyles masterStyles;
        /// <summary>
        /// Named styles of every kind, in read order: style:style entries of the families that Read
        /// handles, the number-namespace data styles, and text list styles. RenameStyle and
        /// ContainsStyle tell entries apart by exact runtime type together with Name.
        /// </summary>
        private IList<Style> styles = new List<Style>();
        /// <summary>
        /// One default style per family. If a later default-style element has the same family, it
        /// overwrites the earlier one. Null means nothing is written for that family.
        /// </summary>
        private DefaultCellStyle defaultCellStyle;
        private DefaultChartStyle defaultChartStyle;
        private DefaultColumnStyle defaultColumnStyle;
        private DefaultDrawingPageStyle defaultDrawingPageStyle;
        private DefaultGraphicStyle defaultGraphicStyle;
        private DefaultParagraphStyle defaultParagraphStyle;
        private DefaultRowStyle defaultRowStyle;
        private DefaultRubyStyle defaultRubyStyle;
        private DefaultSectionStyle defaultSectionStyle;
        private DefaultTableStyle defaultTableStyle;
        private DefaultTextStyle defaultTextStyle;

        /// <summary>
        /// Levels of the text outline style. Levels from every outline-style element read are
        /// appended here. The outline-style element is written only when this list has at least one
        /// entry.
        /// </summary>
        private IList<OutlineLevelStyle> outlineLevelStyles = new List<OutlineLevelStyle>();

        /// <summary>
        /// Name written on the outline-style element. Read replaces it only when the element
        /// carries a style:name attribute; otherwise it keeps its current value, which starts as
        /// "list".
        /// </summary>
        private string listStyleName = "list";
        /// <summary>
        /// Outer XML strings of elements inside office:styles that Read does not model, including
        /// style:style elements whose family is not handled. ToString appends them unchanged just
        /// before the closing office:styles tag, so their content is kept but they move to the end
        /// of the block.
        /// </summary>
        private List<string> generators = new List<string>();
        private IList<FillImage> fillImages = new List<FillImage>();
        private IList<Hatch> hatches = new List<Hatch>();
        private IList<Marker> markers = new List<Marker>();
        private IList<StrokeDash> strokeDashes = new List<StrokeDash>();
        /// <summary>
        /// Written back inside a style:page-layout wrapper that has no attributes. Null means no
        /// page layout is written.
        /// </summary>
        private PageLayoutProperties pageLayoutProperties;

        /// <summary>
        /// Drawing fill definitions, each kind in its own list in read order. ToString writes each
        /// kind as a group, so the way kinds were interleaved in the source is not kept.
        /// </summary>
        private IList<Gradient> gradients = new List<Gradient>();
        private IList<LinearGradient> linearGradients = new List<LinearGradient>();
        private IList<RadialGradient> radialGradients = new List<RadialGradient>();
        private IList<OpacityGradient> opacityGradients = new List<OpacityGradient>();
        /// <summary>
        /// Every notes-configuration element is kept, unlike the line-numbering and bibliography
        /// configurations, which hold one value each.
        /// </summary>
        private IList<NotesConfiguration> notesConfigurations = new List<NotesConfiguration>();


        /// <summary>
        /// Creates an empty set: the lists are empty, every single-valued field is null and the
        /// outline name is "list". ToString then produces the root element with an empty
        /// office:styles.
        /// </summary>
        public CommonStyles()
        {
        }

        /// <summary>
        /// Parses at once, so the buffer must hold the complete styles XML. The document is stored
        /// on the reader that every element constructor receives.
        /// </summary>
        internal CommonStyles(byte[] buffer, Document document)
        {
            Read(buffer, document);
        }

        /// <summary>
        /// The outer loop moves node by node and looks for four top-level blocks: office:styles,
        /// automatic styles, master styles and font declarations. The inner loops for office:styles
        /// and the font block take over the reader until they reach their block's end tag. Any
        /// other top-level node is stepped over without being stored.
        /// </summary>
        private void Read(byte[] buffer, Document document)
        {
            // The stream only wraps the caller's buffer and is disposed when parsing ends. The
            // reader must not be used after this block.
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);
                // Set before the first element constructor receives the reader.
                reader.MainDocument = document;

                // When the office:styles or font loop breaks, the reader sits on that block's end
                // tag (or its self-closing start tag). This Read then moves past it.
                while (reader.Reader.Read())
                {
                    // Entering office:styles. From here the inner loop, not the outer while,
                    // advances the reader until the matching end tag.
                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.STYLES && reader.Reader.NamespaceURI == Uri.Office)
                    {
                        // Each pass tests the current node against the known element kinds, then
                        // checks for the end of office:styles, then reads one node. Branches that
                        // end with continue skip both the end test and that Read().
                        while (true)
                        {
                            // Drawing definitions: each recognised element becomes its model
                            // object and is appended to the list for its kind, keeping read order
                            // within that kind.
                            if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.FILL_IMAGE && reader.Reader.NamespaceURI == Uri.Draw)
                            {
                                FillImage fillImage = new FillImage(reader);
                                fillImages.Add(fillImage);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.MARKER && reader.Reader.NamespaceURI == Uri.Draw)
                            {
                                Marker marker = new Marker(reader);
                                markers.Add(marker);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.STROKE_DASH && reader.Reader.NamespaceURI == Uri.Draw)
                            {
                                StrokeDash strokeDash = new StrokeDash(reader);
                                strokeDashes.Add(strokeDash);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.HATCH && reader.Reader.NamespaceURI == Uri.Draw)
                            {
                                Hatch hatch = new Hatch(reader);
                                hatches.Add(hatch);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.GRADIENT && reader.Reader.NamespaceURI == Uri.Draw)
                            {
                                Gradient gradient = new Gradient(reader);
                                gradients.Add(gradient);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.OPACITY && reader.Reader.NamespaceURI == Uri.Draw)
                            {
                                OpacityGradient opacityGradient = new OpacityGradient(reader);
                                opacityGradients.Add(opacityGradient);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.LINEAR_GRADIENT && reader.Reader.NamespaceURI == Uri.SvgCompatibility)
                            {
                                // Linear and radial gradients are matched in the SVG-compatible
                                // namespace, unlike the draw-namespace elements above.
                                LinearGradient linearGradient = new LinearGradient(reader);
                                linearGradients.Add(linearGradient);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.RADIAL_GRADIENT && reader.Reader.NamespaceURI == Uri.SvgCompatibility)
                            {
                                RadialGradient radialGradient = new RadialGradient(reader);
                                radialGradients.Add(radialGradient);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.DEFAULT_STYLE && reader.Reader.NamespaceURI == Uri.Style)
                            {
                                // Default styles are dispatched by style:family. If the family is
                                // missing, empty or not among the tests below, nothing is stored,
                                // and the element is not kept in generators either.
                                string family = reader.Reader.GetAttribute(Constants.FAMILY, Uri.Style);

                                if (family != null && family.Length > 0)
                                {
                                    // This is reached only with a non-empty value, so
                                    // ParseStyleFamily never gets null or an empty string from
                                    // here.
                                    StyleFamily styleFamily = EnumUtil.ParseStyleFamily(family);

                                    if (styleFamily == StyleFamily.Text)
                                    {
                                        defaultTextStyle = new DefaultTextStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Paragraph)
                                    {
                                        defaultParagraphStyle = new DefaultParagraphStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Table)
                                    {
                                        defaultTableStyle = new DefaultTableStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Cell)
                                    {
                                        defaultCellStyle = new DefaultCellStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Column)
                                    {
                                        defaultColumnStyle = new DefaultColumnStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Row)
                                    {
                                        defaultRowStyle = new DefaultRowStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Section)
                                    {
                                        defaultSectionStyle = new DefaultSectionStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Ruby)
                                    {
                                        defaultRubyStyle = new DefaultRubyStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Graphic)
                                    {
                                        defaultGraphicStyle = new DefaultGraphicStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.Chart)
                                    {
                                        defaultChartStyle = new DefaultChartStyle(reader);
                                    }
                                    else if (styleFamily == StyleFamily.DrawingPage)
                                    {
                                        defaultDrawingPageStyle = new DefaultDrawingPageStyle(reader);
                                    }
                                }
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.STYLE && reader.Reader.NamespaceURI == Uri.Style)
                            {
                                // Named styles without a usable family attribute, or with a family
                                // not listed below, are kept in generators as raw markup.
                                string family = reader.Reader.GetAttribute(Constants.FAMILY, Uri.Style);
                                // The count is taken before dispatch; if it is unchanged
                                // afterwards, no branch matched. Example: with 5 styles stored and
                                // a family not tested below, the count stays 5, so the element is
                                // captured as raw markup.
                                int styleCount = styles.Count;

                                if (family != null && family.Length > 0)
                                {
                                    StyleFamily styleFamily = EnumUtil.ParseStyleFamily(family);

                                    if (styleFamily == StyleFamily.Text)
                                    {
                                        TextStyle textStyle = new TextStyle(reader);
                                        styles.Add(textStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Paragraph)
                                    {
                                        ParagraphStyle paragraphStyle = new ParagraphStyle(reader);
                                        styles.Add(paragraphStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Table)
                                    {
                                        TableStyle tableStyle = new TableStyle(reader);
                                        styles.Add(tableStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Cell)
                                    {
                                        CellStyle cellStyle = new CellStyle(reader);
                                        styles.Add(cellStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Column)
                                    {
                                        ColumnStyle columnStyle = new ColumnStyle(reader);
                                        styles.Add(columnStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Row)
                                    {
                                        RowStyle rowStyle = new RowStyle(reader);
                                        styles.Add(rowStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Section)
                                    {
                                        SectionStyle sectionStyle = new SectionStyle(reader);
                                        styles.Add(sectionStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Ruby)
                                    {
                                        RubyStyle rubyStyle = new RubyStyle(reader);
                                        styles.Add(rubyStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Graphic)
                                    {
                                        GraphicStyle graphicStyle = new GraphicStyle(reader);
                                        styles.Add(graphicStyle);
                                    }
                                    else if (styleFamily == StyleFamily.Chart)
                                    {
                                        ChartStyle chartStyle = new ChartStyle(reader);
                                        styles.Add(chartStyle);
                                    }
                                    else if (styleFamily == StyleFamily.DrawingPage)
                                    {
                                        DrawingPageStyle drawingPageStyle = new DrawingPageStyle(reader);
                                        styles.Add(drawingPageStyle);
                                    }
                                }

                                if (styles.Count == styleCount)
                                {
                                    // ReadOuterXml returns the element with all its children and
                                    // leaves the reader on the node after its end tag. The
                                    // continue therefore skips the Read() below, which would
                                    // otherwise pass over that next node.
                                    generators.Add(reader.Reader.ReadOuterXml());
                                    continue;
                                }
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.NUMBER_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                // Data styles from the number namespace share the styles list with
                                // the named styles. RenameStyle therefore reaches them too,
                                // matched by runtime type.
                                NumberStyle numberStyle = new NumberStyle(reader);
                                styles.Add(numberStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.CURRENCY_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                CurrencyStyle currencyStyle = new CurrencyStyle(reader);
                                styles.Add(currencyStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.PERCENTAGE_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                PercentageStyle percentageStyle = new PercentageStyle(reader);
                                styles.Add(percentageStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.DATE_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                DateStyle dateStyle = new DateStyle(reader);
                                styles.Add(dateStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.TIME_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                TimeStyle timeStyle = new TimeStyle(reader);
                                styles.Add(timeStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.BOOLEAN_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                BooleanStyle booleanStyle = new BooleanStyle(reader);
                                styles.Add(booleanStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.TEXT_STYLE && reader.Reader.NamespaceURI == Uri.Number)
                            {
                                // number:text-style becomes a NumberTextStyle, which is separate
                                // from the TextStyle created for style:style with the text family.
                                NumberTextStyle numberTextStyle = new NumberTextStyle(reader);
                                styles.Add(numberTextStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.LIST_STYLE && reader.Reader.NamespaceURI == Uri.Text)
                            {
                                // List styles go into styles as well. The outline style below is
                                // instead split into a name and a list of levels.
                                ListStyle listStyle = new ListStyle(reader);
                                styles.Add(listStyle);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.OUTLINE_STYLE && reader.Reader.NamespaceURI == Uri.Text)
                            {
                                // The name is read from the style namespace. If several
                                // outline-style elements are read, the last one with a name
                                // decides listStyleName, while all their levels end up in one
                                // list.
                                string name = reader.Reader.GetAttribute(Constants.NAME, Uri.Style);

                                if (name != null)
                                {
                                    listStyleName = name;
                                }

                                // Walks the outline-style subtree and keeps only
                                // outline-level-style children; other children are passed over.
                                // The loop stops on the end tag, or at once when the start tag is
                                // self-closing, and leaves the reader there for the office:styles
                                // end test.
                                while (true)
                                {
                                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.OUTLINE_LEVEL_STYLE && reader.Reader.NamespaceURI == Uri.Text)
                                    {
                                        OutlineLevelStyle outlineLevelStyle = new OutlineLevelStyle(reader);
                                        outlineLevelStyles.Add(outlineLevelStyle);
                                    }

                                    if (reader.Reader.LocalName == Constants.OUTLINE_STYLE && reader.Reader.NamespaceURI == Uri.Text && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true))
                                    {
                                        break;
                                    }

                                    // The break test above runs first, so this Read never moves
                                    // the reader past the outline-style end tag.
                                    reader.Reader.Read();
                                }
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.PAGE_LAYOUT && reader.Reader.NamespaceURI == Uri.Style)
                            {
                                // Same pattern for page-layout: only page-layout-properties is
                                // modeled. The page-layout's own attributes and its other children
                                // are read over and not kept.
                                while (true)
                                {
                                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.PAGE_LAYOUT_PROPERTIES && reader.Reader.NamespaceURI == Uri.Style)
                                    {
                                        // A later properties element, in this page layout or in
                                        // another one, overwrites the earlier one.
                                        pageLayoutProperties = new PageLayoutProperties(reader);
                                    }

                                    if (reader.Reader.LocalName == Constants.PAGE_LAYOUT && reader.Reader.NamespaceURI == Uri.Style && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true))
                                    {
                                        break;
                                    }

                                    reader.Reader.Read();
                                }
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.NOTES_CONFIGURATION && reader.Reader.NamespaceURI == Uri.Text)
                            {
                                NotesConfiguration notesConfiguration = new NotesConfiguration(reader);
                                notesConfigurations.Add(notesConfiguration);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.LINE_NUMBERING_CONFIGURATION && reader.Reader.NamespaceURI == Uri.Text)
                            {
                                lineNumberingConfiguration = new LineNumberingConfiguration(reader);
                            }
                            else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.BIBLIOGRAPHY_CONFIGURATION && reader.Reader.NamespaceURI == Uri.Text)
                            {
                                bibliographyConfiguration = new BibliographyConfiguration(reader);
                            }
                            else if (reader.Reader.IsStartElement() && (reader.Reader.LocalName != Constants.STYLES || reader.Reader.NamespaceURI != Uri.Office))
                            {
                                generators.Add(reader.Reader.ReadOuterXml());
                                continue;
                            }

                            // Ends the block at the closing office:styles tag. For a self-closing
                            // office:styles, no branch matches on the first pass and this test
                            // breaks at once, leaving every collection empty.
                            if (reader.Reader.LocalName == Constants.STYLES && reader.Reader.NamespaceURI == Uri.Office && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true))
                            {
                                break;
                            }

                            // Moves to the next node, whether a child, text, whitespace or end
                            // tag. Nodes that are not start elements fail every test and are
                            // passed over.
                            reader.Reader.Read();
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.AUTOMATIC_STYLES && reader.Reader.NamespaceURI == Uri.Office)
                    {
                        // Automatic and master styles are each parsed as one block by their own
                        // class. If such a block appears again, the new object replaces the
                        // earlier one.
                        automaticStyles = new AutomaticStyles(reader);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.MASTER_STYLES && reader.Reader.NamespaceURI == Uri.Office)
                    {
                        masterStyles = new MasterStyles(reader);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.FONT_DECLARATIONS && reader.Reader.NamespaceURI == Uri.Office)
                    {
                        // Collects font-face declarations until the end tag (or self-closing start
                        // tag) of the declarations block. Other nodes inside the block are passed
                        // over.
                        while (true)
                        {
                            if (reader.Reader.IsStartElement() && reader.Reader.LocalName == Constants.FONT_DECLARATION && reader.Reader.NamespaceURI == Uri.Style)
                            {
                                Font font = new Font(reader);
                                fonts.Add(font);
                            }

                            if (reader.Reader.LocalName == Constants.FONT_DECLARATIONS && reader.Reader.NamespaceURI == Uri.Office && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true))
                            {
                                break;
                            }

                            reader.Reader.Read();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when the name is free, meaning no entry of exactly the same runtime type as
        /// style already has newName. Entries of other types may share the name, so a
        /// ParagraphStyle and a TextStyle can both be called "Body". Because types are compared
        /// with GetType, an instance of a derived type does not count as the same type.
        /// </summary>
        private bool ContainsStyle(Style style, string newName)
        {
            for (int i = 0; i < styles.Count; i++)
            {
                if (styles[i].GetType() == style.GetType())
                {
                    if (styles[i].Name == newName)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Throws ArgumentException before changing anything when newName is taken. This includes
        /// newName equal to the current name when that style is held in this list, because its own
        /// entry matches. Otherwise the local entry is renamed first, and the call is then passed
        /// to the automatic and master styles when they are present.
        /// </summary>
        internal void RenameStyle(Style style, string newName)
        {
            bool exist = ContainsStyle(style, newName);

            if (!exist)
            {
                throw new ArgumentException("The new style name is not available");
            }

            // Only the first style of the same type whose Name equals the old name is renamed.
            for (int i = 0; i < styles.Count; i++)
            {
                if (styles[i] != null)
                {
                    // Matching uses style.Name as it is now. If style is the very instance held in
                    // the list, its Name becomes newName here, so the automatic and master style
                    // calls below receive an object that already carries the new name.
                    if (styles[i].GetType() == style.GetType() && styles[i].Name == style.Name)
                    {
                        styles[i].Name = newName;
                        break;
                    }
                }
            }

            // When no entry matched, for example for a style held only among the automatic styles,
            // nothing here changes and the rename still reaches the other collections.
            if (automaticStyles != null)
            {
                automaticStyles.RenameStyle(style, newName);
            }

            if (masterStyles != null)
            {
                masterStyles.RenameStyle(style, newName);
            }
        }

        /// <summary>
        /// Builds a separate copy field by field: every list element and every non-null single
        /// object goes through its own Clone (CloneStyle for named styles), and null fields stay
        /// null. The raw generator strings are shared, which does not matter because .NET strings
        /// cannot be changed.
        /// </summary>
        public CommonStyles Clone()
        {
            CommonStyles copy = new CommonStyles();

            foreach (Font font in fonts)
            {
                copy.fonts.Add(font.Clone());
            }

            foreach (Style style in styles)
            {
                copy.styles.Add(style.CloneStyle());
            }

            // Copied explicitly because the new instance starts with "list".
            copy.listStyleName = listStyleName;

            foreach (string generator in generators)
            {
                copy.generators.Add(generator);
            }

            if (pageLayoutProperties != null)
            {
                copy.pageLayoutProperties = pageLayoutProperties.Clone();
            }

            foreach (OutlineLevelStyle outlineLevelStyle in outlineLevelStyles)
            {
                copy.outlineLevelStyles.Add(outlineLevelStyle.Clone());
            }

            foreach (FillImage fillImage in fillImages)
            {
                copy.fillImages.Add(fillImage.Clone());
            }

            foreach (Hatch hatch in hatches)
            {
                copy.hatches.Add(hatch.Clone());
            }

            foreach (Marker marker in markers)
            {
                copy.markers.Add(marker.Clone());
            }

            foreach (StrokeDash strokeDashe in strokeDashes)
            {
                copy.strokeDashes.Add(strokeDashe.Clone());
            }

            foreach (Gradient gradient in gradients)
            {
                copy.gradients.Add(gradient.Clone());
            }

            foreach (OpacityGradient opacityGradient in opacityGradients)
            {
                copy.opacityGradients.Add(opacityGradient.Clone());
            }

            foreach (LinearGradient linearGradient in linearGradients)
            {
                copy.linearGradients.Add(linearGradient.Clone());
            }

            foreach (RadialGradient radialGradient in radialGradients)
            {
                copy.radialGradients.Add(radialGradient.Clone());
            }

            foreach (NotesConfiguration notesConfiguration in notesConfigurations)
            {
                copy.notesConfigurations.Add(notesConfiguration.Clone());
            }

            if (lineNumberingConfiguration != null)
            {
                copy.lineNumberingConfiguration = lineNumberingConfiguration.Clone();
            }

            if (bibliographyConfiguration != null)
            {
                copy.bibliographyConfiguration = bibliographyConfiguration.Clone();
            }

            if (automaticStyles != null)
            {
                copy.automaticStyles = automaticStyles.Clone();
            }

            if (masterStyles != null)
            {
                copy.masterStyles = masterStyles.Clone();
            }

            if (defaultCellStyle != null)
            {
                copy.defaultCellStyle = defaultCellStyle.Clone();
            }

            if (defaultChartStyle != null)
            {
                copy.defaultChartStyle = defaultChartStyle.Clone();
            }

            if (defaultColumnStyle != null)
            {
                copy.defaultColumnStyle = defaultColumnStyle.Clone();
            }

            if (defaultDrawingPageStyle != null)
            {
                copy.defaultDrawingPageStyle = defaultDrawingPageStyle.Clone();
            }

            if (defaultGraphicStyle != null)
            {
                copy.defaultGraphicStyle = defaultGraphicStyle.Clone();
            }

            if (defaultParagraphStyle != null)
            {
                copy.defaultParagraphStyle = defaultParagraphStyle.Clone();
            }

            if (defaultRowStyle != null)
            {
                copy.defaultRowStyle = defaultRowStyle.Clone();
            }

            if (defaultRubyStyle != null)
            {
                copy.defaultRubyStyle = defaultRubyStyle.Clone();
            }

            if (defaultSectionStyle != null)
            {
                copy.defaultSectionStyle = defaultSectionStyle.Clone();
            }

            if (defaultTableStyle != null)
            {
                copy.defaultTableStyle = defaultTableStyle.Clone();
            }

            if (defaultTextStyle != null)
            {
                copy.defaultTextStyle = defaultTextStyle.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Builds the whole styles document as one string, in a fixed order that does not depend on
        /// read order. Font declarations come first. Then office:styles holds drawing definitions,
        /// default styles, named styles, the outline, the page layout, configurations and raw
        /// elements. The automatic and master style blocks come last.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            // The root declares a fixed set of namespace prefixes and stamps office:version 1.2.
            // Read does not keep the version from the input.
            str += "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-styles " + "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " + "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" " + "xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" " + "xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" " + "xmlns:xlink=\"http://www.w3.org/1999/xlink\" " + "xmlns:number=\"urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0\" " + "xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" " + "xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" " + "xmlns:form=\"urn:oasis:names:tc:opendocument:xmlns:form:1.0\" " + "xmlns:xforms=\"http://www.w3.org/2002/xforms\" " + "xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" " + "xmlns:dc=\"http://purl.org/dc/elements/1.1/\" " + "xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" " + "xmlns:script=\"urn:oasis:names:tc:opendocument:xmlns:script:1.0\" " + "xmlns:ooo=\"http://openoffice.org/2004/office\" " + "xmlns:ooow=\"http://openoffice.org/2004/writer\" " + "xmlns:oooc=\"http://openoffice.org/2004/calc\" " + "xmlns:dom=\"http://www.w3.org/2001/xml-events\" " + "xmlns:of=\"urn:oasis:names:tc:opendocument:xmlns:of:1.2\" " + "xmlns:dr3d=\"urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0\" " + "xmlns:chart=\"urn:oasis:names:tc:opendocument:xmlns:chart:1.0\" " + "xmlns:loext=\"urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0\" " + "xmlns:drawooo=\"http://openoffice.org/2010/draw\" " + "xmlns:officeooo=\"http://openoffice.org/2009/office\" " + "xmlns:css3t=\"http://www.w3.org/TR/css3-text/\" " + "xmlns:grddl=\"http://www.w3.org/2003/g/data-view#\" " + "xmlns:calcext=\"urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0\" " + "xmlns:tableooo=\"http://openoffice.org/2009/table\" " + "xmlns:field=\"urn:openoffice:names:experimental:ooo-ms-interop:xmlns:field:1.0\" " + "office:version=\"1.2\">";

            // When there are no fonts, the declarations block is left out rather than written
            // empty.
            if (fonts.Count > 0)
            {
                str += "<office:font-face-decls>";
                for (int i = 0; i < fonts.Count; i++)
                {
                    str += fonts[i].ToString();
                }
                str += "</office:font-face-decls>";
            }

            str += "<office:styles>";

            // Drawing definitions are grouped by kind in this order. Gradients therefore always
            // come before linear gradients, and so on, whatever order they were read in.
            for (int i = 0; i < gradients.Count; i++)
            {
                str += gradients[i].ToString();
            }

            for (int i = 0; i < linearGradients.Count; i++)
            {
                str += linearGradients[i].ToString();
            }

            for (int i = 0; i < radialGradients.Count; i++)
            {
                str += radialGradients[i].ToString();
            }

            for (int i = 0; i < hatches.Count; i++)
            {
                str += hatches[i].ToString();
            }

            for (int i = 0; i < fillImages.Count; i++)
            {
                str += fillImages[i].ToString();
            }

            for (int i = 0; i < markers.Count; i++)
            {
                str += markers[i].ToString();
            }

            for (int i = 0; i < strokeDashes.Count; i++)
            {
                str += strokeDashes[i].ToString();
            }

            for (int i = 0; i < opacityGradients.Count; i++)
            {
                str += opacityGradients[i].ToString();
            }

            // Default styles follow in a fixed family order, each written only when set.
            if (defaultGraphicStyle != null)
            {
                str += defaultGraphicStyle.ToString();
            }

            if (defaultParagraphStyle != null)
            {
                str += defaultParagraphStyle.ToString();
            }

            if (defaultTextStyle != null)
            {
                str += defaultTextStyle.ToString();
            }

            if (defaultSectionStyle != null)
            {
                str += defaultSectionStyle.ToString();
            }

            if (defaultRubyStyle != null)
            {
                str += defaultRubyStyle.ToString();
            }

            if (defaultTableStyle != null)
            {
                str += defaultTableStyle.ToString();
            }

            if (defaultColumnStyle != null)
            {
                str += defaultColumnStyle.ToString();
            }

            if (defaultRowStyle != null)
            {
                str += defaultRowStyle.ToString();
            }

            if (defaultCellStyle != null)
            {
                str += defaultCellStyle.ToString();
            }

            if (defaultChartStyle != null)
            {
                str += defaultChartStyle.ToString();
            }

            if (defaultDrawingPageStyle != null)
            {
                str += defaultDrawingPageStyle.ToString();
            }

            // Named and data styles are written in list order, so an entry's position in Styles
            // decides its place in the output.
            for (int i = 0; i < styles.Count; i++)
            {
                str += styles[i].ToString();
            }

            if (outlineLevelStyles.Count > 0)
            {
                // listStyleName is escaped because it becomes attribute text. The levels are
                // written by their own ToString.
                str += "<text:outline-style style:name=\"" + Util.EncodeEscapeCharacters(listStyleName) + "\">";

                for (int i = 0; i < outlineLevelStyles.Count; i++)
                {
                    str += outlineLevelStyles[i].ToString();
                }

                str += "</text:outline-style>";
            }

            if (pageLayoutProperties != null)
            {
                str += "<style:page-layout>";
                str += pageLayoutProperties.ToString();
                str += "</style:page-layout>";
            }

            for (int i = 0; i < notesConfigurations.Count; i++)
            {
                str += notesConfigurations[i].ToString();
            }

            if (bibliographyConfiguration != null)
            {
                str += bibliographyConfiguration.ToString();
            }

            if (lineNumberingConfiguration != null)
            {
                str += lineNumberingConfiguration.ToString();
            }

            // Raw elements are appended without escaping, since they are already markup, and come
            // after every modeled child.
            for (int i = 0; i < generators.Count; i++)
            {
                str += generators[i];
            }

            str += "</office:styles>";

            if (automaticStyles != null)
            {
                // No wrapper is added here, so the automatic and master style objects write their
                // entire blocks.
                str += automaticStyles.ToString();
            }

            if (masterStyles != null)
            {
                str += masterStyles.ToString();
            }

            str += "</office:document-styles>";

            return str;
        }

        /// <summary>
        /// Returns the live list, not a copy: adding or removing entries changes what ToString and
        /// Clone see. The list itself cannot be replaced, only edited.
        /// </summary>
        public IList<Font> Fonts
        {
            get
            {
                return fonts;
            }
        }

        /// <summary>
        /// Live list. Adding a style whose type and name already exist is not checked here, unlike
        /// in RenameStyle.
        /// </summary>
        public IList<Style> Styles
        {
            get
            {
                return styles;
            }
        }

        public IList<OutlineLevelStyle> OutlineLevelStyles
        {
            get
            {
                return outlineLevelStyles;
            }
        }

        /// <summary>
        /// Setting null drops the block from ToString output and from renames.
        /// </summary>
        public AutomaticStyles AutomaticStyles
        {
            get
            {
                return automaticStyles;
            }
            set
            {
                automaticStyles = value;
            }
        }

        public MasterStyles MasterStyles
        {
            get
            {
                return masterStyles;
            }
            set
            {
                masterStyles = value;
            }
        }

        /// <summary>
        /// This and the other list properties below return live lists; edits change the serialized
        /// output directly.
        /// </summary>
        public IList<FillImage> FillImages
        {
            get
            {
                return fillImages;
            }
        }

        public IList<Hatch> Hatchs
        {
            get
            {
                return hatches;
            }
        }

        public IList<Marker> Markers
        {
            get
            {
                return markers;
            }
        }

        public IList<StrokeDash> StrokeDashs
        {
            get
            {
                return strokeDashes;
            }
        }

        public IList<Gradient> Gradients
        {
            get
            {
                return gradients;
            }
        }

        public IList<OpacityGradient> OpacityGradients
        {
            get
            {
                return opacityGradients;
            }
        }

        public IList<LinearGradient> LinearGradients
        {
            get
            {
                return linearGradients;
            }
        }

        public IList<RadialGradient> RadialGradients
        {
            get
            {
                return radialGradients;
            }
        }

        public IList<NotesConfiguration> NotesConfigurations
        {
            get
            {
                return notesConfigurations;
            }
        }

        /// <summary>
        /// Setting null drops the element from output; a new value replaces the one that was read.
        /// </summary>
        public LineNumberingConfiguration LineNumberingConfiguration
        {
            get
            {
                return lineNumberingConfiguration;
            }
            set
            {
                lineNumberingConfiguration = value;
            }
        }

        public BibliographyConfiguration BibliographyConfiguration
        {
            get
            {
                return bibliographyConfiguration;
            }
            set
            {
                bibliographyConfiguration = value;
            }
        }

        /// <summary>
        /// This and the other default-style setters below replace the single default for one
        /// family; null leaves that family out of the output.
        /// </summary>
        public DefaultCellStyle DefaultCellStyle
        {
            get
            {
                return defaultCellStyle;
            }
            set
            {
                defaultCellStyle = value;
            }
        }

        public DefaultChartStyle DefaultChartStyle
        {
            get
            {
                return defaultChartStyle;
            }
            set
            {
                defaultChartStyle = value;
            }
        }

        public DefaultColumnStyle DefaultColumnStyle
        {
            get
            {
                return defaultColumnStyle;
            }
            set
            {
                defaultColumnStyle = value;
            }
        }

        public DefaultDrawingPageStyle DefaultDrawingPageStyle
        {
            get
            {
                return defaultDrawingPageStyle;
            }
            set
            {
                defaultDrawingPageStyle = value;
            }
        }

        public DefaultGraphicStyle DefaultGraphicStyle
        {
            get
            {
                return defaultGraphicStyle;
            }
            set
            {
                defaultGraphicStyle = value;
            }
        }

        public DefaultParagraphStyle DefaultParagraphStyle
        {
            get
            {
                return defaultParagraphStyle;
            }
            set
            {
                defaultParagraphStyle = value;
            }
        }

        public DefaultRowStyle DefaultRowStyle
        {
            get
            {
                return defaultRowStyle;
            }
            set
            {
                defaultRowStyle = value;
            }
        }

        public DefaultRubyStyle DefaultRubyStyle
        {
            get
            {
                return defaultRubyStyle;
            }
            set
            {
                defaultRubyStyle = value;
            }
        }

        public DefaultSectionStyle DefaultSectionStyle
        {
            get
            {
                return defaultSectionStyle;
            }
            set
            {
                defaultSectionStyle = value;
            }
        }

        public DefaultTableStyle DefaultTableStyle
        {
            get
            {
                return defaultTableStyle;
            }
            set
            {
                defaultTableStyle = value;
            }
        }

        public DefaultTextStyle DefaultTextStyle
        {
            get
            {
                return defaultTextStyle;
            }
            set
            {
                defaultTextStyle = value;
            }
        }
    }
}
