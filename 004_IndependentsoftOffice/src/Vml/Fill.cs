/*
 * Models a VML v:fill element. Parse reads its attributes from an InternalXmlReader into private
 * fields, and ToString writes them back as a self-closing <v:fill .../> tag; the public properties
 * read and write the same fields in between. Text attributes are kept as raw strings, while
 * booleans, enumerations and the angle are converted on parse and converted back on output. When
 * the r:id attribute names a relationship, Parse loads the referenced image bytes from the shared
 * document. ToString later registers those bytes with the shared objects and replaces the
 * relationship ID with the one returned. Clone gives a separate copy that has its own image byte
 * array.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies that the parent shape has an associated fill
	/// </summary>
	public class Fill : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// Written as alignshape="t" only when true, so a false value produces no attribute.
        /// </summary>
        private bool alignImageWithShape;
        private string alternateImageReferenceLocation;

        /// <summary>
        /// Holds -1 to mean no angle was given. Parse overwrites it only when the angle attribute
        /// is present and non-empty, and ToString writes angle only for values greater than -1.
        /// </summary>
        private double gradientAngle = -1;

        /// <summary>
        /// None marks an attribute that was absent, and ToString leaves out aspect, method and type
        /// while they stay None.
        /// </summary>
        private ImageAspect imageAspectRatio = ImageAspect.None;
        private FillMethod method = FillMethod.None;
        private FillType type = FillType.None;

        private bool detectMouseClick;

        private string focus;
        private string focusPosition;
        private string focusSize;
        private string hyperlinkTarget;
        /// <summary>
        /// Comes from the plain id attribute with no namespace, so it is separate from
        /// relationshipID, which comes from the id attribute in the relationships namespace.
        /// </summary>
        private string id;
        /// <summary>
        /// Holds the r:id value. Parse uses it to look up the image relationship, and ToString may
        /// replace it with the ID returned when the image is registered.
        /// </summary>
        private string relationshipID;
        /// <summary>
        /// display keeps the parsed on value, and displaySpecified records that the attribute was
        /// present, so ToString can write on="f" for an explicit false while leaving out an absent
        /// one.
        /// </summary>
        private bool display;
        private bool displaySpecified;
        private string primaryColor;

        private string primaryColorOpacity;
        private string secondaryColorOpacity;
        private string origin;
        private string position;
        private bool recolor;
        /// <summary>
        /// Holds the o:relid value, which is kept and written back separately from relationshipID.
        /// </summary>
        private string imagePartRelationshipID;
        private bool rotate;
        private string secondaryColor;
        private string size;
        private string source;
        
        private string intermediateColors;
        private string title;

        /// <summary>
        /// Holds the raw image bytes loaded through relationshipID during Parse. A non-empty buffer
        /// makes ToString register the image and rewrite relationshipID.
        /// </summary>
        private byte[] imageBuffer;
        /// <summary>
        /// Holds the part of the relationship target after the last slash, and ToString prefixes it
        /// with media/ to build the new target.
        /// </summary>
        private string imageFileName;

        /// <summary>
        /// Constructor
        /// </summary>
        public Fill()
        {
        }

        /// <summary>
        /// Builds a fill from the element the reader is positioned on, and Parse leaves the reader
        /// on that element's end.
        /// </summary>
        internal Fill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "fill";

            // All attributes are read before the reader moves, while it still sits on the start
            // element; each absent attribute leaves its field null. Office-namespace attributes
            // (althref, href, opacity2, relid, title) are fetched with that namespace URI and
            // written back with the o: prefix.
            alternateImageReferenceLocation =  reader.XmlReader.GetAttribute("althref", "urn:schemas-microsoft-com:office:office");

            primaryColor = reader.XmlReader.GetAttribute("color");
            secondaryColor = reader.XmlReader.GetAttribute("color2");
            intermediateColors = reader.XmlReader.GetAttribute("colors");
            focus = reader.XmlReader.GetAttribute("focus");
            focusPosition = reader.XmlReader.GetAttribute("focusposition");
            focusSize = reader.XmlReader.GetAttribute("focussize");
            hyperlinkTarget =  reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
            id = reader.XmlReader.GetAttribute("id");
            // This has the same local name as the id on the previous line, but it is in the
            // relationships namespace, so the two are stored apart.
            relationshipID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            primaryColorOpacity =  reader.XmlReader.GetAttribute("opacity");
            secondaryColorOpacity =  reader.XmlReader.GetAttribute("opacity2", "urn:schemas-microsoft-com:office:office");
            origin = reader.XmlReader.GetAttribute("origin");
            position = reader.XmlReader.GetAttribute("position");
            imagePartRelationshipID =  reader.XmlReader.GetAttribute("relid", "urn:schemas-microsoft-com:office:office");
            size = reader.XmlReader.GetAttribute("size");
            source = reader.XmlReader.GetAttribute("src");
            title = reader.XmlReader.GetAttribute("title", "urn:schemas-microsoft-com:office:office");

            // These attributes are first read as strings and converted below only when present and
            // non-empty, so an empty value leaves the field at its default.
            string alignImageWithShapeValue = reader.XmlReader.GetAttribute("alignshape");
            string gradientAngleValue = reader.XmlReader.GetAttribute("angle");
            string imageAspectValue = reader.XmlReader.GetAttribute("aspect");
            string detectMouseClickValue = reader.XmlReader.GetAttribute("detectmouseclick");
            string methodValue = reader.XmlReader.GetAttribute("method");
            string displayValue = reader.XmlReader.GetAttribute("on");
            string recolorValue = reader.XmlReader.GetAttribute("recolor");
            string rotateValue = reader.XmlReader.GetAttribute("rotate");
            string typeValue = reader.XmlReader.GetAttribute("type");

            if (alignImageWithShapeValue != null && alignImageWithShapeValue.Length > 0)
            {
                alignImageWithShape = Vml.VmlEnumUtil.ParseTrueFalse(alignImageWithShapeValue);
            }

            if (gradientAngleValue != null && gradientAngleValue.Length > 0)
            {
                // Parsed with the invariant culture so that a value such as 22.5 reads the same
                // under any current culture; a non-numeric value makes Double.Parse throw.
                gradientAngle = Double.Parse(gradientAngleValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (imageAspectValue != null && imageAspectValue.Length > 0)
            {
                imageAspectRatio = Vml.VmlEnumUtil.ParseImageAspect(imageAspectValue);
            }

            if (detectMouseClickValue != null && detectMouseClickValue.Length > 0)
            {
                detectMouseClick = Vml.VmlEnumUtil.ParseTrueFalse(detectMouseClickValue);
            }

            if (methodValue != null && methodValue.Length > 0)
            {
                method = Vml.VmlEnumUtil.ParseFillMethod(methodValue);
            }

            if (displayValue != null && displayValue.Length > 0)
            {
                display = Vml.VmlEnumUtil.ParseTrueFalse(displayValue);
                // Records that the on attribute was present, which ToString needs to tell an
                // explicit false from an absent value.
                displaySpecified = true;
            }

            if (recolorValue != null && recolorValue.Length > 0)
            {
                recolor = Vml.VmlEnumUtil.ParseTrueFalse(recolorValue);
            }

            if (rotateValue != null && rotateValue.Length > 0)
            {
                rotate = Vml.VmlEnumUtil.ParseTrueFalse(rotateValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = Vml.VmlEnumUtil.ParseFillType(typeValue);
            }

            // The image lookup needs both an r:id value and a relationship collection on the
            // reader, and without either of them imageBuffer stays null.
            if (relationshipID != null && reader.Relationship != null)
            {
                // Only a non-null relationship from this lookup leads to the image bytes being
                // loaded.
                RelationshipItem relationship = reader.Relationship.Items[relationshipID];

                if (relationship != null)
                {
                    SharedOfficeDocument sharedOfficeDocument = SharedOfficeDocument.GetInstance();

                    // The relationship target is resolved against the main document folder to form
                    // the key into the shared document's table of input parts, and the bytes
                    // stored under that key become imageBuffer.
                    imageBuffer = sharedOfficeDocument.OfficeDocument.inputFileTable[Util.ResolvePartPath(sharedOfficeDocument.OfficeDocument.mainDocumentFolderName, relationship.Target)];
                    // Keeps the text after the last slash as the file name; for example, a target
                    // of media/image1.png gives image1.png. A target with no slash gives
                    // LastIndexOf -1, so Substring(0) keeps the whole target.
                    int last = relationship.Target.LastIndexOf("/");
                    imageFileName = relationship.Target.Substring(last + 1);
                }
            }

            // Advances the reader until it is on the end of this v:fill element, skipping any
            // content inside. That end is either its end tag or, when the element is empty, the
            // start tag itself, and the caller continues from that node.
            while (true)
			{
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		
		/// <summary>
		/// A fill has no child content elements here, so a new empty list is returned on each call.
		/// </summary>
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}

		
		/// <summary> 
		/// Returns a copy of this object 
		/// </summary>
		public Fill Clone()
		{
			// Copies every field into a new instance. The image bytes are copied into a fresh
			// array, so changes to one buffer do not reach the other.
			Fill clone = new Fill();
            clone.alignImageWithShape = alignImageWithShape;
            clone.alternateImageReferenceLocation = alternateImageReferenceLocation;
            clone.detectMouseClick = detectMouseClick;
            clone.display = display;
            clone.displaySpecified = displaySpecified;
            clone.focus = focus;
            clone.focusPosition = focusPosition;
            clone.focusSize = focusSize;
            clone.gradientAngle = gradientAngle;
            clone.hyperlinkTarget = hyperlinkTarget;
            clone.id = id;
            clone.imageAspectRatio = imageAspectRatio;

            // A null buffer stays null in the clone.
            if (imageBuffer != null)
            {
                clone.imageBuffer = new byte[imageBuffer.Length];
                System.Array.Copy(imageBuffer, 0, clone.imageBuffer, 0, imageBuffer.Length);
            }

            clone.imageFileName = imageFileName;
            clone.imagePartRelationshipID = imagePartRelationshipID;
            clone.intermediateColors = intermediateColors;
            clone.method = method;
            clone.origin = origin;
            clone.position = position;
            clone.primaryColor = primaryColor;
            clone.primaryColorOpacity = primaryColorOpacity;
            clone.recolor = recolor;
            clone.relationshipID = relationshipID;
            clone.rotate = rotate;
            clone.secondaryColor = secondaryColor;
            clone.secondaryColorOpacity = secondaryColorOpacity;
            clone.size = size;
            clone.source = source;
            clone.title = title;
            clone.type = type;

			return clone;
		}

        /// <summary>
        /// Each explicit interface implementation returns the typed Clone, so a copy made through
        /// any interface is a full Fill.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return this.Clone();
        }

		
		/// <summary> 
		/// Returns string representation of this object 
		/// </summary>
		public override string ToString()
		{
            // A loaded image is registered before any attributes are built, so the r:id written
            // near the end uses the ID returned by AddImage rather than the one read from the
            // source.
            if (imageBuffer != null && imageBuffer.Length > 0)
            {
                // The target is media/ plus the stored file name, so image1.png becomes
                // media/image1.png before Util.ReplaceFileNameEscapeCharacters adjusts it.
                string target = "media/" + imageFileName;
                target = Util.ReplaceFileNameEscapeCharacters(target);

                SharedObjects sharedObjects = SharedObjects.GetInstance();

                RelationshipItem relationshipItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", target);
                // The proposed relationship ID is rId followed by Util.MD5 of the target, so the
                // same target always yields the same proposed ID.
                relationshipItem.ID = "rId" + Util.MD5(target);

                // Overwrites the field with the returned ID, so calling ToString changes this
                // object's relationshipID as a side effect.
                this.relationshipID = sharedObjects.AddImage(relationshipItem, imageBuffer);
            }

			// Attributes are appended in a fixed order, each with a leading space. Null strings
			// and unset values are skipped, and text values pass through
			// Util.EncodeEscapeCharacters before being quoted.
			StringBuilder builder = new StringBuilder();

            if (type != Vml.FillType.None)
            {
                builder.Append(" type=\"" + Vml.VmlEnumUtil.ParseFillType(type) + "\"");
            }

            // on is written as t when display is true and as f only when the attribute was present
            // in parsed input; otherwise it is not written at all.
            if (display)
            {
                builder.Append(" on=\"t\"");
            }
            else if (displaySpecified)
            {
                builder.Append(" on=\"f\"");
            }

            if (primaryColor != null)
            {
                builder.Append(" color=\"" + Util.EncodeEscapeCharacters(primaryColor) + "\"");
            }

            if (primaryColorOpacity != null)
            {
                builder.Append(" opacity=\"" + Util.EncodeEscapeCharacters(primaryColorOpacity) + "\"");
            }

            if (secondaryColor != null)
            {
                builder.Append(" color2=\"" + Util.EncodeEscapeCharacters(secondaryColor) + "\"");
            }

            if (source != null)
            {
                builder.Append(" src=\"" + Util.EncodeEscapeCharacters(source) + "\"");
            }

            if (hyperlinkTarget != null)
            {
                builder.Append(" o:href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"");
            }

            if (alternateImageReferenceLocation != null)
            {
                builder.Append(" o:althref=\"" + Util.EncodeEscapeCharacters(alternateImageReferenceLocation) + "\"");
            }

            if (size != null)
            {
                builder.Append(" size=\"" + Util.EncodeEscapeCharacters(size) + "\"");
            }

            if (origin != null)
            {
                builder.Append(" origin=\"" + Util.EncodeEscapeCharacters(origin) + "\"");
            }

            if (position != null)
            {
                builder.Append(" position=\"" + Util.EncodeEscapeCharacters(position) + "\"");
            }

            if (imageAspectRatio != Vml.ImageAspect.None)
            {
                builder.Append(" aspect=\"" + Vml.VmlEnumUtil.ParseImageAspect(imageAspectRatio) + "\"");
            }

            if (intermediateColors != null)
            {
                builder.Append(" colors=\"" + Util.EncodeEscapeCharacters(intermediateColors) + "\"");
            }

            // With the -1 sentinel, values such as 0 or 45 are written but -1 and anything below
            // it are not. The value is formatted with the invariant culture to match Parse.
            if (gradientAngle > -1)
            {
                builder.Append(" angle=\"" + gradientAngle.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"");
            }

            // alignshape, detectmouseclick, recolor and rotate are written only when true, so a
            // false value gives the same output as an absent one.
            if (alignImageWithShape)
            {
                builder.Append(" alignshape=\"t\"");
            }

            if (focus != null)
            {
                builder.Append(" focus=\"" + Util.EncodeEscapeCharacters(focus) + "\"");
            }

            if (focusSize != null)
            {
                builder.Append(" focussize=\"" + Util.EncodeEscapeCharacters(focusSize) + "\"");
            }

            if (focusPosition != null)
            {
                builder.Append(" focusposition=\"" + Util.EncodeEscapeCharacters(focusPosition) + "\"");
            }

            if (method != Vml.FillMethod.None)
            {
                builder.Append(" method=\"" + Vml.VmlEnumUtil.ParseFillMethod(method) + "\"");
            }

            if (detectMouseClick)
            {
                builder.Append(" o:detectmouseclick=\"t\"");
            }

            if (title != null)
            {
                builder.Append(" o:title=\"" + Util.EncodeEscapeCharacters(title) + "\"");
            }

            if (secondaryColorOpacity != null)
            {
                builder.Append(" o:opacity2=\"" + Util.EncodeEscapeCharacters(secondaryColorOpacity) + "\"");
            }

            if (recolor)
            {
                builder.Append(" recolor=\"t\"");
            }

            if (rotate)
            {
                builder.Append(" rotate=\"t\"");
            }

            // This is appended after any image registration above, so it carries the ID returned
            // by AddImage whenever an image buffer exists.
            if (relationshipID != null)
            {
                builder.Append(" r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"");
            }

            if (imagePartRelationshipID != null)
            {
                builder.Append(" o:relid=\"" + Util.EncodeEscapeCharacters(imagePartRelationshipID) + "\"");
            }

			// The result is always a self-closing element, and with nothing set it is <v:fill/>.
			return "<v:fill" + builder.ToString() + "/>";
		}

		public bool AlignImageWithShape
		{
			get { return alignImageWithShape; }
            set { alignImageWithShape = value; }
 		}

        /// <summary>
        /// Specifies the address of the image to display in a browser
        /// </summary>
        public string AlternateImageReferenceLocation
        {
            get { return alternateImageReferenceLocation; }
            set { alternateImageReferenceLocation = value; }
        }

        /// <summary>
        /// -1 means unset, and setting any value of -1 or below keeps the angle out of ToString
        /// output.
        /// </summary>
        public double GradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; }
        }

        public Vml.ImageAspect ImageAspectRatio
        {
            get { return imageAspectRatio; }
            set { imageAspectRatio = value; }
        }

        /// <summary>
        /// Colors, opacities, sizes, positions and similar values are kept as raw strings and
        /// written back unchanged apart from escaping; their format is not checked.
        /// </summary>
        public string PrimaryColor
        {
            get { return primaryColor; }
            set { primaryColor = value; }
        }

        public string SecondaryColor
        {
            get { return secondaryColor; }
            set { secondaryColor = value; }
        }

        public string IntermediateColors
        {
            get { return intermediateColors; }
            set { intermediateColors = value; }
        }

        /// <summary>
        /// Specifies the conditional determining the mouse click
        /// </summary>
        public bool DetectMouseClick
        {
            get { return detectMouseClick; }
            set { detectMouseClick = value; }
        }

        /// <summary>
        /// Specifies the focus of the 'from' color of the fetched fill color
        /// </summary>
        public string Focus
        {
            get { return focus; }
            set { focus = value; }
        }

        /// <summary>
        /// Specifies the origin of the focus
        /// </summary>
        public string FocusPosition
        {
            get { return focusPosition; }
            set { focusPosition = value; }
        }

        /// <summary>
        /// Specifies the size of the 'from' color of the fetched fill color
        /// </summary>
        public string FocusSize
        {
            get { return focusSize; }
            set { focusSize = value; }
        }

        /// <summary>
        /// Specifies the target for a hyperlink used to turn a background into a clickable object
        /// </summary>
        public string HyperlinkTarget
        {
			get { return hyperlinkTarget; }
			set { hyperlinkTarget = value; }
		}

        public string ID
        {
			get { return id; }
			set { id = value; }
		}

        public Vml.FillMethod Method
        {
            get { return method; }
            set { method = value; }
        }

        /// <summary>
        /// Specifies whether the shape has a background
        /// </summary>
        public bool Display
        {
			get { return display; }
			// Setting this does not change displaySpecified. On a fill that was not parsed with an
			// on attribute, assigning false therefore writes no on attribute.
			set { display = value; }
		}

        /// <summary>
        /// Explicitly specifies the primary color's opacity in a fill
        /// </summary>
        public string PrimaryColorOpacity
        {
            get { return primaryColorOpacity; }
            set { primaryColorOpacity = value; }
        }

        /// <summary>
        /// Specifies the secondary color opacity
        /// </summary>
        public string SecondaryColorOpacity
        {
            get { return secondaryColorOpacity; }
            set { secondaryColorOpacity = value; }
        }

        /// <summary>
        /// Specifies the origin of the image
        /// </summary>
        public string Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public string Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Specifies whether the background image is recolored
        /// </summary>
        public bool Recolor
        {
            get { return recolor; }
            set { recolor = value; }
        }

        /// <summary>
        /// Specifies whether the image used to fill the shape is rotated
        /// </summary>
        public bool Rotate
        {
            get { return rotate; }
            set { rotate = value; }
        }

        /// <summary>
        /// Specifies the size of an image used as a fill
        /// </summary>
        public string Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Specifies the source of the fill image
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// Specifies the title of the image
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Specifies the fill type to be used on a VML shape fill
        /// </summary>
        public Vml.FillType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
