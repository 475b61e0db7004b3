/*
 * Holds the table-cell formatting of an OpenDocument cell style: background, borders and their
 * line widths, padding, margins, text direction and orientation, wrapping, protection, rotation
 * and number display, plus an optional nested background image and fill. An instance is either
 * built empty and filled through its properties, or built from an ExtendedXMLReader positioned on
 * a style:table-cell-properties element. In that case Parse reads the element's attributes first,
 * then walks the child nodes up to the element's end. ToString writes the same data back as one
 * table-cell-properties element and leaves out anything still at its unset marker (null, None, -1
 * or false). Clone produces a second instance with its borders and background objects cloned, and
 * the enum values are mapped to and from attribute text through the Ods helpers in both
 * directions.
 */
namespace Independentsoft.Office.Odf.Styles
{
    ///<summary>
    ///Describes cell properties
    ///</summary>
    public class CellProperties
    {
        /// <summary>
        /// Null until set or parsed; null means ToString omits fo:background-color.
        /// </summary>
        string backgroundColor;
        /// <summary>
        /// None marks "not set": Parse keeps it when the attribute is missing or empty, and
        /// ToString writes style:vertical-align only for other values.
        /// </summary>
        CellVerticalAlignment verticalAlignment = CellVerticalAlignment.None;
        /// <summary>
        /// When non-null, this single all-sides border wins in ToString: the four per-side borders
        /// below are then not written at all, even if they are set.
        /// </summary>
        Border border;
        /// <summary>
        /// Per-side borders are written only when border is null. If any one of the four is
        /// non-null, the others are written as "none", so setting only leftBorder produces
        /// border-left plus "none" on the right, top and bottom.
        /// </summary>
        Border leftBorder;
        Border rightBorder;
        Border topBorder;
        Border bottomBorder;
        /// <summary>
        /// Unlike borders, line widths are written independently: the all-sides value and each
        /// per-side value appear whenever they are non-null.
        /// </summary>
        BorderLineWidth borderLineWidth;
        BorderLineWidth leftBorderLineWidth;
        BorderLineWidth rightBorderLineWidth;
        BorderLineWidth topBorderLineWidth;
        BorderLineWidth bottomBorderLineWidth;
        /// <summary>
        /// The padding and margin fields follow one pattern: each is read from its own fo:
        /// attribute and written back only when non-null, with no precedence between the all-sides
        /// and per-side values.
        /// </summary>
        Size padding;
        Size leftPadding;
        Size rightPadding;
        Size topPadding;
        Size bottomPadding;
        Size margin;
        Size leftMargin;
        Size rightMargin;
        Size topMargin;
        Size bottomMargin;
        /// <summary>
        /// The enum fields below use None as the unset marker; it is kept on parse when the
        /// attribute is absent or empty, and it is skipped on output.
        /// </summary>
        TextAlignmentSource textAlignmentSource = Odf.Styles.TextAlignmentSource.None;
        Direction direction = Odf.Styles.Direction.None;
        VerticalGlyphOrientation verticalGlyphOrientation = Odf.Styles.VerticalGlyphOrientation.None;
        /// <summary>
        /// These flags are written only when true, so a parsed "false" and a missing attribute end
        /// in the same state and both produce no attribute.
        /// </summary>
        bool shrinkToFit;
        bool repeatContent;
        /// <summary>
        /// -1 marks "not set". ToString writes style:decimal-places only when the value is greater
        /// than -1, so 0 is written as "0" while -1 and anything below it are dropped.
        /// </summary>
        int decimalPlaces = -1;
        bool printContent;
        CellProtectType cellProtect = Odf.Styles.CellProtectType.None;
        RotationAlignment rotationAlignment = Odf.Styles.RotationAlignment.None;
        /// <summary>
        /// Uses the same -1 marker as decimalPlaces: only angles above -1 are written, so 0 is kept
        /// and a negative angle is never output.
        /// </summary>
        int rotationAngle = -1;
        /// <summary>
        /// Parse sets this only when fo:wrap-option is exactly "wrap"; any other value, including
        /// "no-wrap", leaves it false, and ToString writes the attribute only when it is true.
        /// </summary>
        bool enableWrap;
        /// <summary>
        /// Stored as raw text; Parse assigns it straight from the attribute, so it is null when the
        /// attribute is absent.
        /// </summary>
        string shadow;
        WritingMode writingMode = Odf.Styles.WritingMode.None;
        /// <summary>
        /// These are nested child elements rather than attributes; ToString writes them inside the
        /// element, the fill before the image.
        /// </summary>
        BackgroundImage backgroundImage;
        BackgroundFill backgroundFill;

