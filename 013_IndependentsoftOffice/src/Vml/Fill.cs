/*
 * Holds one VML fill element and moves it between XML and the object model. The internal
 * constructor reads the current element's attributes through a VmlReader. If an r:id attribute is
 * present, it looks up the matching relationship and loads the image bytes from the package held
 * by ReaderContext. It then moves the reader to the element's end. ToString works the other way:
 * any held image bytes are first added as a new package part, then a self-closing v:fill tag is
 * built from only the attributes that are set. Sentinel values (-1, the None enum members and a
 * false displaySpecified) mean "absent" and are never written.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
    public class Fill : IShapeElement, IGroupElement, IContentElement, IVmlElement 
    {
        /// <summary>
        /// Like the other bool fields, false both by default and when the attribute reads as false;
        /// ToString writes it only as "t", so false is never emitted.
        /// </summary>
        private bool alignImageWithShape;
        private string alternateImageReferenceLocation;
        private string primaryColor;
        private string secondaryColor;
        private string intermediateColors;        
        /// <summary>
        /// -1 marks "no angle". ToString writes the angle only when it is greater than -1, so 0 is
        /// written but any value of -1 or below is dropped.
        /// </summary>
        private double gradientAngle = -1;
        private bool detectMouseClick;
        private string focus;
        private string focusPosition;
        private string focusSize;
        private string hyperlinkTarget;
        private string id;
        private string imageRelationshipId;
        /// <summary>
        /// The None members of this and the other two enums mean the attribute is absent; ToString
        /// skips them.
        /// </summary>
        private ImageAspect imageAspectRatio = ImageAspect.None;
        private FillMethod method = FillMethod.None;
        /// <summary>
        /// A false display alone cannot tell "on was f" from "on was missing".
        /// </summary>
        private bool display;
        /// <summary>
        /// Set only by the parser when an on attribute is found, so that on="f" is written back
        /// out; the Display setter leaves it unchanged.
        /// </summary>
        private bool displaySpecified;
        private string primaryColorOpacity;
        private string secondaryColorOpacity;
        private string origin;
        private string position;
        private bool recolor;
        private string officeRelationshipId;
        private bool rotate;
        private string size;
        private string source;
        private string title;
        private FillType type = FillType.None;
        /// <summary>
        /// Raw image bytes resolved from the r:id relationship, or null when the fill has no image.
        /// </summary>
        private byte[] image;
        /// <summary>
        /// Last path segment of the relationship target. ToString reuses it to name the media part
        /// it writes.
        /// </summary>
        private string imageFileName;

        /// <summary>
        /// Initializes a new instance of the Fill.
        /// </summary>
        public Fill()
        {
        }

        /// <summary>
        /// The reader must be positioned on the fill start element, because GetAttribute reads the
        /// attributes of the node the reader is on.
        /// </summary>
        internal Fill(VmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(VmlReader reader)
        {
            // Each optional attribute is converted only when present and non-empty; otherwise the
            // field keeps its initializer value.
            string alignImageWithShapeText = reader.XmlReader.GetAttribute("alignshape");

            if (alignImageWithShapeText != null && alignImageWithShapeText.Length > 0)
            {
                alignImageWithShape = Converter.ConvertToBool(alignImageWithShapeText);
            }

            // Attributes with the o: prefix are read with the office namespace URI; unprefixed
            // ones are read with no namespace.
            alternateImageReferenceLocation = reader.XmlReader.GetAttribute("altref", "urn:schemas-microsoft-com:office:office");
            primaryColor = reader.XmlReader.GetAttribute("color");
            secondaryColor = reader.XmlReader.GetAttribute("color2");
            intermediateColors = reader.XmlReader.GetAttribute("colors");
            string angleText = reader.XmlReader.GetAttribute("angle");

            if (angleText != null && angleText.Length > 0)
            {
                // Parsed with the invariant culture, so "22.5" gives 22.5 in every locale; text
                // that is not a number makes double.Parse throw FormatException.
                gradientAngle = double.Parse(angleText, CultureInfo.InvariantCulture);
            }

            string imageAspectRatioText = reader.XmlReader.GetAttribute("aspect");

            if (imageAspectRatioText != null && imageAspectRatioText.Length > 0)
            {
                imageAspectRatio = VmlEnumConverter.ConvertToImageAspect(imageAspectRatioText);
            }

            string detectMouseClickText = reader.XmlReader.GetAttribute("detectmouseclick");

            if (detectMouseClickText != null && detectMouseClickText.Length > 0)
            {
                detectMouseClick = Converter.ConvertToBool(detectMouseClickText);
            }

            focus = reader.XmlReader.GetAttribute("focus");
            focusPosition = reader.XmlReader.GetAttribute("focusposition");
            focusSize = reader.XmlReader.GetAttribute("focussize");
            hyperlinkTarget = reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
            id = reader.XmlReader.GetAttribute("id");
            // This is a separate attribute from the unqualified id read just above: it is the one
            // in the relationships namespace, which r:id points to.
            imageRelationshipId = reader.XmlReader.GetAttribute("id", CustomSchema.Relationships);

            string fillMethodText = reader.XmlReader.GetAttribute("method");
            if (fillMethodText != null && fillMethodText.Length > 0)
            {
                method = VmlEnumConverter.ConvertToFillMethod(fillMethodText);
            }

            string displayText = reader.XmlReader.GetAttribute("on");

            if (displayText != null && displayText.Length > 0)
            {
                display = Converter.ConvertToBool(displayText);
                // Records that on was present, so that a false value still round-trips as on="f".
                displaySpecified = true;
            }

            primaryColorOpacity = reader.XmlReader.GetAttribute("opacity");
            // opacity2 lives in the office namespace, unlike opacity.
            secondaryColorOpacity = reader.XmlReader.GetAttribute("opacity2", "urn:schemas-microsoft-com:office:office");
            origin = reader.XmlReader.GetAttribute("origin");
            position = reader.XmlReader.GetAttribute("position");

            string recolorText = reader.XmlReader.GetAttribute("recolor");

            if (recolorText != null && recolorText.Length > 0)
            {
                recolor = Converter.ConvertToBool(recolorText);
            }

            // relid is stored and written back unchanged; only r:id is resolved to image bytes.
            officeRelationshipId = reader.XmlReader.GetAttribute("relid", "urn:schemas-microsoft-com:office:office");

            string rotateText = reader.XmlReader.GetAttribute("rotate");

            if (rotateText != null && rotateText.Length > 0)
            {
                rotate = Converter.ConvertToBool(rotateText);
            }

            size = reader.XmlReader.GetAttribute("size");

            source = reader.XmlReader.GetAttribute("src");
            title = reader.XmlReader.GetAttribute("title", "urn:schemas-microsoft-com:office:office");

            string typeText = reader.XmlReader.GetAttribute("type");

            if (typeText != null && typeText.Length > 0)
            {
                type = VmlEnumConverter.ConvertToFillType(typeText);
            }

            // Image loading needs both an r:id and a relationship collection on the reader; if
            // either is missing, image stays null.
            if (imageRelationshipId != null)
            {
                if (reader.Relationships != null)
                {
                    Relationship rel = reader.Relationships.Items[imageRelationshipId];
                    if (rel != null)
                    {
                        ReaderContext context = ReaderContext.GetInstance();
                        // The part key is the package path joined to the relationship target with
                        // "/".
                        image = context.Package.Parts[context.Package.Path + "/" + rel.TargetUri];
                        // For a target "media/image1.png", LastIndexOf gives 5 and Substring(6)
                        // gives "image1.png". A target with no slash gives -1, so Substring(0)
                        // keeps the whole string.
                        int startIndex = rel.TargetUri.LastIndexOf("/");
                        imageFileName = rel.TargetUri.Substring(startIndex + 1);
                    }
                }
            }

            // Moves the reader forward until it stands on this fill's closing tag, skipping any
            // child nodes. An empty <v:fill .../> stops at once without reading, so in both cases
            // the caller resumes from the last node of this element.
            while (true)
            {
                // Both the local name and the VML namespace must match, so same-named elements in
                // other namespaces are read past.
                if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A fill has no child content. A fresh empty list is returned on each call, so changes a
        /// caller makes to it do not reach this object.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Strings are immutable, so sharing their references is enough. The image array is the
        /// only field copied element by element, so editing the clone's bytes leaves the original
        /// alone.
        /// </summary>
        public Fill Clone()
        {
            Fill clone = new Fill()
            {
                alignImageWithShape = this.alignImageWithShape,
                alternateImageReferenceLocation = this.alternateImageReferenceLocation,
                detectMouseClick = this.detectMouseClick,
                display = this.display,
                displaySpecified = this.displaySpecified,
                focus = this.focus,
                focusPosition = this.focusPosition,
                focusSize = this.focusSize,
                gradientAngle = this.gradientAngle,
                hyperlinkTarget = this.hyperlinkTarget,
                id = this.id,
                imageAspectRatio = this.imageAspectRatio,
                imageFileName = this.imageFileName,
                intermediateColors = this.intermediateColors,
                method = this.method,
                origin = this.origin,
                position = this.position,
                primaryColor = this.primaryColor,
                primaryColorOpacity = this.primaryColorOpacity,
                recolor = this.recolor,
                officeRelationshipId = this.officeRelationshipId,
                imageRelationshipId = this.imageRelationshipId,
                rotate = this.rotate,
                secondaryColor = this.secondaryColor,
                secondaryColorOpacity = this.secondaryColorOpacity,
                size = this.size,
                source = this.source,
                title = this.title,
                type = this.type,
            };

            // A null image stays null in the clone.
            if (image != null)
            {
                clone.image = new byte[image.Length];
                Array.Copy(image, 0, clone.image, 0, image.Length);
            }

            return clone;
        }

        /// <summary>
        /// Each explicit interface Clone forwards to the public Clone, so every interface view
        /// yields a full Fill copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// This is not a pure formatter. With non-empty image bytes, each call registers a new
        /// relationship and part through VmlPackage, and overwrites imageRelationshipId with the id
        /// that AddPart returns.
        /// </summary>
        public override string ToString()
        {
            if (image != null)
            {
                // A zero-length array skips registration, so any r:id kept from parsing is written
                // unchanged.
                if (image.Length > 0)
                {
                    // With imageFileName "image1.png" this starts as "../media/image1.png";
                    // GetUniqueTargetUri may then change it before use.
                    string target = "../media/" + imageFileName;
                    target = Converter.GetUniqueTargetUri(target);
                    VmlPackage pkg = VmlPackage.GetInstance();
                    Relationship relationship = new Relationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", target);
                    // Arrays do not override GetHashCode, so this proposed id depends on the array
                    // instance rather than its contents. The id actually written is whatever
                    // AddPart returns.
                    relationship.ID = "Rf" + image.GetHashCode().ToString();
                    imageRelationshipId = pkg.AddPart(relationship, image);
                }
            }

            // Every attribute is appended with a leading space in a fixed order, so a fill with
            // everything at its defaults renders as "<v:fill/>".
            string fillString = "";
            
            if (type != FillType.None)
            {
                fillString = fillString + " type=\"" + VmlEnumConverter.ConvertToString(type) + "\"";
            }

            // True always writes on="t". False writes on="f" only when the parser saw an on
            // attribute.
            if (display == true)
            {
                fillString += " on=\"t\"";
            }
            else if (displaySpecified)
            {
                fillString += " on=\"f\"";
            }

            // String attributes are written whenever they are non-null, so an empty string still
            // produces an empty attribute. Values go through ConvertToStringValue before being
            // placed between quotes.
            if (primaryColor != null)
            {
                fillString = fillString + " color=\"" + Converter.ConvertToStringValue(primaryColor) + "\"";
            }

            if (primaryColorOpacity != null)
            {
                fillString = fillString + " opacity=\"" + Converter.ConvertToStringValue(primaryColorOpacity) + "\"";
            }

            if (secondaryColor != null)
            {
                fillString = fillString + " color2=\"" + Converter.ConvertToStringValue(secondaryColor) + "\"";
            }

            if (source != null)
            {
                fillString = fillString + " src=\"" + Converter.ConvertToStringValue(source) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                fillString = fillString + " o:href=\"" + Converter.ConvertToStringValue(hyperlinkTarget) + "\"";
            }

            if (alternateImageReferenceLocation != null)
            {
                fillString = fillString + " o:altref=\"" + Converter.ConvertToStringValue(alternateImageReferenceLocation) + "\"";
            }

            if (size != null)
            {
                fillString = fillString + " size=\"" + Converter.ConvertToStringValue(size) + "\"";
            }

            if (origin != null)
            {
                fillString = fillString + " origin=\"" + Converter.ConvertToStringValue(origin) + "\"";
            }

            if (position != null)
            {
                fillString = fillString + " position=\"" + Converter.ConvertToStringValue(position) + "\"";
            }

            if (imageAspectRatio != ImageAspect.None)
            {
                fillString = fillString + " aspect=\"" + VmlEnumConverter.ConvertToString(imageAspectRatio) + "\"";
            }

            if (intermediateColors != null)
            {
                fillString = fillString + " colors=\"" + Converter.ConvertToStringValue(intermediateColors) + "\"";
            }

            // -1 is omitted, 0 gives angle="0", and 45.5 gives angle="45.5", formatted with the
            // invariant culture to match how it was parsed.
            if (gradientAngle > -1)
            {
                fillString = fillString + " angle=\"" + gradientAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // Booleans are written only when true, since false is the default when the attribute
            // is missing.
            if (alignImageWithShape == true)
            {
                fillString += " alignshape=\"t\"";
            }

            if (focus != null)
            {
                fillString = fillString + " focus=\"" + Converter.ConvertToStringValue(focus) + "\"";
            }

            if (focusSize != null)
            {
                fillString = fillString + " focussize=\"" + Converter.ConvertToStringValue(focusSize) + "\"";
            }

            if (focusPosition != null)
            {
                fillString = fillString + " focusposition=\"" + Converter.ConvertToStringValue(focusPosition) + "\"";
            }

            if (method != FillMethod.None)
            {
                fillString = fillString + " method=\"" + VmlEnumConverter.ConvertToString(method) + "\"";
            }

            if (detectMouseClick == true)
            {
                fillString += " detectmouseclick=\"t\"";
            }

            if (title != null)
            {
                fillString = fillString + " o:title=\"" + Converter.ConvertToStringValue(title) + "\"";
            }

            if (secondaryColorOpacity != null)
            {
                fillString = fillString + " o:opacity2=\"" + Converter.ConvertToStringValue(secondaryColorOpacity) + "\"";
            }

            if (recolor == true)
            {
                fillString = fillString + " recolor=\"t\"";
            }

            if (rotate == true)
            {
                fillString = fillString + " rotate=\"t\"";
            }

            // Writes either the id read during parsing or the one just assigned by AddPart above.
            if (imageRelationshipId != null)
            {
                fillString = fillString + " r:id=\"" + Converter.ConvertToStringValue(imageRelationshipId) + "\"";
            }

            if (officeRelationshipId != null)
            {
                fillString = fillString + " o:relid=\"" + Converter.ConvertToStringValue(officeRelationshipId) + "\"";
            }

            // No namespaces are declared here, so the v, o and r prefixes must be bound by
            // enclosing markup for the output to be well-formed XML.
            return "<v:fill" + fillString + "/>";
        }

        /// <summary>
        /// Specifies whether a fill should be rotated with the shape.
        /// </summary>
        public bool AlignImageWithShape
        {
            get{return alignImageWithShape;}
            set{alignImageWithShape = value;}
        }

        /// <summary>
        /// Specifies the fill's alternative image.
        /// </summary>
        public string AlternateImageReferenceLocation
        {
            get{return alternateImageReferenceLocation;}
            set{alternateImageReferenceLocation = value;}
        }

        /// <summary>
        /// Specifies the angle of an image fill. Value must be in range 0 to 360.0.
        /// A value of -1 is a flag which indicates that this value was not specified or
        /// was improperly specified and will be ignored.
        /// </summary>
        public double GradientAngle
        {
            get{return gradientAngle;}
            // No range check is made. Any value of -1 or less suppresses the angle attribute on
            // output.
            set{gradientAngle = value;}
        }

        /// <summary>
        /// Specifies the imageAspectRatio of image fill.
        /// </summary>
        public ImageAspect ImageAspectRatio
        {
            get{return imageAspectRatio;}
            // Setting ImageAspect.None removes the aspect attribute from the output.
            set{imageAspectRatio = value;}
        }

        /// <summary>
        /// Specifies the color of the fill.
        /// </summary>
        public string PrimaryColor
        {
            get{return primaryColor;}
            // Stored verbatim; the color text is not validated here or when written.
            set{primaryColor = value;}
        }

        /// <summary>
        /// Specifies the second color of the fill.
        /// </summary>
        public string SecondaryColor
        {
            get{return secondaryColor;}
            set{secondaryColor = value;}
        }

        /// <summary>
        /// Specifies the intermediate colors of a gradient.
        /// </summary>
        public string IntermediateColors
        {
            get{return intermediateColors;}
            // Stored as one string and written as a single colors attribute.
            set{intermediateColors = value;}
        }

        /// <summary>
        /// Specifies whether the fill becomes the current fill when a shape is clicked.
        /// </summary>
        public bool DetectMouseClick
        {
            get{return detectMouseClick;}
            // Only true is written, as detectmouseclick="t".
            set{detectMouseClick = value;}
        }

        /// <summary>
        /// Specifies the percentage of focus on the fill. 
        /// Valid values are strings of the form x% specifying the percentage of focus given 
        /// to the second color.
        /// </summary>
        public string Focus
        {
            get{return focus;}
            // Kept as text such as "50%"; no percentage parsing happens here.
            set{focus = value;}
        }

        /// <summary>
        /// Specifies the center of the gradient fill [or center and angle in radians].
        /// </summary>
        public string FocusPosition
        {
            get{return focusPosition;}
            set{focusPosition = value;}
        }

        /// <summary>
        /// Specifies the size of the fill.
        /// </summary>
        public string FocusSize
        {
            get{return focusSize;}
            set{focusSize = value;}
        }

        /// <summary>
        /// Specifies a relationship to have a hyperlink.
        /// </summary>
        public string HyperlinkTarget
        {
            get{return hyperlinkTarget;}
            // Read from and written to the office namespace as o:href.
            set{hyperlinkTarget = value;}
        }

        /// <summary>
        /// Specifies the system id of the element.
        /// </summary>
        public string ID
        {
            get{return id;}
            // The plain id attribute; it is separate from the r:id that names the image
            // relationship.
            set{id = value;}
        }

        /// <summary>
        /// Specifies how the image is posistioned.
        /// </summary>
        public FillMethod Method
        {
            get{return method;}
            // FillMethod.None leaves the method attribute out.
            set{method = value;}
        }

        /// <summary>
        /// Specifies whether the fill will be displayed or not.
        /// </summary>
        public bool Display
        {
            get{return display;}
            // Assigning false here does not set displaySpecified, so a Fill built in code writes
            // no on attribute unless it came from parsed XML with one.
            set{display = value;}
        }

        /// <summary>
        /// Specifies the opacity for the first color. Valid value is a string, 
        /// opacity percentage with the percent sign included.
        /// Possible values: x% 
        /// </summary>
        public string PrimaryColorOpacity
        {
            get{return primaryColorOpacity;}
            // Written as the unprefixed opacity attribute.
            set{primaryColorOpacity = value;}
        }

        /// <summary>
        /// Specifies the opacity for the second color. Valid value is a string, 
        /// opacity percentage with the percent sign included.
        /// Possible values: x% 
        /// </summary>
        public string SecondaryColorOpacity
        {
            get{return secondaryColorOpacity;}
            // Written with the office prefix as o:opacity2.
            set{secondaryColorOpacity = value;}
        }

        /// <summary>
        /// Specifies the center of the image to be used for the fill.
        /// </summary>
        public string Origin
        {
            get{return origin;}
            set{origin = value;}
        }

        /// <summary>
        /// Specifies the position of the first color in the gradient. 
        /// Possible values:
        /// 0.5
        /// </summary>
        public string Position
        {
            get{return position;}
            // Kept as text; the 0.5 shown above is not checked or converted.
            set{position = value;}
        }

        /// <summary>
        /// Specifies whether an image will be recolored to create a watermark. True
        /// means recolor image, false means do not recolor image.
        /// </summary>                
        public bool Recolor
        {
            get{return recolor;}
            // Written only when true, as recolor="t".
            set{recolor = value;}
        }

        /// <summary>
        /// Specifies whether an image will be rotated along with the shape.
        /// True means rotate with the shape. 
        /// </summary>
        public bool Rotate
        {
            get{return rotate;}
            set{rotate = value;}
        }

        /// <summary>
        /// Specifies the size of the image.
        /// </summary>
        public string Size
        {
            get{return size;}
            // Written as the size attribute, separate from FocusSize, which maps to focussize.
            set{size = value;}
        }

        /// <summary>
        /// Specifies the source of the image.
        /// </summary>
        public string Source
        {
            get{return source;}
            // Written as src. Image bytes loaded through r:id are held separately and do not
            // change this value.
            set{source = value;}
        }

        /// <summary>
        /// Specifies title of the image.
        /// </summary>
        public string Title
        {
            get{return title;}
            // Written with the office prefix as o:title.
            set{title = value;}
        }

        /// <summary>
        /// Specifies a shape fill type.
        /// </summary>
        public FillType Type
        {
            get{return type;}
            // FillType.None leaves the type attribute out; any other value is written first among
            // the attributes.
            set{type = value;}
        }
    }
}
