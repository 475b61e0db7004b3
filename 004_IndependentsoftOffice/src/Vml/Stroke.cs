/*
 * Maps a VML stroke element, the outline settings of a shape, to an object and back to markup. The
 * internal constructor hands an XmlReader wrapper to Parse, which copies the attributes into
 * fields, builds any office-namespace edge strokes found among the child elements, and stops on
 * the closing or self-closing stroke tag. Each field has a "not set" state (null, false, a None
 * enum value or a miter limit of -1), and ToString writes an attribute only when its field has
 * left that state. Clone copies every field and calls Clone on each edge stroke present rather
 * than sharing it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Formatting options for a line drawn around a shape.
    /// </summary>
    public class Stroke : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// Raw attribute text is stored without checking or conversion; null means the attribute
        /// was absent and ToString skips it, while an empty string is still written back as an
        /// empty attribute.
        /// </summary>
        private string alternateImageReferenceLocation;
        private string color;
        private string alternatePatternColor;
        private string dashPattern;        
        /// <summary>
        /// Flags default to false and are written only when true, always as "t", so a false flag
        /// read from the source is dropped on output rather than written back.
        /// </summary>
        private bool forceDash;
        private string imageUrl;
        private bool imageAlignment;
        private string imageSize;
        private bool insetBorderFromPath;
        private bool display;
        private string opacity;
        private string source;
        private string title;
        private string weight;       
        /// <summary>
        /// Optional edge strokes for text boxes, read from office-namespace child elements and
        /// emitted inside the stroke element; null means that child is absent.
        /// </summary>
        private TextBoxBottomStroke bottom;
        private TextBoxInteriorStroke interior;
        private TextBoxLeftStroke left;
        private TextBoxRightStroke right;
        private TextBoxTopStroke top;
        /// <summary>
        /// Enum fields use None as "not set": Parse keeps None when the attribute is missing or
        /// empty, and ToString omits any field still at None.
        /// </summary>
        private StrokeArrowType endArrow = StrokeArrowType.None; 
        private StrokeArrowLength endArrowLength = StrokeArrowLength.None;
        private StrokeArrowWidth endArrowWidth = StrokeArrowWidth.None;
        private StrokeEndCapType endCap = StrokeEndCapType.None;        
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
        private FillType fillType = FillType.None;
        private ImageAspect imageAspectRatio = ImageAspect.None;
        private StrokeJoinStyle joinStyle = StrokeJoinStyle.None; 
        private StrokeLineStyle lineStyle = StrokeLineStyle.None;
        /// <summary>
        /// -1 marks an unset miter limit; ToString writes the value only when it is greater than
        /// -1, so -1 and anything below it are omitted.
        /// </summary>
        private double miterLimit = -1;
        private StrokeArrowType startArrow = StrokeArrowType.None; 
        private StrokeArrowLength startArrowLength = StrokeArrowLength.None;
        private StrokeArrowWidth startArrowWidth = StrokeArrowWidth.None;        

        /// <summary>
        /// Default constructor of Stroke.
        /// </summary>
        public Stroke()
        {
        }

        /// <summary>
        /// Reads one stroke starting at the reader's current node, so the reader has to be on the
        /// stroke start element when this is called.
        /// </summary>
        internal Stroke(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first, while the reader is still on the stroke element, because
        /// GetAttribute only sees the attributes of the current node; once the loop below calls
        /// Read they are no longer reachable.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "stroke";

            // These lookups use plain names, so they match only attributes written without a
            // prefix; the image link and ext are the exceptions and are looked up by namespace.
            this.alternateImageReferenceLocation = reader.XmlReader.GetAttribute("althref");
            this.color = reader.XmlReader.GetAttribute("color");
            this.alternatePatternColor = reader.XmlReader.GetAttribute("color2");
            this.dashPattern = reader.XmlReader.GetAttribute("dashstyle");
            // Read under the office namespace, so an unprefixed href is not picked up here;
            // ToString writes this value back with the o: prefix.
            this.imageUrl = reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
            this.imageSize = reader.XmlReader.GetAttribute("imagesize");
            this.opacity = reader.XmlReader.GetAttribute("opacity");
            this.source = reader.XmlReader.GetAttribute("src");
            this.title = reader.XmlReader.GetAttribute("title");
            this.weight = reader.XmlReader.GetAttribute("weight");

            // Enumerated, numeric and boolean attributes are first taken as text and converted
            // below only if present and non-empty, so a missing or blank attribute leaves the
            // field's default in place.
            string endArrowAttribute = reader.XmlReader.GetAttribute("endarrow");
            string endArrowLengthAttribute = reader.XmlReader.GetAttribute("endarrowlength");
            string endArrowWidthAttribute = reader.XmlReader.GetAttribute("endarrowwidth");
            string endCapAttribute = reader.XmlReader.GetAttribute("endcap");
            // Taken from the vml namespace and written back as v:ext; an ext attribute in no
            // namespace is not read.
            string extAttribute = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            string fillTypeAttribute = reader.XmlReader.GetAttribute("filltype");
            string forceDashAttribute = reader.XmlReader.GetAttribute("forcedash");
            string imageAlignhAttribute = reader.XmlReader.GetAttribute("imagealignshape");
            string imageAspectAttribute = reader.XmlReader.GetAttribute("imageaspect");
            string insetPenAttribute = reader.XmlReader.GetAttribute("insetpen");
            string joinStyleAttribute = reader.XmlReader.GetAttribute("joinstyle");
            string lineStyleAttribute = reader.XmlReader.GetAttribute("linestyle");
            string miterLimitAttribute = reader.XmlReader.GetAttribute("miterlimit");
            string onAttribute = reader.XmlReader.GetAttribute("on");            
            string startArrowAttribute = reader.XmlReader.GetAttribute("startarrow");
            string startArrowLengthAttribute = reader.XmlReader.GetAttribute("startarrowlength");
            string startArrowWidthAttribute = reader.XmlReader.GetAttribute("startarrowwidth");

            // Each conversion goes through VmlEnumUtil; what it returns for an unrecognised token
            // is decided there, not in this class.
            if (endArrowAttribute != null && endArrowAttribute.Length > 0)
            {
                this.endArrow = VmlEnumUtil.ParseStrokeArrowType(endArrowAttribute);
            }

            if (endArrowLengthAttribute != null && endArrowLengthAttribute.Length > 0)
            {
                this.endArrowLength = VmlEnumUtil.ParseStrokeArrowLength(endArrowLengthAttribute);
            }

            if (endArrowWidthAttribute != null && endArrowWidthAttribute.Length > 0)
            {
                this.endArrowWidth = VmlEnumUtil.ParseStrokeArrowWidth(endArrowWidthAttribute);
            }

            if (endCapAttribute != null && endCapAttribute.Length > 0)
            {
                this.endCap = VmlEnumUtil.ParseStrokeEndCapType(endCapAttribute);
            }

            if (extAttribute != null && extAttribute.Length > 0)
            {
                this.extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extAttribute);
            }

            if (fillTypeAttribute != null && fillTypeAttribute.Length > 0)
            {
                this.fillType = VmlEnumUtil.ParseFillType(fillTypeAttribute);
            }

            // The textual VML boolean is turned into the flag by ParseTrueFalse; with no attribute
            // the flag stays false.
            if (forceDashAttribute != null && forceDashAttribute.Length > 0)
            {
                this.forceDash = VmlEnumUtil.ParseTrueFalse(forceDashAttribute);
            }

            if (imageAlignhAttribute != null && imageAlignhAttribute.Length > 0)
            {
                this.imageAlignment = VmlEnumUtil.ParseTrueFalse(imageAlignhAttribute);
            }

            if (imageAspectAttribute != null && imageAspectAttribute.Length > 0)
            {
                this.imageAspectRatio = VmlEnumUtil.ParseImageAspect(imageAspectAttribute);
            }

            if (insetPenAttribute != null && insetPenAttribute.Length > 0)
            {
                this.insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetPenAttribute);
            }

            if (joinStyleAttribute != null && joinStyleAttribute.Length > 0)
            {
                this.joinStyle = VmlEnumUtil.ParseStrokeJoinStyle(joinStyleAttribute);
            }

            if (lineStyleAttribute != null && lineStyleAttribute.Length > 0)
            {
                this.lineStyle = VmlEnumUtil.ParseStrokeLineStyle(lineStyleAttribute);
            }
            
            // Parsed with the invariant culture so "4.5" reads the same on any machine; text that
            // fails to parse is swallowed by the empty catch and leaves -1 in place, so
            // miterlimit="abc" disappears on output.
            if (miterLimitAttribute != null && miterLimitAttribute.Length > 0)
            {
                try
                {
                    this.miterLimit = Double.Parse(miterLimitAttribute, System.Globalization.CultureInfo.InvariantCulture); 
                }
                catch (Exception) { }                
            }

            // Controls Display; like the other flags it remains false unless the attribute is
            // present and non-empty.
            if (onAttribute != null && onAttribute.Length > 0)
            {
                this.display = VmlEnumUtil.ParseTrueFalse(onAttribute);
            }

            if (startArrowAttribute != null && startArrowAttribute.Length > 0)
            {
                this.startArrow = VmlEnumUtil.ParseStrokeArrowType(startArrowAttribute);
            }

            if (startArrowLengthAttribute != null && startArrowLengthAttribute.Length > 0)
            {
                this.startArrowLength = VmlEnumUtil.ParseStrokeArrowLength(startArrowLengthAttribute);
            }

            if (startArrowWidthAttribute != null && startArrowWidthAttribute.Length > 0)
            {
                this.startArrowWidth = VmlEnumUtil.ParseStrokeArrowWidth(startArrowWidthAttribute);
            }

            // Walks the nodes until the stroke element ends. For a self-closing <v:stroke
            // color="red"/> the reader is still on that element, IsEmptyElement is true and the
            // loop breaks at once without reading; for a stroke with an o:left child it steps past
            // the start tag, builds Left from that child and keeps reading until it reaches the
            // end tag.
            while (true)
            {
                // Children are matched by local name plus the office namespace, and IsStartElement
                // keeps a closing tag with the same name from starting a second parse.
                if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                {
                    // A repeated child replaces the earlier one, since each match simply
                    // overwrites the field.
                    this.bottom = new TextBoxBottomStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                {
                    // The office-namespace column element fills Interior, the stroke between text
                    // columns.
                    this.interior = new TextBoxInteriorStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                {
                    this.left = new TextBoxLeftStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                {
                    this.right = new TextBoxRightStroke(reader);
                }
                else if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                {
                    this.top = new TextBoxTopStroke(reader);
                }

                // The exit test requires the vml namespace, so a stroke element in another
                // namespace does not end the loop; on exit the reader sits on the stroke's end tag
                // or on the self-closing element, and moving past it is left to the caller.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advancing happens only after both checks, so the first pass inspects the stroke
                // element itself, which is what lets a self-closing stroke end without a Read.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the content elements of this Stroke
        /// </summary>
        /// <returns>The list of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Returns a fresh empty list on each call; the edge strokes are not reported as
            // content elements, and changing the returned list does not change the Stroke.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of this Stroke
        /// </summary>
        /// <returns>The deep copy of this Stroke</returns>
        public Stroke Clone()
        {
            // Starts from the default constructor and then overwrites every field, so sentinels
            // such as a miter limit of -1 and None enums carry over unchanged.
            Stroke stroke = new Stroke();
            stroke.alternateImageReferenceLocation = this.alternateImageReferenceLocation;
            stroke.alternatePatternColor = this.alternatePatternColor;

            // Edge strokes are cloned, not shared, and a null child stays null in the copy;
            // strings are immutable, so copying their references is enough.
            if (this.bottom != null)
            {
                stroke.bottom = this.bottom.Clone();
            }

            stroke.color = this.color;
            stroke.dashPattern = this.dashPattern;
            stroke.display = this.display;
            stroke.endArrow = this.endArrow;
            stroke.endArrowLength = this.endArrowLength;
            stroke.endArrowWidth = this.endArrowWidth;
            stroke.endCap = this.endCap;
            stroke.extensionHandlingBehavior = this.extensionHandlingBehavior;
            stroke.fillType = this.fillType;
            stroke.forceDash = this.forceDash;
            stroke.imageAlignment = this.imageAlignment;
            stroke.imageAspectRatio = this.imageAspectRatio;
            stroke.imageSize = this.imageSize;
            stroke.imageUrl = this.imageUrl;
            stroke.insetBorderFromPath = this.insetBorderFromPath;

            if (this.interior != null)
            {
                stroke.interior = this.interior.Clone();
            }

            stroke.joinStyle = this.joinStyle;
            
            if (this.left != null)
            {
                stroke.left = this.left.Clone();
            }

            stroke.lineStyle = this.lineStyle;
            stroke.miterLimit = this.miterLimit;
            stroke.opacity = this.opacity;

            if (this.right != null)
            {
                stroke.right = this.right.Clone();
            }

            stroke.source = this.source;
            stroke.startArrow = this.startArrow;
            stroke.startArrowLength = this.startArrowLength;
            stroke.startArrowWidth = this.startArrowWidth;
            stroke.title = this.title;

            if (this.top != null)
            {
                stroke.top = this.top.Clone();
            }

            stroke.weight = this.weight;
            
            return stroke;
        }

        /// <summary>
        /// The explicit interface versions forward to the typed Clone, so cloning through
        /// IVmlElement, IGroupElement or IShapeElement still yields a complete Stroke.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the current state of the Stroke into xml string.
        /// </summary>
        /// <returns>The xml string that represents the Stroke.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order unrelated to the order they were read in.
            // Example: a Stroke with Display true, Color "red" and Weight "1pt" gives <v:stroke
            // on="t" weight="1pt" color="red"></v:stroke>.
            string xml = "";

            // Uses the v: prefix; the returned markup declares no namespaces, so v: and o: only
            // resolve inside a document that binds them.
            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                xml += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }
          
            if (display)
            {
                xml += " on=\"t\"";
            }

            if (weight != null)
            {
                // String values pass through Util.EncodeEscapeCharacters before being quoted,
                // while enum and boolean values are written as produced.
                xml += " weight=\"" + Util.EncodeEscapeCharacters(weight) + "\"";
            }

            if (color != null)
            {
                xml += " color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
            }

            if (alternatePatternColor != null)
            {
                xml += " color2=\"" + Util.EncodeEscapeCharacters(alternatePatternColor) + "\"";
            }

            if (opacity != null)
            {
                xml += " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (lineStyle != StrokeLineStyle.None)
            {
                xml += " linestyle=\"" + VmlEnumUtil.ParseStrokeLineStyle(lineStyle) + "\"";
            }

            // Example: a MiterLimit of 8 writes miterlimit="8"; 0 and small negatives such as -0.5
            // are also written because they are greater than -1, while NaN fails the comparison
            // and is omitted. The invariant culture keeps the decimal separator a dot.
            if (miterLimit > -1)
            {
                xml += " miterlimit=\"" + miterLimit.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }      

            if (joinStyle != StrokeJoinStyle.None)
            {
                xml += " joinstyle=\"" + VmlEnumUtil.ParseStrokeJoinStyle(joinStyle) + "\"";
            }

            if (endCap != StrokeEndCapType.None)
            {
                xml += " endcap=\"" + VmlEnumUtil.ParseStrokeEndCapType(endCap) + "\"";
            }
         
            if (dashPattern != null)
            {
                xml += " dashstyle=\"" + Util.EncodeEscapeCharacters(dashPattern) + "\"";
            }

            // Written only when true; a false value produces no attribute at all.
            if (insetBorderFromPath)
            {
                xml += " insetpen=\"t\"";
            }

            if (fillType != FillType.None)
            {
                xml += " filltype=\"" + VmlEnumUtil.ParseFillType(fillType) + "\"";
            }
 
            if (source != null)
            {
                xml += " src=\"" + Util.EncodeEscapeCharacters(source) + "\"";
            }

            if (imageAspectRatio != ImageAspect.None)
            {
                xml += " imageaspect=\"" + VmlEnumUtil.ParseImageAspect(imageAspectRatio) + "\"";
            }
            
            if (imageSize != null)
            {
                xml += " imagesize=\"" + Util.EncodeEscapeCharacters(imageSize) + "\"";
            }

            if (imageAlignment)
            {
                xml += " imagealignshape=\"t\"";
            }
            
            // Arrow settings are checked one by one, so a start or end width or length is written
            // even when the matching arrow type is None.
            if (startArrow != StrokeArrowType.None)
            {
                xml += " startarrow=\"" + VmlEnumUtil.ParseStrokeArrowType(startArrow) + "\"";
            }

            if (startArrowWidth != StrokeArrowWidth.None)
            {
                xml += " startarrowwidth=\"" + VmlEnumUtil.ParseStrokeArrowWidth(startArrowWidth) + "\"";
            }

            if (startArrowLength != StrokeArrowLength.None)
            {
                xml += " startarrowlength=\"" + VmlEnumUtil.ParseStrokeArrowLength(startArrowLength) + "\"";
            }

            if (endArrow != StrokeArrowType.None)
            {
                xml += " endarrow=\"" + VmlEnumUtil.ParseStrokeArrowType(endArrow) + "\"";
            }

            if (endArrowWidth != StrokeArrowWidth.None)
            {
                xml += " endarrowwidth=\"" + VmlEnumUtil.ParseStrokeArrowWidth(endArrowWidth) + "\"";
            }

            if (endArrowLength != StrokeArrowLength.None)
            {
                xml += " endarrowlength=\"" + VmlEnumUtil.ParseStrokeArrowLength(endArrowLength) + "\"";
            }

            // The image link gets the o: prefix here, matching the office namespace it was read
            // from.
            if (imageUrl != null)
            {
                xml += " o:href=\"" + Util.EncodeEscapeCharacters(imageUrl) + "\"";
            }

            if (alternateImageReferenceLocation != null)
            {
                xml += " althref=\"" + Util.EncodeEscapeCharacters(alternateImageReferenceLocation) + "\"";
            }

            if (title != null)
            {
                xml += " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            
            if (forceDash)
            {
                xml += " forcedash=\"t\"";
            }
            
            // Edge strokes are written in the order left, top, right, bottom, interior, each
            // through its own ToString, whatever order they had in the source.
            string children = "";

            if (left != null)
            {
                children += left.ToString();
            }

            if (top != null)
            {
                children += top.ToString();
            }

            if (right != null)
            {
                children += right.ToString();
            }

            if (bottom != null)
            {
                children += bottom.ToString();
            }

            if (interior != null)
            {
                children += interior.ToString();
            }
         
            // Always produces an open and a close tag, even without children, so a Stroke with no
            // settings gives <v:stroke></v:stroke> rather than a self-closing element.
            return "<v:stroke" + xml + ">" + children + "</v:stroke>";
        }

        /// <summary>
        /// Gets or sets special formatting options used for the bottom edge of text within a Textbox
        /// </summary>
        public TextBoxBottomStroke Bottom
        {
            get { return this.bottom; }
            // Setters store the value as given; assigning null removes that edge stroke from
            // ToString output.
            set { this.bottom = value; }
        }

        /// <summary>
        /// Gets or sets special formatting options used for the edges between the columns of text within a Textbox.
        /// </summary>
        public TextBoxInteriorStroke Interior
        {
            get { return this.interior; }
            set { this.interior = value; }
        }

        /// <summary>
        /// Gets or sets special formatting options used for the left edge of text within a Textbox. 
        /// </summary>
        public TextBoxLeftStroke Left
        {
            get { return this.left; }
            set { this.left = value; }
        }

        /// <summary>
        /// Gets or sets special formatting options used for the right edge of text within a Textbox
        /// </summary>
        public TextBoxRightStroke Right
        {
            get { return this.right; }
            set { this.right = value; }
        }

        /// <summary>
        /// Gets or sets special formatting options used for the top edge of text within a Textbox.
        /// </summary>
        public TextBoxTopStroke Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        /// <summary>
        /// Alternate image file to use
        /// </summary>
        public string AlternateImageReferenceLocation
        {
            get { return this.alternateImageReferenceLocation; }
            set { this.alternateImageReferenceLocation = value; }
        }

        /// <summary>
        /// Line color
        /// </summary>
        public string Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary>
        /// Second line color for line patterns
        /// </summary>
        public string AlternatePatternColor
        {
            get { return this.alternatePatternColor; }
            set { this.alternatePatternColor = value; }
        }

        /// <summary>
        /// dash pattern used for the line
        /// </summary>
        public string DashPattern
        {
            get { return this.dashPattern; }
            set { this.dashPattern = value; }
        }
       
        /// <summary>
        /// Arrows at end
        /// </summary>
        public StrokeArrowType EndArrow
        {
            get { return this.endArrow; }
            set { this.endArrow = value; }
        }       

        /// <summary>
        /// Length of an arrow at the end
        /// </summary>
        public StrokeArrowLength EndArrowLength
        {
            get { return this.endArrowLength; }
            set { this.endArrowLength = value; }
        }

        /// <summary>
        /// Width of an arrow at the end
        /// </summary>
        public StrokeArrowWidth EndArrowWidth
        {
            get { return this.endArrowWidth; }
            set { this.endArrowWidth = value; }
        }

        /// <summary>
        /// The treatment to use for the ends of the line
        /// </summary>
        public StrokeEndCapType EndCap
        {
            get { return this.endCap; }
            set { this.endCap = value; }
        }

        /// <summary>
        /// Type of VML behavior.
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return this.extensionHandlingBehavior; }
            set { this.extensionHandlingBehavior = value; }
        }

        /// <summary>
        /// Type of filling
        /// </summary>
        public FillType FillType
        {
            get { return this.fillType; }
            set { this.fillType = value; }
        }

        /// <summary>
        /// Dash line corners
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Shows the location of the image or image information
        /// </summary>
        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        /// <summary>
        /// Horizontal image location
        /// </summary>
        public bool ImageAlignment
        {
            get { return imageAlignment; }
            set { imageAlignment = value; }
        }

        /// <summary>
        /// Image aspect ratio
        /// </summary>
        public ImageAspect ImageAspectRatio
        {
            get { return imageAspectRatio; }
            set { imageAspectRatio = value; }
        }

        /// <summary>
        /// Specify the width and height of the original bitmap in fixed pixels
        /// </summary>
        public string ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        /// <summary>
        /// The outline border of the shape is reduced by half the width of the pen.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Join Style
        /// </summary>
        public StrokeJoinStyle JoinStyle
        {
            get { return this.joinStyle; }
            set { this.joinStyle = value; }
        }

        /// <summary>
        /// Parallel lines
        /// </summary>
        public StrokeLineStyle LineStyle
        {
            get { return this.lineStyle; }
            set { this.lineStyle = value; }
        }

        /// <summary>
        /// Property that controls the miter join decision (to miter or bevel), as well as the “point” at which the comparison operation happens
        /// </summary>
        public double MiterLimit
        {
            get { return this.miterLimit; }
            // No check is made here; setting -1 or any lower value makes ToString omit the miter
            // limit.
            set { this.miterLimit = value; }
        }        

        /// <summary>
        /// Shows the specified stroke
        /// </summary>
        public bool Display
        {
            get { return this.display; }
            // In the output false cannot be told apart from a missing on attribute, because only
            // true is written.
            set { this.display = value; }
        }

        /// <summary>
        /// Stroke opacity
        /// </summary>
        public string Opacity
        {
            get { return this.opacity; }
            set { this.opacity = value; }
        }

        /// <summary>
        /// Image link
        /// </summary>
        public string Source
        {
            get { return this.source; }
            set { this.source = value; }
        }

    
        /// <summary>
        /// Type of arrow at the start of line
        /// </summary>
        public StrokeArrowType StartArrow
        {
            get { return this.startArrow; }
            set { this.startArrow = value; }
        }

        /// <summary>
        /// Length of arrow at start of stroke
        /// </summary>
        public StrokeArrowLength StartArrowLength
        {
            get { return this.startArrowLength; }
            set { this.startArrowLength = value; }
        }

        /// <summary>
        /// Width of arrow at start of line
        /// </summary>
        public StrokeArrowWidth StartArrowWidth
        {
            get { return this.startArrowWidth; }
            set { this.startArrowWidth = value; }
        }       

        /// <summary>
        /// Name of stroke file or description of stroke
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Outline width
        /// </summary>
        public string Weight
        {
            get { return weight; }
            // The weight is kept as text, units included, and is written back as stored apart from
            // escaping.
            set { weight = value; }
        }       
    }
}
