/*
 * Holds the formatting of a table cell style and moves it between XML and objects: the internal
 * constructor reads the attributes of a style:table-cell-properties element and then walks its
 * children, and ToString writes the element back out as a string. Parse reads attributes before it
 * moves through children, because the child loop advances the reader off the start element.
 * Unknown child elements are kept as raw XML strings, so they can be written back even though no
 * typed member stands for them. Clone makes a separate instance, and IsEmpty detects serialized
 * output that carries no attributes or children.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// This element decsribes the formatting properties of table table cell styles.
    /// </summary>
    public class CellProperties
    {
        /// <summary>
        /// Set from style:vertical-align. When the parser returns None, the raw attribute text goes
        /// into verticalAlignmentText instead, and ToString writes whichever of the two is in use.
        /// </summary>
        private CellVerticalAlignment verticalAlignment;
        /// <summary>
        /// Holds the raw vertical-align value only when it did not parse to an enum member. The
        /// VerticalAlignment setter clears it, so the enum and the text are never written together.
        /// </summary>
        private string verticalAlignmentText;
        private string backgroundColor;
        private Border border;
        private Border diagonalTopLeftToBottomRight; 
        private Border diagonalBottomLeftToTopRight; 
        private string verticalJustify;
        private string loextVerticalJustify;
        private string textJustify;
        private Border leftBorder; 
        private Border rightBorder; 
        private Border topBorder; 
        private Border bottomBorder;
        private BorderLineWidth borderLineWidth; 
        private BorderLineWidth leftBorderLineWidth; 
        private BorderLineWidth rightBorderLineWidth; 
        private BorderLineWidth topBorderLineWidth; 
        private BorderLineWidth bottomBorderLineWidth; 
        private Size padding; 
        private Size leftPadding; 
        private Size rightPadding; 
        private Size topPadding; 
        private Size bottomPadding; 
        private Size margin; 
        private Size leftMargin; 
        private Size rightMargin;
        private Size topMargin; 
        private Size bottomMargin; 
        private TextAlignmentSource textAlignmentSource; 
        private Direction direction; 
        private VerticalGlyphOrientation verticalGlyphOrientation; 
        private bool? shrinkToFit; 
        private bool? repeatContent; 
        /// <summary>
        /// -1 means "not set". ToString writes style:decimal-places only when the value is greater
        /// than -1, so 0 is written and -1 is left out.
        /// </summary>
        private int decimalPlaces = -1; 
        private bool? printContent; 
        private CellProtectType cellProtect;
        private RotationAlignment rotationAlignment; 
        /// <summary>
        /// Uses the same -1 convention as decimalPlaces. An angle of 0 is written as
        /// style:rotation-angle="0", and -1 writes nothing.
        /// </summary>
        private int rotationAngle = -1; 
        /// <summary>
        /// Becomes true only when fo:wrap-option is exactly "wrap". Any other value leaves it
        /// false, and false writes no attribute at all.
        /// </summary>
        private bool enableWrap; 
        private string shadow;
        private WritingMode writingMode;
        private string loextWritingMode;
        /// <summary>
        /// Outer XML of each child element that Parse does not map to a typed member, kept in
        /// document order and written back by ToString before the fill and image children.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private BackgroundImage backgroundImage;
        private BackgroundFill backgroundFill;
        /// <summary>
        /// True for instances built from a reader and false for ones made with the public
        /// constructor. Clone carries it over unchanged.
        /// </summary>
        internal bool present = false;

        /// <summary>
        /// Constructs a new CellProperties instance.
        /// </summary>
        public CellProperties()
        {
        }

        /// <summary>
        /// The reader must be positioned on the style:table-cell-properties start element.
        /// Attributes are read from that position, so a reader placed anywhere else yields no
        /// attributes.
        /// </summary>
        internal CellProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

        /// <summary>
        /// Works in two phases. First it reads every attribute while the reader still sits on the
        /// start element, and then it walks the children until it reaches the matching end tag or
        /// finds an empty element. The attribute phase must come first, because GetAttribute reads
        /// from the current node and the child loop moves the reader away from it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Local name and namespace that mark the element's own start and end tags. The child
            // loop uses them to skip the element itself and to decide when to stop.
            string endElementName = "table-cell-properties";
            string xmlns = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // Shadow is stored as raw text. Unlike most attributes it is kept even when it is an
            // empty string, so an empty style:shadow is written back as shadow="".
            shadow = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // The fo: attributes come from the XSL-FO-compatible namespace and the style:
            // attributes from the style namespace. Passing the wrong URI to GetAttribute returns
            // null, and the property is then treated as absent.
            string backgroundColor = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");        
            string verticalAlignment = reader.XmlReader.GetAttribute("vertical-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");     
            string borderText = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");     

            string diagonalTopLeftToBottomRightText = reader.XmlReader.GetAttribute("diagonal-tl-br", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string diagonalBottomLeftToTopRightText = reader.XmlReader.GetAttribute("diagonal-bl-tr", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            verticalJustify = reader.XmlReader.GetAttribute("vertical-justify", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // The same local names appear under the loext namespace. They are kept in separate
            // fields from their style: counterparts, so both forms survive a round trip.
            loextVerticalJustify = reader.XmlReader.GetAttribute("vertical-justify", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            textJustify = reader.XmlReader.GetAttribute("text-justify", "http://www.w3.org/TR/css3-text/");
            loextWritingMode = reader.XmlReader.GetAttribute("writing-mode", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            string leftBorderText = reader.XmlReader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");    
            string rightBorderText = reader.XmlReader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");   
            string topBorderText = reader.XmlReader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");   
            string bottomBorderText = reader.XmlReader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");   

            string borderLineWidthText = reader.XmlReader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string leftBorderLineWidthText = reader.XmlReader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string rightBorderLineWidthText = reader.XmlReader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string topBorderLineWidthText = reader.XmlReader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string bottomBorderLineWidthText = reader.XmlReader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 

            string paddingText = reader.XmlReader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");      
            string leftPaddingText = reader.XmlReader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 
            string rightPaddingText = reader.XmlReader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 
            string topPaddingText = reader.XmlReader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");   
            string bottomPaddingText = reader.XmlReader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 

            string marginText = reader.XmlReader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");       
            string leftMarginText = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");  
            string rightMarginText = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"); 
            string topMarginText = reader.XmlReader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");    
            string bottomMarginText = reader.XmlReader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

            string textAlignmentSource = reader.XmlReader.GetAttribute("text-align-source", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string direction = reader.XmlReader.GetAttribute("direction", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string verticalGlyphOrientation = reader.XmlReader.GetAttribute("glyph-orientation-vertical", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string shrinkToFit = reader.XmlReader.GetAttribute("shrink-to-fit", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string repeatContent = reader.XmlReader.GetAttribute("repeat-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string decimalPlaces = reader.XmlReader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 

            string printContent = reader.XmlReader.GetAttribute("print-content", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string cellProtect = reader.XmlReader.GetAttribute("cell-protect", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string rotationAlignment = reader.XmlReader.GetAttribute("rotation-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string rotationAngle = reader.XmlReader.GetAttribute("rotation-angle", "urn:oasis:names:tc:opendocument:xmlns:style:1.0"); 
            string wrapOption = reader.XmlReader.GetAttribute("wrap-option", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string writingModeText = reader.XmlReader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // Null and empty strings are both treated as "not set" for background color and the
            // parsed values below. This keeps an empty attribute from turning into a Border, Size
            // or enum built from "".
            if (backgroundColor != null && backgroundColor.Length > 0)
            {
                this.backgroundColor = backgroundColor;
            }
            // Only null is checked here, so an empty vertical-align still goes through the parser.
            // If the result is None, "" is kept as the text value.
            if (verticalAlignment != null)
            {
                this.verticalAlignment = EnumUtil.ParseCellVerticalAlignment(verticalAlignment);

                // A value such as "top" maps to an enum member and is written back through
                // EnumUtil. Any value that maps to None is kept verbatim in verticalAlignmentText,
                // which stops it from being lost on output.
                if (this.verticalAlignment == CellVerticalAlignment.None) //cell vertical align is a length value not a type enum
                {
                    this.verticalAlignmentText = verticalAlignment;
                }
            }

            // fo:border sets all four sides at once. The per-side borders are still parsed
            // separately, but ToString writes them only when no overall border is set.
            if (borderText != null && borderText.Length > 0)
            {
                border = new Border(borderText);
            }
            if (diagonalTopLeftToBottomRightText != null && diagonalTopLeftToBottomRightText.Length > 0)
            {
                diagonalTopLeftToBottomRight = new Border(diagonalTopLeftToBottomRightText);
            }
            if (diagonalBottomLeftToTopRightText != null && diagonalBottomLeftToTopRightText.Length > 0)
            {
                diagonalBottomLeftToTopRight = new Border(diagonalBottomLeftToTopRightText);
            }

            if (leftBorderText != null && leftBorderText.Length > 0)
            {
                leftBorder = new Border(leftBorderText);
            }
            if (rightBorderText != null && rightBorderText.Length > 0)
            {
                rightBorder = new Border(rightBorderText);
            }
            if (topBorderText != null && topBorderText.Length > 0)
            {
                topBorder = new Border(topBorderText);
            }
            if (bottomBorderText != null && bottomBorderText.Length > 0)
            {
                bottomBorder = new Border(bottomBorderText);
            }
            
            // Border line widths for the whole cell and for each side are parsed independently.
            // ToString writes each one that is set, with no precedence between them.
            if (borderLineWidthText != null && borderLineWidthText.Length > 0)
            {
                borderLineWidth = new BorderLineWidth(borderLineWidthText);
            }
            if (leftBorderLineWidthText != null && leftBorderLineWidthText.Length > 0)
            {
                leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthText);
            }
            if (rightBorderLineWidthText != null && rightBorderLineWidthText.Length > 0)
            {
                rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthText);
            }
            if (topBorderLineWidthText != null && topBorderLineWidthText.Length > 0)
            {
                topBorderLineWidth = new BorderLineWidth(topBorderLineWidthText);
            }
            if (bottomBorderLineWidthText != null && bottomBorderLineWidthText.Length > 0)
            {
                bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthText);
            }
            
            // Padding and margin follow the same pattern: the overall value and each side are
            // separate Size objects, all written when present.
            if (paddingText != null && paddingText.Length > 0)
            {
                padding = new Size(paddingText);
            }
            if (leftPaddingText != null && leftPaddingText.Length > 0)
            {
                leftPadding = new Size(leftPaddingText);
            }
            if (rightPaddingText != null && rightPaddingText.Length > 0)
            {
                rightPadding = new Size(rightPaddingText);
            }
            if (topPaddingText != null && topPaddingText.Length > 0)
            {
                topPadding = new Size(topPaddingText);
            }
            if (bottomPaddingText != null && bottomPaddingText.Length > 0)
            {
                bottomPadding = new Size(bottomPaddingText);
            }
            
            if (marginText != null && marginText.Length > 0)
            {
                margin = new Size(marginText);
            }
            if (leftMarginText != null && leftMarginText.Length > 0)
            {
                leftMargin = new Size(leftMarginText);
            }
            if (rightMarginText != null && rightMarginText.Length > 0)
            {
                rightMargin = new Size(rightMarginText);
            }
            if (topMarginText != null && topMarginText.Length > 0)
            {
                topMargin = new Size(topMarginText);
            }
            if (bottomMarginText != null && bottomMarginText.Length > 0)
            {
                bottomMargin = new Size(bottomMarginText);
            }
            
            // These enum attributes go through the property setters or fields. A value stays at
            // its default member when the attribute is missing or empty, and ToString leaves an
            // attribute out whenever its value is None.
            if (textAlignmentSource != null && textAlignmentSource.Length >0)
            {
                this.TextAlignmentSource = EnumUtil.ParseTextAlignmentSource(textAlignmentSource);
            }

            if (direction != null && direction.Length >0)
            {
                this.Direction = EnumUtil.ParseDirection(direction);
            }

            if (verticalGlyphOrientation != null && verticalGlyphOrientation.Length >0)
            {
                this.verticalGlyphOrientation = EnumUtil.ParseVerticalGlyphOrientation(verticalGlyphOrientation);
            }

            if (shrinkToFit != null && shrinkToFit.Length >0)
            {
                this.shrinkToFit = Util.ParseBoolean(shrinkToFit);
            }

            if (repeatContent != null && repeatContent.Length >0)
            {
                this.repeatContent = Util.ParseBoolean(repeatContent);
            }

            // Util.ParseInteger turns the text into the count of decimal places. An absent or
            // empty attribute keeps the -1 "not set" value from the field initializer.
            if (decimalPlaces != null && decimalPlaces.Length >0)
            {
                this.decimalPlaces = Util.ParseInteger(decimalPlaces);
            }

            if (printContent != null && printContent.Length >0)
            {
                this.printContent = Util.ParseBoolean(printContent);
            }

            if (cellProtect != null && cellProtect.Length >0)
            {
                this.cellProtect = EnumUtil.ParseCellProtectType(cellProtect);
            }
            
            if (rotationAlignment != null && rotationAlignment.Length >0)
            {
                this.rotationAlignment = EnumUtil.ParseRotationAlignment(rotationAlignment);
            }

            // Rotation angle is parsed as an integer, so only whole-number text fits this field.
            // An absent attribute leaves -1, and ToString then omits it.
            if (rotationAngle != null && rotationAngle.Length >0)
            {
                this.rotationAngle = Util.ParseInteger(rotationAngle);
            }
            
            // A plain string comparison, so a null wrap-option simply fails the test and
            // EnableWrap keeps its default of false.
            if (wrapOption == "wrap")
            {
                this.EnableWrap = true;            
            }

            if (writingModeText != null && writingModeText.Length > 0)
            {
                this.writingMode = EnumUtil.ParseWritingMode(writingModeText);
            }

            // Child loop. XmlReader.IsStartElement calls MoveToContent, which skips whitespace and
            // comments before each test. The first pass sees the element's own start tag and
            // neither stores it nor treats it as a child.
            while (true)
            {
                // Recognized background children get their own parsers, which receive the shared
                // reader and read from its current position. A second occurrence of the same child
                // replaces the earlier object.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    backgroundImage = new BackgroundImage(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-fill" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    backgroundFill = new BackgroundFill(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // The container's own start tag also satisfies IsStartElement, so it is
                    // excluded here; otherwise the whole element would be captured as a verbatim
                    // child of itself.
                    if (!(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == xmlns))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // The loop ends on the container's end tag, or right after the first pass when the
                // container is written as an empty element (<style:table-cell-properties/>), since
                // such an element has no end tag to wait for.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == xmlns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node after each check. When ReadCurrentElementXml or a child
                // parser has already moved the reader, this Read steps on from wherever they
                // stopped.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new instance with the same settings. Border, BackgroundImage and
        /// BackgroundFill are copied through their own Clone methods, while Size and
        /// BorderLineWidth values, strings, enums and numbers are assigned directly.
        /// </summary>
        public CellProperties Clone()
        {
            // The public constructor is used, so field initializers run first (decimalPlaces and
            // rotationAngle start at -1, and verbatimChildren starts as an empty list) before the
            // values below overwrite them.
            CellProperties cloned = new CellProperties();
            cloned.present = this.present;
            cloned.backgroundColor = this.backgroundColor;

            if (this.border != null)
            {
                cloned.border = this.border.Clone();
            }
            if (this.diagonalTopLeftToBottomRight != null)
            {
                cloned.diagonalTopLeftToBottomRight = this.diagonalTopLeftToBottomRight.Clone();
            }
            if (this.diagonalBottomLeftToTopRight != null)
            {
                cloned.diagonalBottomLeftToTopRight = this.diagonalBottomLeftToTopRight.Clone();
            }
            
            // BorderLineWidth values are assigned as they are, without a Clone call, for the
            // overall width and for each side.
            cloned.borderLineWidth = this.borderLineWidth;

            if (this.bottomBorder != null)
            {
                cloned.bottomBorder = this.bottomBorder.Clone();
            }

            cloned.bottomBorderLineWidth = this.bottomBorderLineWidth;

            // The null checks on Size fields only skip assigning null over a field that is already
            // null, so the result is the same as a plain assignment.
            if (this.bottomMargin != null)
            {
                cloned.bottomMargin = this.bottomMargin;
            }
            if (this.bottomPadding != null)
            {
                cloned.bottomPadding = this.bottomPadding;
            }

            cloned.cellProtect = this.cellProtect;
            cloned.decimalPlaces = this.decimalPlaces;
            cloned.direction = this.direction;
            cloned.enableWrap = this.enableWrap;

            if (this.leftBorder != null)
            {
                cloned.leftBorder = this.leftBorder.Clone();
            }

            cloned.leftBorderLineWidth = this.leftBorderLineWidth;

            if (this.leftMargin != null)
            {
                cloned.leftMargin = this.leftMargin;
            }

            if (this.leftPadding != null)
            {
                cloned.leftPadding = this.leftPadding;
            }

            if (this.margin != null)
            {
                cloned.margin = this.margin;
            }
            if (this.padding != null)
            {
                cloned.padding = this.padding;
            }

            cloned.printContent = this.printContent;
            cloned.repeatContent = this.repeatContent;

            if (this.rightBorder != null)
            {
                cloned.rightBorder = this.rightBorder.Clone();
            }

            cloned.rightBorderLineWidth = this.rightBorderLineWidth;

            if (this.rightMargin != null)
            {
                cloned.rightMargin = this.rightMargin;
            }

            if (this.rightPadding != null)
            {
                cloned.rightPadding = this.rightPadding;
            }

            cloned.rotationAlignment = this.rotationAlignment;
            cloned.rotationAngle = this.rotationAngle;
            cloned.shadow = this.shadow;
            cloned.shrinkToFit = this.shrinkToFit;
            cloned.textAlignmentSource = this.textAlignmentSource;

            if (this.topBorder != null)
            {
                cloned.topBorder = this.topBorder.Clone();
            }

            cloned.topBorderLineWidth = this.topBorderLineWidth;

            if (this.topMargin != null)
            {
                cloned.topMargin = this.topMargin;
            }
            if (this.topPadding != null)
            {
                cloned.topPadding = this.topPadding;
            }

            cloned.verticalAlignment = this.verticalAlignment;
            cloned.verticalAlignmentText = this.verticalAlignmentText;

            cloned.verticalJustify = this.verticalJustify;
            cloned.loextVerticalJustify = this.loextVerticalJustify;
            cloned.loextWritingMode = this.loextWritingMode;
            cloned.textJustify = this.textJustify;
            cloned.verticalGlyphOrientation = this.verticalGlyphOrientation;
            cloned.writingMode = this.writingMode;

            // Background children are copied only when present. A null fill or image stays null in
            // the clone, and ToString then leaves out that child.
            if (this.backgroundImage != null)
            {
                cloned.backgroundImage = this.backgroundImage.Clone();
            }
            if (this.backgroundFill != null)
            {
                cloned.backgroundFill = this.backgroundFill.Clone();
            }

            // Copies the raw XML strings into the clone's own list, so adding or removing children
            // on one instance does not change the other's list.
            foreach (string child in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(child);
            }

            return cloned;
        }

        /// <summary>
        /// Builds the full XML element as a string: attributes in a fixed order, then verbatim
        /// children, background fill and background image, then an explicit closing tag. The
        /// prefixes fo:, style:, loext: and css3t: are written without namespace declarations, so
        /// the output is valid only inside a document that declares them.
        /// </summary>
        public override string ToString()
        {
            string value = "";
            // The enum wins when it is set. For example, VerticalAlignment set to a non-None
            // member writes its name through EnumUtil even if older raw text exists, and the raw
            // text is written only when the enum is None.
            if (this.verticalAlignment != CellVerticalAlignment.None)
            {
                value = value + " style:vertical-align=\"" + EnumUtil.ParseCellVerticalAlignment(this.verticalAlignment) + "\"";
            }
            else if (this.verticalAlignmentText != null)
            {
                value = value + " style:vertical-align=\"" + Util.EncodeEscapeCharacters(this.verticalAlignmentText) + "\"";
            }

            // Free-text values go through Util.EncodeEscapeCharacters before they are placed
            // inside the double-quoted attribute.
            if (this.backgroundColor != null)
            {
                value = value + " fo:background-color=\"" + Util.EncodeEscapeCharacters(this.backgroundColor) + "\"";
            }
            if (this.diagonalTopLeftToBottomRight != null)
            {
                value = value + " style:diagonal-tl-br=\"" + this.diagonalTopLeftToBottomRight.ToString() + "\"";
            }
            if (this.diagonalBottomLeftToTopRight != null)
            {
                value = value + " style:diagonal-bl-tr=\"" + this.diagonalBottomLeftToTopRight.ToString() + "\"";
            }
            
            if (this.verticalJustify != null)
            {
                value = value + " style:vertical-justify=\"" + Util.EncodeEscapeCharacters(this.verticalJustify) + "\"";
            }
            if (this.loextVerticalJustify != null)
            {
                value = value + " loext:vertical-justify=\"" + Util.EncodeEscapeCharacters(this.loextVerticalJustify) + "\"";
            }
            if (this.loextWritingMode != null)
            {
                value = value + " loext:writing-mode=\"" + Util.EncodeEscapeCharacters(this.loextWritingMode) + "\"";
            }
            if (this.textJustify != null)
            {
                value = value + " css3t:text-justify=\"" + Util.EncodeEscapeCharacters(this.textJustify) + "\"";
            }
            
            // An overall border suppresses every per-side attribute, even when some sides are also
            // set.
            if (this.border != null)
            {
                value = value + " fo:border=\"" + this.border.ToString() + "\"";
            }
            else if (this.leftBorder != null || this.rightBorder != null || this.topBorder != null || this.bottomBorder != null)
            {
                // This branch runs only when at least one side is set. Each missing side is then
                // written as "none". For example, with only LeftBorder set the output holds
                // border-left with its value and "none" for the right, top and bottom borders.
                if (this.leftBorder != null)
                {
                    value = value + " fo:border-left=\"" + this.leftBorder.ToString() + "\"";
                }
                else
                {
                    value += " fo:border-left=\"none\"";
                }

                if (this.rightBorder != null)
                {
                    value = value + " fo:border-right=\"" + this.rightBorder.ToString() + "\"";
                }
                else
                {
                    value += " fo:border-right=\"none\"";
                }

                if (this.topBorder != null)
                {
                    value = value + " fo:border-top=\"" + this.topBorder.ToString() + "\"";
                }
                else
                {
                    value += " fo:border-top=\"none\"";
                }

                if (this.bottomBorder != null)
                {
                    value = value + " fo:border-bottom=\"" + this.bottomBorder.ToString() + "\"";
                }
                else
                {
                    value += " fo:border-bottom=\"none\"";
                }
            }
            
            // Unlike the borders, line widths, padding and margins have no precedence: the overall
            // value and each side are written whenever they are non-null.
            if (borderLineWidth != null)
            {
                value = value + " style:border-line-width=\"" + this.borderLineWidth.ToString() + "\"";
            }
            if (this.leftBorderLineWidth != null)
            {
                value = value + " style:border-line-width-left=\"" + this.leftBorderLineWidth.ToString() + "\"";
            }
            if (this.rightBorderLineWidth != null)
            {
                value = value + " style:border-line-width-right=\"" + this.rightBorderLineWidth.ToString() + "\"";
            }
            if (this.topBorderLineWidth != null)
            {
                value = value + " style:border-line-width-top=\"" + this.topBorderLineWidth.ToString() + "\"";
            }
            if (this.bottomBorderLineWidth != null)
            {
                value = value + " style:border-line-width-bottom=\"" + this.bottomBorderLineWidth.ToString() + "\"";
            }
            
            if (padding != null)
            {
                value = value + " fo:padding=\"" + padding.ToString() + "\"";
            }
            if (this.leftPadding != null)
            {
                value = value + " fo:padding-left=\"" + this.leftPadding.ToString() + "\"";
            }
            if (this.rightPadding != null)
            {
                value = value + " fo:padding-right=\"" + this.rightPadding.ToString() + "\"";
            }
            if (this.topPadding != null)
            {
                value = value + " fo:padding-top=\"" + this.topPadding.ToString() + "\"";
            }
            if (this.bottomPadding != null)
            {
                value = value + " fo:padding-bottom=\"" + this.bottomPadding.ToString() + "\"";
            }
            
            if (this.margin != null)
            {
                value = value + " fo:margin=\"" + this.margin.ToString() + "\"";
            }
            if (this.leftMargin != null)
            {
                value = value + " fo:margin-left=\"" + this.leftMargin.ToString() + "\"";
            }
            if (this.rightMargin != null)
            {
                value = value + " fo:margin-right=\"" + this.rightMargin.ToString() + "\"";
            }
            if (this.topMargin != null)
            {
                value = value + " fo:margin-top=\"" + this.topMargin.ToString() + "\"";
            }
            if (this.bottomMargin != null)
            {
                value = value + " fo:margin-bottom=\"" + this.bottomMargin.ToString() + "\"";
            }
            
            // Enum-valued attributes use None as "not set". EnumUtil converts a set member back to
            // its attribute text.
            if (this.textAlignmentSource != TextAlignmentSource.None)
            {
                value = value + " style:text-align-source=\"" + EnumUtil.ParseTextAlignmentSource(this.textAlignmentSource) + "\"";
            }
            if (this.direction != Direction.None)
            {
                value = value + " style:direction=\"" + EnumUtil.ParseDirection(this.direction) + "\"";
            }
            if (this.verticalGlyphOrientation != VerticalGlyphOrientation.None)
            {
                value = value + " style:glyph-orientation-vertical=\"" + EnumUtil.ParseVerticalGlyphOrientation(this.verticalGlyphOrientation) + "\"";
            }


            // The nullable backing field tells an explicit false from "not set": a false that was
            // set is written as "false", while null writes nothing. The public getters hide this
            // difference by returning false in both cases.
            if (this.shrinkToFit != null)
            {
                value = value + " style:shrink-to-fit=\"" + (shrinkToFit.Value ? "true" : "false") + "\"";
            }
            if (this.repeatContent != null)
            {
                value = value + " style:repeat-content=\"" + (repeatContent.Value ? "true" : "false") + "\"";
            }
            // Using -1 as "not set" lets 0 reach the output, so decimalPlaces 0 gives
            // style:decimal-places="0".
            if (this.decimalPlaces > -1)
            {
                value = value + " style:decimal-places=\"" + this.decimalPlaces.ToString() + "\"";
            }
            if (this.printContent != null)
            {
                value = value + " style:print-content=\"" + (this.printContent.Value ? "true" : "false") + "\"";
            }
            if (this.cellProtect != CellProtectType.None)
            {
                value = value + " style:cell-protect=\"" + EnumUtil.ParseCellProtectType(cellProtect) + "\"";
            }
            if (this.rotationAlignment != RotationAlignment.None)
            {
                value = value + " style:rotation-align=\"" + EnumUtil.ParseRotationAlignment(rotationAlignment) + "\"";
            }
            // Any value of -1 or lower is left out. A negative angle set through RotationAngle is
            // therefore never serialized.
            if (this.rotationAngle > -1)
            {
                value = value + " style:rotation-angle=\"" + this.rotationAngle.ToString() + "\"";
            }
            // Only true is written. Because Parse maps every value other than "wrap" to false,
            // values such as "no-wrap" do not survive a round trip as attributes.
            if (this.enableWrap == true)
            {
                value += " fo:wrap-option=\"wrap\"";
            }

            if (this.shadow != null)
            {
                value = value + " style:shadow=\"" + Util.EncodeEscapeCharacters(this.shadow) + "\"";
            }
            if (this.writingMode != WritingMode.None)
            {
                value += " style:writing-mode=\"" + EnumUtil.ParseWritingMode(writingMode) + "\"";
            }

            // The start tag is always written as a separate opening and closing pair, never as a
            // self-closing tag. An instance with nothing set yields the second form that IsEmpty
            // checks for.
            string xml = "<style:table-cell-properties" + value + ">";
            // Verbatim children are written first, in the order they were read, ahead of the
            // background fill and image, whatever their position in the source was.
            for (int i = 0; i < this.verbatimChildren.Count; i++)
            {
                xml += this.verbatimChildren[i];
            }

            if (this.backgroundFill != null)
            {
                xml += this.backgroundFill.ToString();
            }
            if (this.backgroundImage != null)
            {
                xml += this.backgroundImage.ToString();
            }
            xml += "</style:table-cell-properties>";
            return xml;
        }

        /// <summary>
        /// Matches only the two exact strings of an attribute-free, child-free element. Any
        /// whitespace, attribute or child makes it return false, so it fits output produced by
        /// ToString.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:table-cell-properties/>" || value == "<style:table-cell-properties></style:table-cell-properties>")
            {
                return true;
            }

            return false;
        }      

        public CellVerticalAlignment VerticalAlignment
        {
            get { return verticalAlignment; }
            // Setting the enum clears the raw text. Assigning None therefore removes
            // vertical-align from the output entirely instead of falling back to old text.
            set { verticalAlignment = value; this.verticalAlignmentText = null; }
        }
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }
        public Border Border
        {
            get { return border; }
            set { border = value; }
        }
        public Border LeftBorder
        {
            get { return leftBorder; }
            set { leftBorder = value; }
        }
        public Border RightBorder
        {
            get { return rightBorder; }
            set { rightBorder = value; }
        }
        public Border TopBorder
        {
            get { return topBorder; }
            set { topBorder = value; }
        }
        public Border BottomBorder
        {
            get { return bottomBorder; }
            set { bottomBorder = value; }
        }
        public BorderLineWidth BorderLineWidth
        {
            get { return borderLineWidth; }
            set { borderLineWidth = value; }
        }
        public BorderLineWidth LeftBorderLineWidth
        {
            get { return leftBorderLineWidth; }
            set { leftBorderLineWidth = value; }
        }
        public BorderLineWidth RightBorderLineWidth
        {
            get { return rightBorderLineWidth; }
            set { rightBorderLineWidth = value; }
        }
        public BorderLineWidth TopBorderLineWidth
        {
            get { return topBorderLineWidth; }
            set { topBorderLineWidth = value; }
        }
        public BorderLineWidth BottomBorderLineWidth
        {
            get { return bottomBorderLineWidth; }
            set { bottomBorderLineWidth = value; }
        }
        public Size Padding
        {
            get { return padding; }
            set { padding = value; }
        }
        public Size LeftPadding
        {
            get { return leftPadding; }
            set { leftPadding = value; }
        }
        public Size RightPadding
        {
            get { return rightPadding; }
            set { rightPadding = value; }
        }
        public Size TopPadding
        {
            get { return topPadding; }
            set { topPadding = value; }
        }
        public Size BottomPadding
        {
            get { return bottomPadding; }
            set { bottomPadding = value; }
        }
        public Size Margin
        {
            get { return margin; }
            set { margin = value; }
        }
        public Size LeftMargin
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }
        public Size RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }
        public Size TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }
        public Size BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }
        public TextAlignmentSource TextAlignmentSource
        {
            get { return textAlignmentSource; }
            set { textAlignmentSource = value; }
        }
        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        public VerticalGlyphOrientation VerticalGlyphOrientation
        {
            get { return verticalGlyphOrientation; }
            set { verticalGlyphOrientation = value; }
        }
        /// <summary>
        /// Returns false both when the attribute was absent and when it was "false". The setter
        /// always stores a value, so after any assignment ToString writes the attribute.
        /// </summary>
        public bool ShrinkToFit
        {
            get { return shrinkToFit.GetValueOrDefault(); }
            set { shrinkToFit = value; }
        }
        public bool RepeatContent
        {
            get { return repeatContent.GetValueOrDefault(); }
            set { repeatContent = value; }
        }
        /// <summary>
        /// -1 means "not set". Setting -1 (or any lower value) removes style:decimal-places from
        /// the output.
        /// </summary>
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }
        public bool PrintContent
        {
            get { return printContent.GetValueOrDefault(); }
            set { printContent = value; }
        }
        public CellProtectType CellProtect
        {
            get { return cellProtect; }
            set { cellProtect = value; }
        }
        public RotationAlignment RotationAlignment
        {
            get { return rotationAlignment; }
            set { rotationAlignment = value; }
        }
        /// <summary>
        /// Follows the same convention as DecimalPlaces: values above -1 are written and -1 means
        /// "not set".
        /// </summary>
        public int RotationAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }
        /// <summary>
        /// Setting false removes fo:wrap-option from the output, since only true is serialized.
        /// </summary>
        public bool EnableWrap
        {
            get { return enableWrap; }
            set { enableWrap = value; }
        }
        public string Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }
        public WritingMode WritingMode
        {
            get { return writingMode; }
            set { writingMode = value; }
        }
        public BackgroundImage BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }
        public BackgroundFill BackgroundFill
        {
            get { return backgroundFill; }
            set { backgroundFill = value; }
        }
    }
}
