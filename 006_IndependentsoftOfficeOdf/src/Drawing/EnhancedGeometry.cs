/*
 * Holds the attributes and child elements of an ODF draw:enhanced-geometry element. It fills them
 * from an XML reader positioned on that element and writes them back out as an XML string. Parse
 * reads every attribute first, turning boolean, integer, double and enum text into typed fields,
 * then walks the child nodes collecting equation and handle elements until the element closes.
 * Optional bool, int, double and glue-point-type values each pair with a Specified flag that
 * setters raise and ToString checks; the other enums use a NotSet member, and strings use null for
 * absent. Clone copies every field and clones each equation and handle into fresh lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents the list of shapes which can be used within a document.
    /// </summary>
    public class EnhancedGeometry
    {
        /// <summary>
        /// String-valued attributes are stored exactly as read, and null means the attribute is
        /// absent. ToString writes each one only when it is not null, so an attribute read as an
        /// empty string is written back as an empty attribute rather than dropped.
        /// </summary>
        private string type;
        private string viewBox;
        private string textRotateAngle;
        private string extrusionBrightness;
        private string extrusionDepth;
        private string extrusionDiffusion;
        private string extrusionFirstLightLevel;
        private string extrusionSecondLightLevel;
        private string extrusionFirstLightDirection;
        private string extrusionSecondLightDirection;
        private string extrusionRotationAngle;
        private string extrusionRotationCenter;
        private string extrusionShininess;
        private string extrusionSkew;
        private string extrusionSpecularity;
        private string extrusionViewPoint;
        private string extrusionOrigin;
        /// <summary>
        /// Holds the draw-namespace path text, while extendedPath below holds the attribute of the
        /// same local name from the drawooo namespace; the two are read, cloned and written
        /// independently.
        /// </summary>
        private string enhancedPath;
        private string textAreas;
        private string gluePoints;
        private string gluePointLeavingDirections;
        private string modifiers;
        /// <summary>
        /// Read from and written to the drawooo namespace, not the draw namespace, so it survives a
        /// round trip alongside enhancedPath without overwriting it.
        /// </summary>
        private string extendedPath;
        private string subViewSize;

        /// <summary>
        /// Each bool below pairs with a Specified flag. The value alone cannot tell "false" from
        /// "never set", so ToString writes the attribute only when the flag is true, whatever the
        /// value is.
        /// </summary>
        private bool mirrorVertical;
        /// <summary>
        /// Raised by Parse when the attribute text is non-empty and by the MirrorVertical setter;
        /// clearing it through MirrorVerticalSpecified suppresses output but leaves the stored bool
        /// unchanged.
        /// </summary>
        private bool mirrorVerticalSpecified;

        private bool mirrorHorizontal;
        private bool mirrorHorizontalSpecified;

        private bool isExtrusionAllowed;
        private bool isExtrusionAllowedSpecified;

        private bool isTextPathAllowed;
        private bool isTextPathAllowedSpecified;

        private bool isConcentricGradientFillAllowed;
        private bool isConcentricGradientFillAllowedSpecified;

        private bool hasExtrusion;
        private bool hasExtrusionSpecified;

        private bool isExtrusionLightFace;
        private bool isExtrusionLightFaceSpecified;

        private bool isExtrusionFirstLightHarsh;
        private bool isExtrusionFirstLightHarshSpecified;

        private bool isExtrusionSecondLightHarsh;
        private bool isExtrusionSecondLightHarshSpecified;

        private bool isExtrusionMetal;
        private bool isExtrusionMetalSpecified;

        private bool isExtrusionColor;
        private bool isExtrusionColorSpecified;

        private bool hasTextPath;
        private bool hasTextPathSpecified;

        private bool isTextPathSameLetterHeights;
        private bool isTextPathSameLetterHeightsSpecified;

        /// <summary>
        /// Uses the same value-plus-flag pattern as the booleans, because zero is a legal count and
        /// cannot itself signal absence.
        /// </summary>
        private int extrusionNumberOfLineSegments;
        private bool extrusionNumberOfLineSegmentsSpecified;

        /// <summary>
        /// The stretch points are only marked specified when the text parses as a double, so
        /// unreadable text leaves both the value and its flag at their defaults.
        /// </summary>
        private double pathStretchPointX;
        private bool pathStretchPointXSpecified;

        private double pathStretchPointY;
        private bool pathStretchPointYSpecified;

        /// <summary>
        /// ShadeMode and Projection have no Specified flag; ToString writes them only when they
        /// differ from their NotSet member.
        /// </summary>
        private ShadeMode shadeMode;
        private Projection projection;

        /// <summary>
        /// Unlike the text-path and 3D enums, the glue point type is tracked with a separate flag,
        /// so ToString writes it whenever the flag is set, whatever enum value it holds.
        /// </summary>
        private GluePointType gluePointType;
        private bool gluePointTypeSpecified;

        /// <summary>
        /// Like shadeMode and projection, these two rely on comparison with NotSet in ToString
        /// instead of a Specified flag.
        /// </summary>
        private TextPathMode textPathMode;
        private TextPathScale textPathScale;
        
        /// <summary>
        /// Both lists are created with the object and are never replaced, so the Equations and
        /// Handles getters always return a non-null list that callers can add to directly.
        /// </summary>
        private IList<Equation> equations = new List<Equation>();
        private IList<Handle> handles = new List<Handle>();

        /// <summary>
        /// Leaves every string null, every Specified flag false and both child lists empty, so
        /// ToString on a fresh instance produces an element with no attributes and no children.
        /// </summary>
        public EnhancedGeometry()
        {
        }

        /// <summary>
        /// Used when loading a document; the reader must already be positioned on the
        /// enhanced-geometry start element, because Parse reads attributes from the current node
        /// before moving anywhere.
        /// </summary>
        internal EnhancedGeometry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Works in two phases that must stay in this order: all attributes are read while the
        /// reader still sits on the start element, and only then does the loop advance through
        /// child nodes, after which GetAttribute would no longer see this element's attributes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Local name used by the loop below to recognise the point where this element ends.
            string EnhancedGeometryTag = "enhanced-geometry";
            // dNamespaceURI and drawNamespaceURI hold the same URI, so attributes and elements
            // looked up with either one match the same draw namespace.
            string dNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
            string drawNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
            // The 3D namespace supplies only the shade-mode and projection attributes.
            string dr3dNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0";
            
            // Only viewBox is read from this namespace; the output side writes it with the svg
            // prefix.
            string svgCompatibleNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";
            // The drawooo namespace supplies extendedPath and subViewSize, which are stored apart
            // from the draw-namespace attributes.
            string drawoooNamespaceURI = "http://openoffice.org/2010/draw";

            // XmlReader.GetAttribute with a local name and namespace returns null when the
            // attribute is missing, which is how absence is carried into every string field.
            type = reader.XmlReader.GetAttribute("type", drawNamespaceURI);
            viewBox = reader.XmlReader.GetAttribute("viewBox", svgCompatibleNamespaceURI);
            
            // These string attributes are copied verbatim with no parsing or validation, so their
            // format is whatever the source document used.
            textRotateAngle = reader.XmlReader.GetAttribute("text-rotate-angle", drawNamespaceURI);
            extrusionBrightness = reader.XmlReader.GetAttribute("extrusion-brightness", drawNamespaceURI);
            extrusionDepth = reader.XmlReader.GetAttribute("extrusion-depth", drawNamespaceURI);
            extrusionDiffusion = reader.XmlReader.GetAttribute("extrusion-diffusion", drawNamespaceURI);
            extrusionFirstLightLevel = reader.XmlReader.GetAttribute("extrusion-first-light-level", drawNamespaceURI);
            extrusionSecondLightLevel = reader.XmlReader.GetAttribute("extrusion-second-light-level", drawNamespaceURI);
            extrusionFirstLightDirection = reader.XmlReader.GetAttribute("extrusion-first-light-direction", drawNamespaceURI);
            extrusionSecondLightDirection = reader.XmlReader.GetAttribute("extrusion-second-light-direction", drawNamespaceURI);
            extrusionRotationAngle = reader.XmlReader.GetAttribute("extrusion-rotation-angle", drawNamespaceURI);
            extrusionRotationCenter = reader.XmlReader.GetAttribute("extrusion-rotation-center", drawNamespaceURI);
            extrusionShininess = reader.XmlReader.GetAttribute("extrusion-shininess", drawNamespaceURI);
            extrusionSkew = reader.XmlReader.GetAttribute("extrusion-skew", drawNamespaceURI);
            extrusionSpecularity = reader.XmlReader.GetAttribute("extrusion-specularity", drawNamespaceURI);
            extrusionViewPoint = reader.XmlReader.GetAttribute("extrusion-viewpoint", drawNamespaceURI);
            extrusionOrigin = reader.XmlReader.GetAttribute("extrusion-origin", drawNamespaceURI);
            enhancedPath = reader.XmlReader.GetAttribute("enhanced-path", drawNamespaceURI);
            textAreas = reader.XmlReader.GetAttribute("text-areas", drawNamespaceURI);
            gluePoints = reader.XmlReader.GetAttribute("glue-points", drawNamespaceURI);
            gluePointLeavingDirections = reader.XmlReader.GetAttribute("glue-point-leaving-directions", drawNamespaceURI);
            modifiers = reader.XmlReader.GetAttribute("modifiers", drawNamespaceURI);

            // Reads an attribute named enhanced-path in the drawooo namespace, so a document
            // carrying both the draw and drawooo forms keeps both values.
            extendedPath = reader.XmlReader.GetAttribute("enhanced-path", drawoooNamespaceURI);
            subViewSize = reader.XmlReader.GetAttribute("sub-view-size", drawoooNamespaceURI);

            // Typed attributes are first read as text; the checks below turn each one into a value
            // and raise its flag only when the text is non-null and non-empty.
            string mirrorVerticalText = reader.XmlReader.GetAttribute("mirror-vertical", dNamespaceURI);
            string mirrorHorizontalText = reader.XmlReader.GetAttribute("mirror-horizontal", dNamespaceURI);
            string isExtrusionAllowedText = reader.XmlReader.GetAttribute("extrusion-allowed", drawNamespaceURI);
            string isTextPathAllowedText = reader.XmlReader.GetAttribute("text-path-allowed", drawNamespaceURI);
            string isConcentricGradientFillAllowedText = reader.XmlReader.GetAttribute("concentric-gradient-fill-allowed", drawNamespaceURI);
            string hasExtrusionText = reader.XmlReader.GetAttribute("extrusion", drawNamespaceURI);
            string isExtrusionLightFaceText = reader.XmlReader.GetAttribute("extrusion-light-face", drawNamespaceURI);
            string isExtrusionFirstLightHarshText = reader.XmlReader.GetAttribute("extrusion-first-light-harsh", drawNamespaceURI);
            string isExtrusionSecondLightHarshText = reader.XmlReader.GetAttribute("extrusion-second-light-harsh", drawNamespaceURI);
            string isExtrusionMetalText = reader.XmlReader.GetAttribute("extrusion-metal", drawNamespaceURI);
            string isExtrusionColorText = reader.XmlReader.GetAttribute("extrusion-color", drawNamespaceURI);
            string hasTextPathText = reader.XmlReader.GetAttribute("text-path", drawNamespaceURI);
            string isTextPathSameLetterHeightsText = reader.XmlReader.GetAttribute("text-path-same-letter-heights", drawNamespaceURI);
            string extrusionNumberOfLineSegmentsText = reader.XmlReader.GetAttribute("extrusion-number-of-line-segments", drawNamespaceURI);
            string pathStretchPointXText = reader.XmlReader.GetAttribute("path-stretchpoint-x", drawNamespaceURI);
            string pathStretchPointYText = reader.XmlReader.GetAttribute("path-stretchpoint-y", drawNamespaceURI);
            string gluePointTypeText = reader.XmlReader.GetAttribute("glue-point-type", drawNamespaceURI);
            string textPathModeText = reader.XmlReader.GetAttribute("text-path-mode", drawNamespaceURI);
            string textPathScaleText = reader.XmlReader.GetAttribute("text-path-scale", drawNamespaceURI);

            // These two come from the 3D namespace, unlike the draw-namespace enum attributes read
            // above.
            string shadeModeText = reader.XmlReader.GetAttribute("shade-mode", dr3dNamespaceURI);
            string projectionText = reader.XmlReader.GetAttribute("projection", dr3dNamespaceURI);

            // The null-and-length test means a missing attribute and an empty one are treated
            // alike: the flag stays false and the attribute is not written back.
            if (mirrorVerticalText != null && mirrorVerticalText.Length > 0)
            {
                mirrorVertical = Util.ParseBoolean(mirrorVerticalText);
                mirrorVerticalSpecified = true;
            }

            if (mirrorHorizontalText != null && mirrorHorizontalText.Length > 0)
            {
                mirrorHorizontal = Util.ParseBoolean(mirrorHorizontalText);
                mirrorHorizontalSpecified = true;
            }

            if (isExtrusionAllowedText != null && isExtrusionAllowedText.Length > 0)
            {
                this.isExtrusionAllowed = Util.ParseBoolean(isExtrusionAllowedText);
                this.isExtrusionAllowedSpecified = true;
            }

            if (isTextPathAllowedText != null && isTextPathAllowedText.Length > 0)
            {
                this.isTextPathAllowed = Util.ParseBoolean(isTextPathAllowedText);
                this.isTextPathAllowedSpecified = true;
            }

            if (isConcentricGradientFillAllowedText != null && isConcentricGradientFillAllowedText.Length > 0)
            {
                this.isConcentricGradientFillAllowed = Util.ParseBoolean(isConcentricGradientFillAllowedText);
                this.isConcentricGradientFillAllowedSpecified = true;
            }

            if (hasExtrusionText != null && hasExtrusionText.Length > 0)
            {
                hasExtrusion = Util.ParseBoolean(hasExtrusionText);
                hasExtrusionSpecified = true;
            }

            if (isExtrusionLightFaceText != null && isExtrusionLightFaceText.Length > 0)
            {
                this.isExtrusionLightFace = Util.ParseBoolean(isExtrusionLightFaceText);
                this.isExtrusionLightFaceSpecified = true;
            }

            if (isExtrusionFirstLightHarshText != null && isExtrusionFirstLightHarshText.Length > 0)
            {
                this.isExtrusionFirstLightHarsh = Util.ParseBoolean(isExtrusionFirstLightHarshText);
                this.isExtrusionFirstLightHarshSpecified = true;
            }

            if (isExtrusionSecondLightHarshText != null && isExtrusionSecondLightHarshText.Length > 0)
            {
                this.isExtrusionSecondLightHarsh = Util.ParseBoolean(isExtrusionSecondLightHarshText);
                this.isExtrusionSecondLightHarshSpecified = true;
            }

            if (isExtrusionMetalText != null && isExtrusionMetalText.Length > 0)
            {
                this.isExtrusionMetal = Util.ParseBoolean(isExtrusionMetalText);
                this.isExtrusionMetalSpecified = true;
            }

            if (isExtrusionColorText != null && isExtrusionColorText.Length > 0)
            {
                this.isExtrusionColor = Util.ParseBoolean(isExtrusionColorText);
                this.isExtrusionColorSpecified = true;
            }

            if (hasTextPathText != null && hasTextPathText.Length > 0)
            {
                this.hasTextPath = Util.ParseBoolean(hasTextPathText);
                this.hasTextPathSpecified = true;
            }

            if (isTextPathSameLetterHeightsText != null && isTextPathSameLetterHeightsText.Length > 0)
            {
                this.isTextPathSameLetterHeights = Util.ParseBoolean(isTextPathSameLetterHeightsText);
                this.isTextPathSameLetterHeightsSpecified = true;
            }

            // Conversion is left to Util.ParseInteger; the flag is raised whenever the text is
            // non-empty.
            if (extrusionNumberOfLineSegmentsText != null && extrusionNumberOfLineSegmentsText.Length > 0)
            {
                this.extrusionNumberOfLineSegments = Util.ParseInteger(extrusionNumberOfLineSegmentsText);
                this.extrusionNumberOfLineSegmentsSpecified = true;
            }

            // Output variable for TryParse; it is only copied into the field when parsing
            // succeeds.
            double pathStretchPointXDouble;

            // Parses with NumberStyles.Float and the invariant culture, so "1.5" reads as 1.5 on
            // any machine; text such as "1,5" fails and leaves pathStretchPointXSpecified false
            // rather than throwing.
            if (pathStretchPointXText != null && pathStretchPointXText.Length > 0 && double.TryParse(pathStretchPointXText, NumberStyles.Float, CultureInfo.InvariantCulture, out pathStretchPointXDouble))
            {
                pathStretchPointX = pathStretchPointXDouble;
                pathStretchPointXSpecified = true;
            }

            double pathStretchPointYDouble;

            // Same parsing rules as the X coordinate; the two coordinates are independent, so one
            // can be specified without the other.
            if (pathStretchPointYText != null && pathStretchPointYText.Length > 0 && double.TryParse(pathStretchPointYText, NumberStyles.Float, CultureInfo.InvariantCulture, out pathStretchPointYDouble))
            {
                pathStretchPointY = pathStretchPointYDouble;
                pathStretchPointYSpecified = true;
            }

            // Only the glue point type sets a Specified flag here; the four enum blocks after it
            // assign the field alone.
            if (gluePointTypeText != null && gluePointTypeText.Length > 0)
            {
                gluePointType = EnumUtil.ParseGluePointType(gluePointTypeText);
                gluePointTypeSpecified = true;
            }
            
            // Without a Specified flag, a missing attribute simply leaves the field at its prior
            // value, which ToString later compares against NotSet.
            if (textPathModeText != null && textPathModeText.Length > 0)
            {
                textPathMode = EnumUtil.ParseTextPathMode(textPathModeText);
            }

            if (textPathScaleText != null && textPathScaleText.Length > 0)
            {
                textPathScale = EnumUtil.ParseTextPathScale(textPathScaleText);
            }
            
            // Shade mode and projection are parsed from dr3d text but written back by ToString
            // with the dr3d prefix.
            if (shadeModeText != null && shadeModeText.Length > 0)
            {
                shadeMode = EnumUtil.ParseShadeMode(shadeModeText);
            }

            if (projectionText != null && projectionText.Length > 0)
            {
                projection = EnumUtil.ParseProjection(projectionText);
            }

            // Walks the nodes inside the element until its end tag or, for an empty element, stops
            // at once; each pass looks for a child to hand off, tests for the end, then advances
            // one node.
            while (true)
            {
                // IsStartElement moves the reader to the next content node before testing, so
                // whitespace and comments between children are skipped without separate handling.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "equation" && reader.XmlReader.NamespaceURI == drawNamespaceURI)
                {
                    Equation equation = new Equation(reader);
                    equations.Add(equation);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handle" && reader.XmlReader.NamespaceURI == drawNamespaceURI)
                {
                    // Equation and Handle are constructed from the shared reader, so they advance
                    // its position; the end test below then runs on wherever that constructor left
                    // the reader.
                    Handle handle = new Handle(reader);
                    handles.Add(handle);
                }
                
                // Matches either the closing tag of this element or, when the element was written
                // as self-closing, the start node itself. An empty element therefore ends on the
                // first pass without calling Read.
                if (reader.XmlReader.LocalName == EnhancedGeometryTag && reader.XmlReader.NamespaceURI == dNamespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node. Other child elements than equation and handle are passed over
                // node by node and their content is not stored.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the object.
        /// </summary>
        /// <returns></returns>
        public EnhancedGeometry Clone()
        {
            // Builds the copy through the public constructor so the new instance starts with its
            // own empty equation and handle lists, which are filled below.
            EnhancedGeometry enhancedGeometry = new EnhancedGeometry();
            enhancedGeometry.type = type;
            enhancedGeometry.viewBox = viewBox;
            enhancedGeometry.textRotateAngle = textRotateAngle;
            enhancedGeometry.extrusionBrightness = extrusionBrightness;
            enhancedGeometry.extrusionDepth = extrusionDepth;
            enhancedGeometry.extrusionDiffusion = extrusionDiffusion;
            enhancedGeometry.extrusionFirstLightLevel = extrusionFirstLightLevel;
            enhancedGeometry.extrusionSecondLightLevel = extrusionSecondLightLevel;
            enhancedGeometry.extrusionFirstLightDirection = extrusionFirstLightDirection;
            enhancedGeometry.extrusionSecondLightDirection = extrusionSecondLightDirection;
            enhancedGeometry.extrusionRotationAngle = extrusionRotationAngle;
            enhancedGeometry.extrusionRotationCenter = extrusionRotationCenter;
            enhancedGeometry.extrusionShininess = extrusionShininess;
            enhancedGeometry.extrusionSkew = extrusionSkew;
            enhancedGeometry.extrusionSpecularity = extrusionSpecularity;
            enhancedGeometry.extrusionViewPoint = extrusionViewPoint;
            enhancedGeometry.extrusionOrigin = extrusionOrigin;
            enhancedGeometry.enhancedPath = enhancedPath;
            enhancedGeometry.textAreas = textAreas;
            enhancedGeometry.gluePoints = gluePoints;
            enhancedGeometry.gluePointLeavingDirections = gluePointLeavingDirections;
            enhancedGeometry.modifiers = modifiers;

            // The drawooo values are copied like the other strings; because strings are immutable,
            // sharing them between the two instances does not couple them.
            enhancedGeometry.extendedPath = extendedPath;
            enhancedGeometry.subViewSize = subViewSize;

            // Each value is copied together with its Specified flag so the copy writes exactly the
            // same attributes as the original in ToString.
            enhancedGeometry.mirrorVertical = mirrorVertical;
            enhancedGeometry.mirrorVerticalSpecified = mirrorVerticalSpecified;

            enhancedGeometry.mirrorHorizontal = mirrorHorizontal;
            enhancedGeometry.mirrorHorizontalSpecified = mirrorHorizontalSpecified;

            enhancedGeometry.isExtrusionAllowed = isExtrusionAllowed;
            enhancedGeometry.isExtrusionAllowedSpecified = isExtrusionAllowedSpecified;

            enhancedGeometry.isTextPathAllowed = isTextPathAllowed;
            enhancedGeometry.isTextPathAllowedSpecified = isTextPathAllowedSpecified;

            enhancedGeometry.isConcentricGradientFillAllowed = isConcentricGradientFillAllowed;
            enhancedGeometry.isConcentricGradientFillAllowedSpecified = isConcentricGradientFillAllowedSpecified;

            enhancedGeometry.hasExtrusion = hasExtrusion;
            enhancedGeometry.hasExtrusionSpecified = hasExtrusionSpecified;

            enhancedGeometry.isExtrusionLightFace = isExtrusionLightFace;
            enhancedGeometry.isExtrusionLightFaceSpecified = isExtrusionLightFaceSpecified;

            enhancedGeometry.isExtrusionFirstLightHarsh = isExtrusionFirstLightHarsh;
            enhancedGeometry.isExtrusionFirstLightHarshSpecified = isExtrusionFirstLightHarshSpecified;

            enhancedGeometry.isExtrusionSecondLightHarsh = isExtrusionSecondLightHarsh;
            enhancedGeometry.isExtrusionSecondLightHarshSpecified = isExtrusionSecondLightHarshSpecified;

            enhancedGeometry.isExtrusionMetal = isExtrusionMetal;
            enhancedGeometry.isExtrusionMetalSpecified = isExtrusionMetalSpecified;

            enhancedGeometry.isExtrusionColor = isExtrusionColor;
            enhancedGeometry.isExtrusionColorSpecified = isExtrusionColorSpecified;

            enhancedGeometry.hasTextPath = hasTextPath;
            enhancedGeometry.hasTextPathSpecified = hasTextPathSpecified;

            enhancedGeometry.isTextPathSameLetterHeights = isTextPathSameLetterHeights;
            enhancedGeometry.isTextPathSameLetterHeightsSpecified = isTextPathSameLetterHeightsSpecified;

            enhancedGeometry.extrusionNumberOfLineSegments = extrusionNumberOfLineSegments;
            enhancedGeometry.extrusionNumberOfLineSegmentsSpecified = extrusionNumberOfLineSegmentsSpecified;

            enhancedGeometry.pathStretchPointX = pathStretchPointX;
            enhancedGeometry.pathStretchPointXSpecified = pathStretchPointXSpecified;

            enhancedGeometry.pathStretchPointY = pathStretchPointY;
            enhancedGeometry.pathStretchPointYSpecified = pathStretchPointYSpecified;

            // Enum fields are value types and are copied directly, including when they hold
            // NotSet.
            enhancedGeometry.shadeMode = shadeMode;
            enhancedGeometry.projection = projection;

            enhancedGeometry.gluePointType = gluePointType;
            enhancedGeometry.gluePointTypeSpecified = gluePointTypeSpecified;

            enhancedGeometry.textPathMode = textPathMode;
            enhancedGeometry.textPathScale = textPathScale;

            // Each equation is added through its own Clone, so later changes to a child of the
            // copy do not reach the original's list entries.
            foreach (Equation equation in equations)
            {
                enhancedGeometry.equations.Add(equation.Clone());
            }

            // Handles are cloned after equations, keeping the same order within each list.
            foreach (Handle handle in handles)
            {
                enhancedGeometry.handles.Add(handle.Clone());
            }

            // The copy has no connection to any reader; it is only a snapshot of field values.
            return enhancedGeometry;
        }

        /// <summary>
        /// Builds the element by string concatenation: attributes in a fixed order, then either a
        /// self-closing tag or a tag with children. For example, with only type set to "ellipse"
        /// and no equations or handles, the result is &lt;draw:enhanced-geometry
        /// draw:type="ellipse"/&gt;. Prefixes are written without namespace declarations, so the
        /// text is only well-formed as part of a document that declares draw, svg, dr3d and
        /// drawooo.
        /// </summary>
        public override string ToString()
        {
            // Collects the attribute text; each appended piece begins with a space so it can
            // follow the tag name directly.
            string outerXml = "";

            // String attributes are written whenever they are non-null and are passed through
            // Util.EncodeEscapeCharacters before being placed inside the double quotes.
            if (type != null)
            {
                outerXml += " draw:type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }

            if (viewBox != null)
            {
                outerXml += " svg:viewBox=\"" + Util.EncodeEscapeCharacters(viewBox) + "\"";
            }
            
            // Booleans are written as the literal "true" or "false" and only when their Specified
            // flag is set, so a false value with the flag set still appears in the output.
            if (mirrorVerticalSpecified)
            {
                outerXml += " draw:mirror-vertical=\"" + (mirrorVertical ? "true" : "false") + "\"";
            }

            if (mirrorHorizontalSpecified)
            {
                outerXml += " draw:mirror-horizontal=\"" + (mirrorHorizontal ? "true" : "false") + "\"";
            }
            
            if (textRotateAngle != null)
            {
                outerXml += " draw:text-rotate-angle=\"" + Util.EncodeEscapeCharacters(textRotateAngle) + "\"";
            }

            if (isExtrusionAllowedSpecified)
            {
                outerXml += " draw:extrusion-allowed=\"" + (isExtrusionAllowed ? "true" : "false") + "\"";
            }

            if (isTextPathAllowedSpecified)
            {
                outerXml += " draw:text-path-allowed=\"" + (isTextPathAllowed ? "true" : "false") + "\"";
            }

            if (isConcentricGradientFillAllowedSpecified)
            {
                outerXml += " draw:concentric-gradient-fill-allowed=\"" + (isConcentricGradientFillAllowed ? "true" : "false") + "\"";
            }

            if (hasExtrusionSpecified)
            {
                outerXml += " draw:extrusion=\"" + (hasExtrusion ? "true" : "false") + "\"";
            }

            if (extrusionBrightness != null)
            {
                outerXml += " draw:extrusion-brightness=\"" + Util.EncodeEscapeCharacters(extrusionBrightness) + "\"";
            }

            if (extrusionDepth != null)
            {
                outerXml += " draw:extrusion-depth=\"" + Util.EncodeEscapeCharacters(extrusionDepth) + "\"";
            }

            if (extrusionDiffusion != null)
            {
                outerXml += " draw:extrusion-diffusion=\"" + Util.EncodeEscapeCharacters(extrusionDiffusion) + "\"";
            }

            // Written with the current culture's default integer formatting.
            if (extrusionNumberOfLineSegmentsSpecified)
            {
                outerXml += " draw:extrusion-number-of-line-segments=\"" + extrusionNumberOfLineSegments.ToString() + "\"";
            }

            if (isExtrusionLightFaceSpecified)
            {
                outerXml += " draw:extrusion-light-face=\"" + (isExtrusionLightFace ? "true" : "false") + "\"";
            }

            if (isExtrusionFirstLightHarshSpecified)
            {
                outerXml += " draw:extrusion-first-light-harsh=\"" + (isExtrusionFirstLightHarsh ? "true" : "false") + "\"";
            }

            if (isExtrusionSecondLightHarshSpecified)
            {
                outerXml += " draw:extrusion-second-light-harsh=\"" + (isExtrusionSecondLightHarsh ? "true" : "false") + "\"";
            }

            if (extrusionFirstLightLevel != null)
            {
                outerXml += " draw:extrusion-first-light-level=\"" + Util.EncodeEscapeCharacters(extrusionFirstLightLevel) + "\"";
            }

            if (extrusionSecondLightLevel != null)
            {
                outerXml += " draw:extrusion-second-light-level=\"" + Util.EncodeEscapeCharacters(extrusionSecondLightLevel) + "\"";
            }

            if (extrusionFirstLightDirection != null)
            {
                outerXml += " draw:extrusion-first-light-direction=\"" + Util.EncodeEscapeCharacters(extrusionFirstLightDirection) + "\"";
            }

            if (extrusionSecondLightDirection != null)
            {
                outerXml += " draw:extrusion-second-light-direction=\"" + Util.EncodeEscapeCharacters(extrusionSecondLightDirection) + "\"";
            }

            if (isExtrusionMetalSpecified)
            {
                outerXml += " draw:extrusion-metal=\"" + (isExtrusionMetal ? "true" : "false") + "\"";
            }

            // EnumUtil.ParseShadeMode is called here with the enum value and produces the
            // attribute text, the reverse of the string-to-enum call in Parse.
            if (shadeMode != ShadeMode.NotSet)
            {
                outerXml += " dr3d:shade-mode=\"" + EnumUtil.ParseShadeMode(shadeMode) + "\"";
            }

            if (extrusionRotationAngle != null)
            {
                outerXml += " draw:extrusion-rotation-angle=\"" + Util.EncodeEscapeCharacters(extrusionRotationAngle) + "\"";
            }

            if (extrusionRotationCenter != null)
            {
                outerXml += " draw:extrusion-rotation-center=\"" + Util.EncodeEscapeCharacters(extrusionRotationCenter) + "\"";
            }

            if (extrusionShininess != null)
            {
                outerXml += " draw:extrusion-shininess=\"" + Util.EncodeEscapeCharacters(extrusionShininess) + "\"";
            }

            if (extrusionSkew != null)
            {
                outerXml += " draw:extrusion-skew=\"" + Util.EncodeEscapeCharacters(extrusionSkew) + "\"";
            }

            if (extrusionSpecularity != null)
            {
                outerXml += " draw:extrusion-specularity=\"" + Util.EncodeEscapeCharacters(extrusionSpecularity) + "\"";
            }

            // Same pattern as shade mode: the projection attribute is omitted whenever the field
            // equals NotSet.
            if (projection != Projection.NotSet)
            {
                outerXml += " dr3d:projection=\"" + EnumUtil.ParseProjection(projection) + "\"";
            }

            if (extrusionViewPoint != null)
            {
                outerXml += " draw:extrusion-viewpoint=\"" + Util.EncodeEscapeCharacters(extrusionViewPoint) + "\"";
            }

            if (extrusionOrigin != null)
            {
                outerXml += " draw:extrusion-origin=\"" + Util.EncodeEscapeCharacters(extrusionOrigin) + "\"";
            }

            if (isExtrusionColorSpecified)
            {
                outerXml += " draw:extrusion-color=\"" + (isExtrusionColor ? "true" : "false") + "\"";
            }

            if (enhancedPath != null)
            {
                outerXml += " draw:enhanced-path=\"" + Util.EncodeEscapeCharacters(enhancedPath) + "\"";
            }

            // Formatted with the invariant culture, matching how Parse read it; a value of 10800.0
            // is written as "10800" and 0.5 as "0.5" regardless of machine settings.
            if (pathStretchPointXSpecified)
            {
                outerXml += " draw:path-stretchpoint-x=\"" + pathStretchPointX.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (pathStretchPointYSpecified)
            {
                outerXml += " draw:path-stretchpoint-y=\"" + pathStretchPointY.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (textAreas != null)
            {
                outerXml += " draw:text-areas=\"" + Util.EncodeEscapeCharacters(textAreas) + "\"";
            }

            if (gluePoints != null)
            {
                outerXml += " draw:glue-points=\"" + Util.EncodeEscapeCharacters(gluePoints) + "\"";
            }

            // Written whenever the flag is set; EnumUtil.ParseGluePointType converts the enum back
            // to attribute text.
            if (gluePointTypeSpecified)
            {
                outerXml += " draw:glue-point-type=\"" + EnumUtil.ParseGluePointType(gluePointType) + "\"";
            }

            if (gluePointLeavingDirections != null)
            {
                outerXml += " draw:glue-point-leaving-directions=\"" + Util.EncodeEscapeCharacters(gluePointLeavingDirections) + "\"";
            }

            if (hasTextPathSpecified)
            {
                outerXml += " draw:text-path=\"" + (hasTextPath ? "true" : "false") + "\"";
            }

            // The text path mode and scale are written only when their field differs from NotSet,
            // since they carry no Specified flag.
            if (textPathMode != TextPathMode.NotSet)
            {
                outerXml += " draw:text-path-mode=\"" + EnumUtil.ParseTextPathMode(textPathMode) + "\"";
            }

            if (textPathScale != TextPathScale.NotSet)
            {
                outerXml += " draw:text-path-scale=\"" + EnumUtil.ParseTextPathScale(textPathScale) + "\"";
            }

            if (isTextPathSameLetterHeightsSpecified)
            {
                outerXml += " draw:text-path-same-letter-heights=\"" + (isTextPathSameLetterHeights ? "true" : "false") + "\"";
            }

            if (modifiers != null)
            {
                outerXml += " draw:modifiers=\"" + Util.EncodeEscapeCharacters(modifiers) + "\"";
            }
            
            // Both drawooo attributes come last, after every draw, svg and dr3d attribute.
            if (extendedPath != null)
            {
                outerXml += " drawooo:enhanced-path=\"" + Util.EncodeEscapeCharacters(extendedPath) + "\"";
            }
            if (subViewSize != null)
            {
                outerXml += " drawooo:sub-view-size=\"" + Util.EncodeEscapeCharacters(subViewSize) + "\"";
            }
 
            // With no children the element is self-closing; this also matches what the Parse loop
            // accepts as an empty element on the way in.
            if (equations.Count == 0 && handles.Count == 0)
            {
                return "<draw:enhanced-geometry" + outerXml + "/>";
            }

            // From here the string holds the full element, starting with the opening tag and its
            // attributes.
            string innerXml = "<draw:enhanced-geometry" + outerXml + ">";

            // Each equation writes its own XML through ToString; all equations are emitted before
            // any handle, regardless of the order in which they were read.
            for (int i = 0; i < equations.Count; i++)
            {
                innerXml += equations[i].ToString();
            }

            // Handles follow the equations, each in list order.
            for (int i = 0; i < handles.Count; i++)
            {
                innerXml += handles[i].ToString();
            }
            
            // The closing tag pairs with the opening tag built above, giving an element with
            // children only when at least one list is non-empty.
            innerXml += ("</draw:enhanced-geometry>");

            return innerXml;
        }

        /// <summary>
        /// Gets or sets the type of a shape/path. Optional.
        /// </summary>
        public string Type
        {
            // Stores the value without validation; assigning null removes the draw:type attribute
            // from ToString output.
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the viewBox of a shape/path. Optional.
        /// </summary>
        public string ViewBox
        {
            get { return viewBox; }
            set { viewBox = value; }
        }

        /// <summary>
        /// Gets or sets a defining path of a shape/path. Optional.
        /// </summary>
        public string EnhancedPath
        {
            get { return enhancedPath; }
            set { enhancedPath = value; }
        }

        /// <summary>
        /// Gets or sets the modifiers of a shape/path. Optional.
        /// </summary>
        public string Modifiers
        {
            get { return modifiers; }
            set { modifiers = value; }
        }

        /// <summary>
        /// Gets or sets the extended paths of a shape/path.
        /// </summary>
        public string ExtendedPath
        {
            // Maps to drawooo:enhanced-path, separate from EnhancedPath; setting one does not
            // change the other.
            get { return extendedPath; }
            set { extendedPath = value; }
        }

        /// <summary>
        /// Gets or sets the viewSize of a user space. Optional.
        /// </summary>
        public string SubViewSize
        {
            // Maps to drawooo:sub-view-size and is written only when non-null.
            get { return subViewSize; }
            set { subViewSize = value; }
        }

        /// <summary>
        /// Gets or sets the text areas of a shape/path. Optional.
        /// </summary>
        public string TextAreas
        {
            get { return textAreas; }
            set { textAreas = value; }
        }

        /// <summary>
        /// Gets or sets the glue points of a shape/path. Optional.
        /// </summary>
        public string GluePoints
        {
            get { return gluePoints; }
            set { gluePoints = value; }
        }

        /// <summary>
        /// Gets or sets glue point leaving directions of a shape/path.
        /// </summary>
        public string GluePointLeavingDirections
        {
            get { return gluePointLeavingDirections; }
            set { gluePointLeavingDirections = value; }
        }

        /// <summary>
        /// Gets or sets the text rotation angle of a shape/path. Optional.
        /// </summary>
        public string TextRotateAngle
        {
            get { return textRotateAngle; }
            set { textRotateAngle = value; }
        }

        /// <summary>
        /// Gets or sets the brightness of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionBrightness
        {
            get { return extrusionBrightness; }
            set { extrusionBrightness = value; }
        }

        /// <summary>
        /// Gets or sets the depth of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionDepth
        {
            get { return extrusionDepth; }
            set { extrusionDepth = value; }
        }

        /// <summary>
        /// Gets or sets the diffusion of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionDiffusion
        {
            get { return extrusionDiffusion; }
            set { extrusionDiffusion = value; }
        }

        /// <summary>
        /// Gets or sets the first light level of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionFirstLightLevel
        {
            get { return extrusionFirstLightLevel; }
            set { extrusionFirstLightLevel = value; }
        }

        /// <summary>
        /// Gets or sets the second light level of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionSecondLightLevel
        {
            get { return extrusionSecondLightLevel; }
            set { extrusionSecondLightLevel = value; }
        }

        /// <summary>
        /// Gets or sets the first light direction of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionFirstLightDirection
        {
            get { return extrusionFirstLightDirection; }
            set { extrusionFirstLightDirection = value; }
        }

        /// <summary>
        /// Gets or sets the second light direction of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionSecondLightDirection
        {
            get { return extrusionSecondLightDirection; }
            set { extrusionSecondLightDirection = value; }
        }

        /// <summary>
        /// Gets or sets the light rotation angle around the shape axis in a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionRotationAngle
        {
            get { return extrusionRotationAngle; }
            set { extrusionRotationAngle = value; }
        }

        /// <summary>
        /// Gets or sets the rotation center of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionRotationCenter
        {
            get { return extrusionRotationCenter; }
            set { extrusionRotationCenter = value; }
        }

        /// <summary>
        /// Gets or sets the metal shininess for a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionShininess
        {
            get { return extrusionShininess; }
            set { extrusionShininess = value; }
        }

        /// <summary>
        /// Gets or sets the skew for a 3D extrusion. Optional
        /// </summary>
        public string ExtrusionSkew
        {
            get { return extrusionSkew; }
            set { extrusionSkew = value; }
        }

        /// <summary>
        /// Gets or sets the specularity of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionSpecularity
        {
            get { return extrusionSpecularity; }
            set { extrusionSpecularity = value; }
        }

        /// <summary>
        /// Gets or sets the viewpoint of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionViewPoint
        {
            get { return extrusionViewPoint; }
            set { extrusionViewPoint = value; }
        }

        /// <summary>
        /// Gets or sets the origin of a 3D extrusion. Optional.
        /// </summary>
        public string ExtrusionOrigin
        {
            get { return extrusionOrigin; }
            set { extrusionOrigin = value; }
        }

        /// <summary>
        /// Gets or sets whether a shape/path should be mirrored along the vertical axis. Optional.
        /// </summary>
        public bool MirrorVertical
        {
            // Setting any value, including false, also raises MirrorVerticalSpecified, so the
            // attribute will be written by ToString.
            set
            {
                mirrorVertical = value;
                mirrorVerticalSpecified = true;
            }

            get
            {
                return mirrorVertical;
            }
        }

        /// <summary>
        /// Gets or sets whether the MirrorVertical property is used.
        /// </summary>
        public bool MirrorVerticalSpecified
        {
            // Setting this to false hides the attribute from ToString while keeping the last
            // MirrorVertical value; setting it to true writes whatever value is stored, which is
            // false on a fresh instance.
            set
            {
                mirrorVerticalSpecified = value;
            }

            get
            {
                return mirrorVerticalSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether a shape/path should be mirrored along the horizontal axis. Optional.
        /// </summary>
        public bool MirrorHorizontal
        {
            set
            {
                mirrorHorizontal = value;
                mirrorHorizontalSpecified = true;
            }

            get
            {
                return mirrorHorizontal;
            }
        }

        /// <summary>
        /// Gets or sets whether the MirrorHorizontal property is used.
        /// </summary>
        public bool MirrorHorizontalSpecified
        {
            set
            {
                mirrorHorizontalSpecified = value;
            }

            get
            {
                return mirrorHorizontalSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether it is possible to give a shape/path a 3D extrusion. Optional.
        /// </summary>
        public bool IsExtrusionAllowed
        {
            set
            {
                // Assigning the value always marks it as specified, so this attribute appears in
                // ToString output from then on until the Specified property is cleared.
                this.isExtrusionAllowed = value;
                this.isExtrusionAllowedSpecified = true;
            }

            get
            {
                return isExtrusionAllowed;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsExtrusionAllowed property is used.
        /// </summary>
        public bool IsExtrusionAllowedSpecified
        {
            set
            {
                this.isExtrusionAllowedSpecified = value;
            }

            get { return this.isExtrusionAllowedSpecified; }
        }

        /// <summary>
        /// Gets or sets whether it is possible to give a shape/path a text path. Optional.
        /// </summary>
        public bool IsTextPathAllowed
        {
            set
            {
                this.isTextPathAllowed = value;
                this.isTextPathAllowedSpecified = true;
            }

            get
            {
                return isTextPathAllowed;
            }
        }

        /// <summary>
        /// Gets or sets whether the property IsTextPathAllowed is used.
        /// </summary>
        public bool IsTextPathAllowedSpecified
        {
            set
            {
                this.isTextPathAllowedSpecified = value;
            }

            get
            {
                return this.isTextPathAllowedSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether it is possible to give a shape/path a concentric gradient fill. Optional.
        /// </summary>
        public bool IsConcentricGradientFillAllowed
        {
            set
            {
                this.isConcentricGradientFillAllowed = value;
                this.isConcentricGradientFillAllowedSpecified = true;
            }

            get
            {
                return isConcentricGradientFillAllowed;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsConcentricGradientFillAllowed property is used.
        /// </summary>
        public bool IsConcentricGradientFillAllowedSpecified
        {
            set
            {
                this.isConcentricGradientFillAllowedSpecified = value;
            }

            get
            {
                return this.isConcentricGradientFillAllowedSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether the shape has a 3D extrusion. Optional.
        /// </summary>
        public bool HasExtrusion
        {
            set
            {
                // As with the other flagged booleans, the setter raises hasExtrusionSpecified, so
                // draw:extrusion is written even when the value is false.
                hasExtrusion = value;
                hasExtrusionSpecified = true;
            }

            get
            {
                return hasExtrusion;
            }
        }

        /// <summary>
        /// Gets or sets whether the HasExtrusion property is used.
        /// </summary>
        public bool HasExtrusionSpecified
        {
            set
            {
                hasExtrusionSpecified = value;
            }

            get
            {
                return hasExtrusionSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether the light is on the front face of the extruded shape. Optional.
        /// </summary>
        public bool IsExtrusionLightFace
        {
            set
            {
                this.isExtrusionLightFace = value;
                this.isExtrusionLightFaceSpecified = true;
            }

            get
            {
                return isExtrusionLightFace;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsExtrusionLightFace property is used.
        /// </summary>
        public bool IsExtrusionLightFaceSpecified
        {
            set
            {
                this.isExtrusionLightFaceSpecified = value;
            }

            get
            {
                return this.isExtrusionLightFaceSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether the first light in a 3D extrusion is harsh or soft. Optional.
        /// </summary>
        public bool IsExtrusionFirstLightHarsh
        {
            set
            {
                this.isExtrusionFirstLightHarsh = value;
                this.isExtrusionFirstLightHarshSpecified = true;
            }

            get
            {
                return isExtrusionFirstLightHarsh;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsExtrusionFirstLightHarsh property is used.
        /// </summary>
        public bool IsExtrusionFirstLightHarshSpecified
        {
            set
            {
                this.isExtrusionFirstLightHarshSpecified = value;
            }

            get
            {
                return this.isExtrusionFirstLightHarshSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether the second light in a 3D extrusion is harsh or soft. Optional.
        /// </summary>
        public bool IsExtrusionSecondLightHarsh
        {
            set
            {
                this.isExtrusionSecondLightHarsh = value;
                this.isExtrusionSecondLightHarshSpecified = true;
            }

            get
            {
                return isExtrusionSecondLightHarsh;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsExtrusionSecondLightHarsh is used.
        /// </summary>
        public bool IsExtrusionSecondLightHarshSpecified
        {
            set
            {
                this.isExtrusionSecondLightHarshSpecified = value;
            }

            get
            {
                return this.isExtrusionSecondLightHarshSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether a 3D extrusion has a metal shininess. Optional.
        /// </summary>
        public bool IsExtrusionMetal
        {
            set
            {
                this.isExtrusionMetal = value;
                this.isExtrusionMetalSpecified = true;
            }

            get
            {
                return isExtrusionMetal;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsExtrusionMetal is used.
        /// </summary>
        public bool IsExtrusionMetalSpecified
        {
            set
            {
                this.isExtrusionMetalSpecified = value;
            }

            get
            {
                return this.isExtrusionMetalSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether a 3D extrusion has a fill based on fill attributes, or uses a standard fill based on the fill color. Optional.
        /// </summary>
        public bool IsExtrusionColor
        {
            set
            {
                this.isExtrusionColor = value;
                this.isExtrusionColorSpecified = true;
            }

            get
            {
                return isExtrusionColor;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsExtrusionColor property is used.
        /// </summary>
        public bool IsExtrusionColorSpecified
        {
            set
            {
                this.isExtrusionColorSpecified = value;
            }

            get
            {
                return this.isExtrusionColorSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether a shape has a text path. Optional.
        /// </summary>
        public bool HasTextPath
        {
            set
            {
                this.hasTextPath = value;
                this.hasTextPathSpecified = true;
            }

            get
            {
                return hasTextPath;
            }
        }

        /// <summary>
        /// Gets or sets whether the HasTextPath property is used.
        /// </summary>
        public bool HasTextPathSpecified
        {
            set
            {
                this.hasTextPathSpecified = value;
            }

            get
            {
                return this.hasTextPathSpecified;
            }
        }

        /// <summary>
        /// Gets or sets whether the capital letters in a text path have the same height. Optional.
        /// </summary>
        public bool IsTextPathSameLetterHeights
        {
            set
            {
                this.isTextPathSameLetterHeights = value;
                this.isTextPathSameLetterHeightsSpecified = true;
            }

            get
            {
                return isTextPathSameLetterHeights;
            }
        }

        /// <summary>
        /// Gets or sets whether the IsTextPathSameLetterHeights property is used.
        /// </summary>
        public bool IsTextPathSameLetterHeightsSpecified
        {
            set
            {
                this.isTextPathSameLetterHeightsSpecified = value;
            }

            get
            {
                return this.isTextPathSameLetterHeightsSpecified;
            }
        }

        /// <summary>
        /// Gets or sets the number of segments that the 3D extrusion of a line has. Optional.
        /// </summary>
        public int ExtrusionNumberOfLineSegments
        {
            set
            {
                // Setting the count raises its flag, so a value of 0 is still written as
                // draw:extrusion-number-of-line-segments="0".
                this.extrusionNumberOfLineSegments = value;
                this.extrusionNumberOfLineSegmentsSpecified = true;
            }

            get
            {
                return extrusionNumberOfLineSegments;
            }
        }

        /// <summary>
        /// Gets or sets whether the ExtrusionNumberOfLineSegments property is used.
        /// </summary>
        public bool ExtrusionNumberOfLineSegmentsSpecified
        {
            set
            {
                this.extrusionNumberOfLineSegmentsSpecified = value;
            }

            get
            {
                return this.extrusionNumberOfLineSegmentsSpecified;
            }
        }

        /// <summary>
        /// Gets or sets the X coordinate where the automatic horizontal stretch of a shape/path should stop. Optional.
        /// </summary>
        public double PathStretchPointX
        {
            set
            {
                // The setter marks the X coordinate as specified; ToString then writes it with
                // invariant formatting.
                pathStretchPointX = value;
                pathStretchPointXSpecified = true;
            }

            get
            {
                return pathStretchPointX;
            }
        }

        /// <summary>
        /// Gets or sets whether the PathStretchPointX property is used.
        /// </summary>
        public bool PathStretchPointXSpecified
        {
            set
            {
                pathStretchPointXSpecified = value;
            }

            get
            {
                return pathStretchPointXSpecified;
            }
        }

        /// <summary>
        /// Gets or sets the Y coordinate where the automatic vertical stretch of a shape/path should stop. Optional.
        /// </summary>
        public double PathStretchPointY
        {
            set
            {
                // Independent of the X coordinate: setting Y raises only
                // pathStretchPointYSpecified.
                pathStretchPointY = value;
                pathStretchPointYSpecified = true;
            }

            get
            {
                return pathStretchPointY;
            }
        }

        /// <summary>
        /// Gets or sets whether the PathStretchPointY property is used.
        /// </summary>
        public bool PathStretchPointYSpecified
        {
            set
            {
                pathStretchPointYSpecified = value;
            }

            get
            {
                return pathStretchPointYSpecified;
            }
        }

        /// <summary>
        /// Gets or sets the shade mode of a 3D object. Optional.
        /// </summary>
        public ShadeMode ShadeMode
        {
            // No flag is involved; assigning ShadeMode.NotSet is how a caller removes
            // dr3d:shade-mode from the output.
            set { this.shadeMode = value; }
            get { return shadeMode; }
        }

        /// <summary>
        /// Gets or sets the projection of a 3D object. Optional.
        /// </summary>
        public Projection Projection
        {
            // Assigning Projection.NotSet removes dr3d:projection from the output.
            set { this.projection = value; }
            get { return projection; }
        }

        /// <summary>
        /// Gets or sets The glue point type of a shape/path. Optional.
        /// </summary>
        public GluePointType GluePointType
        {
            // The setter raises gluePointTypeSpecified, so after any assignment the attribute is
            // written until GluePointTypeSpecified is set back to false.
            set { this.gluePointType = value; gluePointTypeSpecified = true; }
            get { return gluePointType; }
        }

        /// <summary>
        /// Gets or sets whether the GluePointType is used.
        /// </summary>
        public bool GluePointTypeSpecified
        {
            // Controls output only; the stored GluePointType keeps its value when this is cleared.
            set { this.gluePointTypeSpecified = value; }
            get { return this.gluePointTypeSpecified; }
        }

        /// <summary>
        /// Gets or sets the text path mode of a shape/path with a text path. Optional.
        /// </summary>
        public TextPathMode TextPathMode
        {
            // Assigning TextPathMode.NotSet removes draw:text-path-mode from the output.
            set { this.textPathMode = value; }
            get { return textPathMode; }
        }

        /// <summary>
        /// Gets or sets the text path scale of a shape/path with a text path. Optional.
        /// </summary>
        public TextPathScale TextPathScale
        {
            // Assigning TextPathScale.NotSet removes draw:text-path-scale from the output.
            set { this.textPathScale = value; }
            get { return textPathScale; }
        }

        /// <summary>
        /// Gets the list of shape equations which can be used within a document.
        /// </summary>
        public IList<Equation> Equations
        {
            // Returns the live list rather than a copy, so additions and removals made through it
            // change what ToString and Clone see.
            get { return equations; }
        }

        /// <summary>
        /// Gets the list of shape handles which can be used within a document.
        /// </summary>
        public IList<Handle> Handles
        {
            // Also the live list; handles added here are written after all equations.
            get { return handles; }
        }
    }
}