        /// <summary>
        /// Specifies the vertical alignment of the text dependent on the height of the text area.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment
        {
            get { return verticalAlignment; }
            set { verticalAlignment = value; }
        }
        /// <summary>
        /// Specifies the background color of the cell.
        /// </summary>
        public string BackgroundColor
        {
            // Passed through Util.Encode on output, the same as Shadow, so it holds the attribute
            // text as it should read after that call.
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }
        /// <summary>
        /// Specifies all sides of the cell.
        /// </summary>
        public Border Border
        {
            // Setting a non-null border hides any per-side borders on output, whatever they hold.
            get { return border; }
            set { border = value; }
        }
        /// <summary>
        /// Specifies left side of the cell.
        /// </summary>
        public Border LeftBorder
        {
            get { return leftBorder; }
            set { leftBorder = value; }
        }
        /// <summary>
        /// Specifies right side of the cell.
        /// </summary>
        public Border RightBorder
        {
            get { return rightBorder; }
            set { rightBorder = value; }
        }
        /// <summary>
        /// Specifies top side of the cell.
        /// </summary>
        public Border TopBorder
        {
            get { return topBorder; }
            set { topBorder = value; }
        }
        /// <summary>
        /// Specifies bottom side of the cell.
        /// </summary>
        public Border BottomBorder
        {
            get { return bottomBorder; }
            set { bottomBorder = value; }
        }
        /// <summary>
        /// Specifies all sides of the cell border line width.
        /// </summary>
        public BorderLineWidth BorderLineWidth
        {
            get { return borderLineWidth; }
            set { borderLineWidth = value; }
        }
        /// <summary>
        /// Specifies left side of the cell border line width.
        /// </summary>
        public BorderLineWidth LeftBorderLineWidth
        {
            get { return leftBorderLineWidth; }
            set { leftBorderLineWidth = value; }
        }
        /// <summary>
        /// Specifies right side of the cell border line width.
        /// </summary>
        public BorderLineWidth RightBorderLineWidth
        {
            get { return rightBorderLineWidth; }
            set { rightBorderLineWidth = value; }
        }
        /// <summary>
        /// Specifies top side of the cell border line width.
        /// </summary>
        public BorderLineWidth TopBorderLineWidth
        {
            get { return topBorderLineWidth; }
            set { topBorderLineWidth = value; }
        }
        /// <summary>
        /// Specifies bottom side of the cell border line width.
        /// </summary>
        public BorderLineWidth BottomBorderLineWidth
        {
            get { return bottomBorderLineWidth; }
            set { bottomBorderLineWidth = value; }
        }
        /// <summary>
        /// Specifies all sides of the cell padding.
        /// </summary>
        public Size Padding
        {
            // Written as fo:padding alongside any per-side padding; setting it does not clear or
            // override the per-side values.
            get { return padding; }
            set { padding = value; }
        }
        /// <summary>
        /// Specifies left side of the cell padding.
        /// </summary>
        public Size LeftPadding
        {
            get { return leftPadding; }
            set { leftPadding = value; }
        }
        /// <summary>
        /// Specifies right side of the cell padding.
        /// </summary>
        public Size RightPadding
        {
            get { return rightPadding; }
            set { rightPadding = value; }
        }
        /// <summary>
        /// Specifies top side of the cell padding.
        /// </summary>
        public Size TopPadding
        {
            get { return topPadding; }
            set { topPadding = value; }
        }
        /// <summary>
        /// Specifies bottom side of the cell padding.
        /// </summary>
        public Size BottomPadding
        {
            get { return bottomPadding; }
            set { bottomPadding = value; }
        }
        /// <summary>
        /// Specifies all sides of the margin around the cell.
        /// </summary>
        public Size Margin
        {
            // Written as fo:margin alongside any per-side margins; neither clears the other.
            get { return margin; }
            set { margin = value; }
        }
        /// <summary>
        /// Specifies left side of the margin around the cell.
        /// </summary>
        public Size LeftMargin
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }
        /// <summary>
        /// Specifies right side of the margin around the cell.
        /// </summary>
        public Size RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }
        /// <summary>
        /// Specifies top side of the margin around the cell.
        /// </summary>
        public Size TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }
        /// <summary>
        /// Specifies bottom side of the margin around the cell.
        /// </summary>
        public Size BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }
        /// <summary>
        /// Identifies the alignment of text to the first tab stop if the text that was entered exceeds the width of the cell.
        /// </summary>
        public TextAlignmentSource TextAlignmentSource
        {
            get { return textAlignmentSource; }
            set { textAlignmentSource = value; }
        }
        /// <summary>
        /// Controls whether the text is displayed left to right or right to left.
        /// </summary>
        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        /// <summary>
        /// Specifies the orientation of the display of text glyphs within the cell.
        /// </summary>
        public VerticalGlyphOrientation VerticalGlyphOrientation
        {
            get { return verticalGlyphOrientation; }
            set { verticalGlyphOrientation = value; }
        }
        /// <summary>
        /// Describes whether text will be shrink to fit cell width.
        /// </summary>
        public bool ShrinkToFit
        {
            get { return shrinkToFit; }
            set { shrinkToFit = value; }
        }
        /// <summary>
        /// Describes whether cell is automatically extended with spaces when the text is too short.
        /// </summary>
        public bool RepeatContent
        {
            get { return repeatContent; }
            set { repeatContent = value; }
        }
        /// <summary>
        /// Specifies the number of decimal places that are displayed for numbers in a spreadsheet cell.
        /// </summary>
        public int DecimalPlaces
        {
            // There is no range check: any value can be stored, but only values above -1 reach the
            // output, so assign -1 to clear it.
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }
        /// <summary>
        /// Describes whether the content of the cell can be printed.
        /// </summary>
        public bool PrintContent
        {
            get { return printContent; }
            set { printContent = value; }
        }
        /// <summary>
        /// Describes the cell is protected and must never be changed, duplicated, moved and deleted.
        /// </summary>
        public CellProtectType CellProtect
        {
            get { return cellProtect; }
            set { cellProtect = value; }
        }
        /// <summary>
        /// Describes the alignment of the rotation area within the cell.
        /// </summary>
        public RotationAlignment RotationAlignment
        {
            get { return rotationAlignment; }
            set { rotationAlignment = value; }
        }
        /// <summary>
        /// Defines the extent to which the cell content is rotated out of its default rendering direction.
        /// </summary>
        public int RotationAngle
        {
            // As with DecimalPlaces, there is no range check on set, and -1 removes the angle from
            // the output.
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }
        /// <summary>
        /// Defines if the cell should permit the contained cell paragraphs to be automatically wrapped across lines within a cell.
        /// </summary>
        public bool EnableWrap
        {
            get { return enableWrap; }
            set { enableWrap = value; }
        }
        /// <summary>
        /// Specifies the offset and the color of the shadow that applies to the cell.
        /// </summary>
        public string Shadow
        {
            // Output passes this through Util.Encode, and a non-null empty string still produces
            // an empty style:shadow attribute.
            get { return shadow; }
            set { shadow = value; }
        }
        /// <summary>
        /// Specifies the flow direction of text within a cell.
        /// </summary>
        public WritingMode WritingMode
        {
            get { return writingMode; }
            set { writingMode = value; }
        }
        /// <summary>
        /// Defines the background image of the cell.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            // Setting this to null removes the nested image element from the output; a non-null
            // value is written through its own ToString.
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }
        /// <summary>
        /// Defines the background fill of the cell.
        /// </summary>
        public BackgroundFill BackgroundFill
        {
            // Setting this to null removes the nested background element from the output; a
            // non-null value is written through its own ToString.
            get { return backgroundFill; }
            set { backgroundFill = value; }
        }

        /// <summary>
        /// Creates new instance of the CellProperties class.
        /// </summary>
        public CellProperties()
        {

        }

        /// <summary>
        /// The reader must sit on the style:table-cell-properties start element. Attributes are
        /// read from the current node, and the child loop stops only at that element's end tag, or
        /// at the element itself when it is empty.
        /// </summary>
        internal CellProperties(ExtendedXMLReader reader)
        {
            // All parsing happens inside the constructor, so the instance is complete once
            // construction returns, with the reader left on the element's end tag or on the empty
            // element itself.
            Parse(reader);
        }

        ///<summary>
        ///Parses cell properties
        ///</summary>
        private void Parse(ExtendedXMLReader reader)
        {
            // These two values are used only to recognise this element's own closing node in the
            // child loop below.
            string elementName = "table-cell-properties";
            string ns          = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // Every attribute block follows one rule. GetAttribute is called with the attribute's
            // namespace, and the field changes only when the value is present and non-empty, so
            // fo:background-color="" leaves backgroundColor null. All attributes must be read
            // here, before the loop below calls Read and moves the reader off the element.
            if(reader.Reader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                backgroundColor = reader.Reader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            }

            if(reader.Reader.GetAttribute("vertical-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("vertical-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                // Ods.GetCellVerticalAlignment maps the attribute text to the enum value.
                verticalAlignment = Ods.GetCellVerticalAlignment(reader.Reader.GetAttribute("vertical-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }

            // The border attributes are looked up in the XSL-FO compatible namespace, while the
            // line widths below use the style namespace. A lookup with the wrong namespace returns
            // null, and the value is skipped.
            if(reader.Reader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                // The Border string constructor turns the shorthand text into an object; each
                // per-side border is parsed the same way, independently of border.
                border = new Border(reader.Reader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                leftBorder = new Border(reader.Reader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                rightBorder = new Border(reader.Reader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                topBorder = new Border(reader.Reader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                bottomBorder = new Border(reader.Reader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }


            // Border line widths are read from the style namespace and built into BorderLineWidth
            // objects from their raw text.
            if(reader.Reader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                borderLineWidth = new BorderLineWidth(reader.Reader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                leftBorderLineWidth = new BorderLineWidth(reader.Reader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                rightBorderLineWidth = new BorderLineWidth(reader.Reader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                topBorderLineWidth = new BorderLineWidth(reader.Reader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                bottomBorderLineWidth = new BorderLineWidth(reader.Reader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }

            // Padding and margin values are passed to the Size string constructor, which handles
            // the length text.
            if(reader.Reader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                padding = new Size(reader.Reader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                leftPadding = new Size(reader.Reader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                rightPadding = new Size(reader.Reader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                topPadding = new Size(reader.Reader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                bottomPadding = new Size(reader.Reader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }

            if(reader.Reader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                margin = new Size(reader.Reader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                leftMargin = new Size(reader.Reader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                rightMargin = new Size(reader.Reader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                topMargin = new Size(reader.Reader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }
            if(reader.Reader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") != null && reader.Reader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0").Length > 0)
            {
                bottomMargin = new Size(reader.Reader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
            }

            // Enum-valued attributes go through the matching Ods.Get helper; the fields keep None
            // when the attribute is missing or empty.
            if(reader.Reader.GetAttribute("text-align-source", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("text-align-source", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                textAlignmentSource = Ods.GetTextAlignmentSource(reader.Reader.GetAttribute("text-align-source", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("direction", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("direction", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                direction = Ods.GetDirection(reader.Reader.GetAttribute("direction", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("glyph-orientation-vertical", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("glyph-orientation-vertical", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                verticalGlyphOrientation = Ods.GetVerticalGlyphOrientation(reader.Reader.GetAttribute("glyph-orientation-vertical", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }

            if(reader.Reader.GetAttribute("shrink-to-fit", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("shrink-to-fit", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                // Util.ToBoolean does the conversion, and its result replaces the default false.
                shrinkToFit = Util.ToBoolean(reader.Reader.GetAttribute("shrink-to-fit", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("repeat-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("repeat-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                repeatContent = Util.ToBoolean(reader.Reader.GetAttribute("repeat-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                // Util.ToInt32 converts the text, and the result replaces the -1 marker: "2"
                // becomes 2, and ToString then writes it back.
                decimalPlaces = Util.ToInt32(reader.Reader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("print-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("print-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                printContent = Util.ToBoolean(reader.Reader.GetAttribute("print-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("cell-protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("cell-protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                // cell-protect is mapped through Ods.GetCellProtectType; without the attribute the
                // field stays None and is not written.
                cellProtect = Ods.GetCellProtectType(reader.Reader.GetAttribute("cell-protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("rotation-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("rotation-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                rotationAlignment = Ods.GetRotationAlignment(reader.Reader.GetAttribute("rotation-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }
            if(reader.Reader.GetAttribute("rotation-angle", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("rotation-angle", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                // rotation-angle is stored through Util.ToInt32, so the field only ever holds a
                // whole number.
                rotationAngle = Util.ToInt32(reader.Reader.GetAttribute("rotation-angle", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }

            // Unlike the other attributes, shadow has no presence check. A missing attribute gives
            // null, and an empty attribute gives an empty string, which ToString writes back as
            // style:shadow="".
            shadow                       = reader.Reader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 

            // This is an exact, case-sensitive comparison with "wrap". A missing attribute returns
            // null and fails the comparison, leaving enableWrap false.
            if(reader.Reader.GetAttribute("wrap-option", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0") == "wrap")
            {
                enableWrap = true;
            }

            if(reader.Reader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") != null && reader.Reader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0").Length > 0)
            {
                writingMode = Ods.GetWritingMode(reader.Reader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
            }

            // Walks forward node by node, starting on the element itself, and picks up the
            // background children until this element's end is reached.
            while(true)
            {
                // The child checks run before the end test, so a child found on the current node
                // is handled before the reader is moved on.
                if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "background-image" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // BackgroundImage takes the shared reader and parses from its current
                    // position; if several background-image children appear, the last one wins.
                    backgroundImage = new BackgroundImage(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "background" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0") 
                {
                    // The element named background becomes the fill; as with the image, a later
                    // one replaces an earlier one.
                    backgroundFill = new BackgroundFill(reader);
                }

                // The loop stops on this element's end tag, or on the element itself when it is
                // self-closing, since such an element has no end tag. On the first pass the reader
                // is still on the start tag, so an empty <style:table-cell-properties/> ends the
                // loop at once.
                if(reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == ns && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Any other node is skipped by advancing one node. This includes the start tag
                    // of a non-empty element and the end tags of its children.
                    reader.Reader.Read();
                }
            }
        }

        ///<summary>
        ///Returns a copy of this
        ///</summary>
        public CellProperties Clone()
        {
            // The copy starts from a default instance, so a field that is skipped below keeps its
            // unset marker.
            CellProperties cellProperties = new CellProperties();

            // Strings are immutable, so sharing backgroundColor and shadow between the two
            // instances is enough.
            cellProperties.backgroundColor   = this.backgroundColor;

            // Border objects are copied through their own Clone, so later changes to a border on
            // one instance do not reach the other; a null border stays null.
            if (this.border != null)
            {
                cellProperties.border = this.border.Clone();
            }
            // BorderLineWidth values are assigned directly rather than through a Clone call.
            cellProperties.borderLineWidth = this.borderLineWidth;

            if (this.bottomBorder != null)
            {
                cellProperties.bottomBorder = this.bottomBorder.Clone();
            }
            cellProperties.bottomBorderLineWidth = this.bottomBorderLineWidth;

            // Size values are also assigned directly; the null checks only skip the assignment
            // when there is nothing to copy.
            if (this.bottomMargin != null)
            {
                cellProperties.bottomMargin = this.bottomMargin;
            }
            if (this.bottomPadding != null)
            {
                cellProperties.bottomPadding = this.bottomPadding;
            }
            // Enum, int and bool fields are value types and are copied as they are, including the
            // None and -1 markers.
            cellProperties.cellProtect = this.cellProtect;
            cellProperties.decimalPlaces = this.decimalPlaces;
            cellProperties.direction = this.direction;
            cellProperties.enableWrap = this.enableWrap;
            if (this.leftBorder != null)
            {
                cellProperties.leftBorder = this.leftBorder.Clone();
            }
            cellProperties.leftBorderLineWidth = this.leftBorderLineWidth;

            if (this.leftMargin != null)
            {
                cellProperties.leftMargin = this.leftMargin;
            }
            if (this.leftPadding != null)
            {
                cellProperties.leftPadding = this.leftPadding;
            }
            if (this.margin != null)
            {
                cellProperties.margin = this.margin;
            }
            if (this.padding != null)
            {
                cellProperties.padding = this.padding;
            }
            cellProperties.printContent = this.printContent;
            cellProperties.repeatContent = this.repeatContent;
            if (this.rightBorder != null)
            {
                cellProperties.rightBorder = this.rightBorder.Clone();
            }
            cellProperties.rightBorderLineWidth = this.rightBorderLineWidth;

            if (this.rightMargin != null)
            {
                cellProperties.rightMargin = this.rightMargin;
            }
            if (this.rightPadding != null)
            {
                cellProperties.rightPadding = this.rightPadding;
            }
            cellProperties.rotationAlignment = this.rotationAlignment;
            cellProperties.rotationAngle = this.rotationAngle;
            cellProperties.shadow = this.shadow;
            cellProperties.shrinkToFit = this.shrinkToFit;
            cellProperties.textAlignmentSource = this.textAlignmentSource;
            if (this.topBorder != null)
            {
                cellProperties.topBorder = this.topBorder.Clone();
            }
            cellProperties.topBorderLineWidth = this.topBorderLineWidth;

            if (this.topMargin != null)
            {
                cellProperties.topMargin = this.topMargin;
            }
            if (this.topPadding != null)
            {
                cellProperties.topPadding = this.topPadding;
            }
            cellProperties.verticalAlignment = this.verticalAlignment;
            cellProperties.verticalGlyphOrientation = this.verticalGlyphOrientation;
            cellProperties.writingMode = this.writingMode;
            // The background image and fill are cloned like the borders, so the copy owns its own
            // nested objects.
            if (this.backgroundImage != null)
            {
                cellProperties.backgroundImage = this.backgroundImage.Clone();
            }
            if (this.backgroundFill != null)
            {
                cellProperties.backgroundFill = this.backgroundFill.Clone();
            }

            return cellProperties;
        }

        ///<summary>
        ///Converts the value of this instance to its equivalent string representation.
        ///</summary>
        public override string ToString()
        {
            // The output is built in two parts: inner collects the attributes, each with a leading
            // space, and outer wraps them in the element's start and end tags.
            string outer = "";

            string inner = "";

            // The attribute order in the output follows the order of these checks, not the order
            // in which the attributes were parsed.
            if (verticalAlignment != CellVerticalAlignment.None) 
            {
                inner = inner + " style:vertical-align=\"" + Ods.ToCellVerticalAlignment(verticalAlignment) + "\"";
            }
            if (backgroundColor != null) 
            {
                // backgroundColor passes through Util.Encode before insertion, while the border,
                // size and enum values below are inserted straight from their own ToString or Ods
                // mapping.
                inner = inner + " fo:background-color=\"" + Util.Encode(backgroundColor) + "\"";
            }
            // border takes precedence: when it is set, none of the per-side border attributes are
            // written, even if some of them are non-null.
            if (border != null)
            {
                inner = inner + " fo:border=\"" + border.ToString() + "\"";
            }
            else if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
            {
                // This branch is reached only when at least one side is set, and each missing side
                // is written as "none" so that all four sides are stated. For example, topBorder
                // alone gives border-left="none", border-right="none", border-top with its value,
                // and border-bottom="none".
                if (leftBorder != null)
                {
                    inner = inner + " fo:border-left=\"" + leftBorder.ToString() + "\"";
                }
                else
                {
                    inner = inner + " fo:border-left=\"none\"";
                }
                if (rightBorder != null)
                {
                    inner = inner + " fo:border-right=\"" + rightBorder.ToString() + "\"";
                }
                else
                {
                    inner = inner + " fo:border-right=\"none\"";
                }
                if (topBorder != null)
                {
                    inner = inner + " fo:border-top=\"" + topBorder.ToString() + "\"";
                }
                else
                {
                    inner = inner + " fo:border-top=\"none\"";
                }
                if (bottomBorder != null)
                {
                    inner = inner + " fo:border-bottom=\"" + bottomBorder.ToString() + "\"";
                }
                else
                {
                    inner = inner + " fo:border-bottom=\"none\"";
                }
            }

            // Line widths are independent of the border precedence above and are written whenever
            // non-null, even when no border attribute is written.
            if (borderLineWidth != null)
            {
                inner = inner + " style:border-line-width=\"" + borderLineWidth.ToString() + "\"";
            }
            if (leftBorderLineWidth != null)
            {
                inner = inner + " style:border-line-width-left=\"" + leftBorderLineWidth.ToString() + "\"";
            }
            if (rightBorderLineWidth != null)
            {
                inner = inner + " style:border-line-width-right=\"" + rightBorderLineWidth.ToString() + "\"";
            }
            if (topBorderLineWidth != null)
            {
                inner = inner + " style:border-line-width-top=\"" + topBorderLineWidth.ToString() + "\"";
            }
            if (bottomBorderLineWidth != null)
            {
                inner = inner + " style:border-line-width-bottom=\"" + bottomBorderLineWidth.ToString() + "\"";
            }

            // Padding and margin are each written in the order all-sides, left, right, top,
            // bottom, and an all-sides value and a per-side value can appear together.
            if (padding != null)
            {
                inner = inner + " fo:padding=\"" + padding.ToString() + "\"";
            }
            if (leftPadding != null)
            {
                inner = inner + " fo:padding-left=\"" + leftPadding.ToString() + "\"";
            }
            if (rightPadding != null)
            {
                inner = inner + " fo:padding-right=\"" + rightPadding.ToString() + "\"";
            }
            if (topPadding != null)
            {
                inner = inner + " fo:padding-top=\"" + topPadding.ToString() + "\"";
            }
            if (bottomPadding != null)
            {
                inner = inner + " fo:padding-bottom=\"" + bottomPadding.ToString() + "\"";
            }

            if (margin != null)
            {
                inner = inner + " fo:margin=\"" + margin.ToString() + "\"";
            }
            if (leftMargin != null)
            {
                inner = inner + " fo:margin-left=\"" + leftMargin.ToString() + "\"";
            }
            if (rightMargin != null)
            {
                inner = inner + " fo:margin-right=\"" + rightMargin.ToString() + "\"";
            }
            if (topMargin != null)
            {
                inner = inner + " fo:margin-top=\"" + topMargin.ToString() + "\"";
            }
            if (bottomMargin != null)
            {
                inner = inner + " fo:margin-bottom=\"" + bottomMargin.ToString() + "\"";
            }

            // Enum attributes appear only when the value is not None, with the text chosen by the
            // matching Ods.To helper.
            if (textAlignmentSource != Odf.Styles.TextAlignmentSource.None)
            {
                inner = inner + " style:text-align-source=\"" + Ods.ToTextAlignmentSource(textAlignmentSource) + "\"";
            }
            if (direction != Odf.Styles.Direction.None)
            {
                inner = inner + " style:direction=\"" + Ods.ToDirection(direction) + "\"";
            }
            if (verticalGlyphOrientation != Odf.Styles.VerticalGlyphOrientation.None)
            {
                inner = inner + " style:glyph-orientation-vertical=\"" + Ods.ToVerticalGlyphOrientation(verticalGlyphOrientation) + "\"";
            }
            // Flags appear only as "true"; a false flag produces no attribute.
            if (shrinkToFit)
            {
                inner = inner + " style:shrink-to-fit=\"true\"";
            }

            if (repeatContent)
            {
                inner = inner + " style:repeat-content=\"true\"";
            }

            // -1 is the unset marker: decimalPlaces 2 adds style:decimal-places="2", and 0 adds
            // "0".
            if (decimalPlaces > -1)
            {
                inner = inner + " style:decimal-places=\"" + decimalPlaces + "\"";
            }
            if (printContent)
            {
                inner = inner + " style:print-content=\"true\"";
            }

            if (cellProtect != Odf.Styles.CellProtectType.None)
            {
                inner = inner + " style:cell-protect=\"" + Ods.ToCellProtectType(cellProtect) + "\"";
            }
            if (rotationAlignment != Odf.Styles.RotationAlignment.None)
            {
                inner = inner + " style:rotation-align=\"" + Ods.ToRotationAlignment(rotationAlignment) + "\"";
            }
            // The same marker rule applies as for decimal places: an angle of 90 is written as
            // "90", and -1 writes nothing.
            if (rotationAngle > -1)
            {
                inner = inner + " style:rotation-angle=\"" + rotationAngle + "\"";
            }

            // Written with the literal value "wrap", the same text that Parse looks for.
            if (enableWrap)
            {
                inner = inner + " fo:wrap-option=\"wrap\"";
            }

            // A non-null but empty shadow still produces an empty style:shadow attribute.
            if (shadow != null) 
            {
                inner = inner + " style:shadow=\"" + Util.Encode(shadow) + "\"";
            }
            if (writingMode != Odf.Styles.WritingMode.None)
            {
                inner = inner + " style:writing-mode=\"" + Ods.ToWritingMode(writingMode) + "\"";
            }

            // The element always gets a separate end tag, even with no attributes or children, so
            // a default instance gives
            // "<style:table-cell-properties></style:table-cell-properties>".
            outer = "<style:table-cell-properties" + inner + ">";

            // The fill is written before the image, whatever order the children had in the parsed
            // source.
            if (backgroundFill != null)
            {
                outer = outer + backgroundFill.ToString();
            }
            if (backgroundImage != null)
            {
                outer = outer + backgroundImage.ToString();
            }

            outer = outer + "</style:table-cell-properties>";

            return outer;
        }

        /// <summary>
        /// Returns true only for the exact, lower-case text "true"; null, "True", "1" or any other
        /// value give false.
        /// </summary>
        internal static bool ToBoolean(string value)
        {
            if (value == "true")
            {
                return true;
            }

            return false;
        }
    }
}
