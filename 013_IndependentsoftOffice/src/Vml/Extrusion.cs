using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Provides information for a shape that needs to be displayed with dimension 
	/// and form. The extrusion specifies a mesh transform of an original shape that is used when the
	/// shape is rendered.
	/// </summary>
	public class Extrusion : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		private bool autoRotationCenter = false;
		private string backwardDepth;
		private string brightness;
		private string colorString;
		private ColorMode color = ColorMode.None;
		private string diffuses;
		private string edge;
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
		private string facetQuality;
		private string forwardDepth;
		private bool lightFace = false;
		private bool lightHarsh = false;
		private bool lockLightHarshSecondary = false;
		private string lightLevel;
		private string lightLevelSecondary;
		private string lightPosition;
		private string lightPositionSecondary;
		private bool lockRotationCenter = false;
		private bool metal = false;
		private bool show = false;
		private string orientation;
		/// <summary>
		/// -1 marks "not set". ToString writes this value only when it is greater than -1, and
		/// Parse overwrites it only when the attribute is present.
		/// </summary>
		private double orientationAngle = -1;
		private ExtrusionPlane plane = ExtrusionPlane.None;
		private ExtrusionRenderingType renderMode = ExtrusionRenderingType.None;
		private string rotation;
		private string originString;
		/// <summary>
		/// -1 marks "not set", with the same rule as orientationAngle.
		/// </summary>
		private double shininess = -1;
		private string skew;
		/// <summary>
		/// Backs SkewAngle and maps to the skewangle attribute, not to skew. -1 marks "not set".
		/// </summary>
		private double offset = -1;
		private string specularity;
		private ExtrusionType type = ExtrusionType.None;
		private string viewpointString;
		private string viewpointOrigin;

        /// <summary>
        /// Initializes a new instance of the Extrusion class.
        /// </summary>
        public Extrusion()
        {
        }

        /// <summary>
        /// Used while reading a document. On return, the reader sits on the end of this element.
        /// </summary>
        internal Extrusion(Element element)
        {
            Parse(element);
        }

        /// <summary>
        /// Reads every attribute first, because the reader position is valid for attributes only
        /// until the loop below moves it off the start element.
        /// </summary>
        private void Parse(Element element)
        {
            // Matched together with the vml namespace in the loop below, so an element with the
            // same name in another namespace does not end the scan.
            string localName = "extrusion";

            backwardDepth = element.xmlReader.GetAttribute("backwarddepth");
            brightness = element.xmlReader.GetAttribute("brightness");
            colorString = element.xmlReader.GetAttribute("color");
            diffuses = element.xmlReader.GetAttribute("diffusity");
            edge = element.xmlReader.GetAttribute("edge");
            facetQuality = element.xmlReader.GetAttribute("facet");
            forwardDepth = element.xmlReader.GetAttribute("forwarddepth");
            lightLevel = element.xmlReader.GetAttribute("lightlevel");
            lightLevelSecondary = element.xmlReader.GetAttribute("lightlevel2");
            lightPosition = element.xmlReader.GetAttribute("lightposition");
            lightPositionSecondary = element.xmlReader.GetAttribute("lightposition2");
            orientation = element.xmlReader.GetAttribute("orientation");
            rotation = element.xmlReader.GetAttribute("rotationangle");
            originString = element.xmlReader.GetAttribute("rotationcenter");
            skew = element.xmlReader.GetAttribute("skew");
            specularity = element.xmlReader.GetAttribute("specularity");
            viewpointString = element.xmlReader.GetAttribute("viewpoint");
            viewpointOrigin = element.xmlReader.GetAttribute("viewpointorigin");

            string autoRotationCenterValue = element.xmlReader.GetAttribute("autorotationcenter");
            string colorModeValue = element.xmlReader.GetAttribute("color2");
            // This value comes from the ext attribute in the office namespace, while every other
            // attribute here is read without a namespace.
            string extensionHandlingBehaviorValue = element.xmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:office:office");
            string lightFaceValue = element.xmlReader.GetAttribute("lightface");
            string lightHarshValue = element.xmlReader.GetAttribute("lightharsh");
            string lockLightHarshSecondaryValue = element.xmlReader.GetAttribute("lockedlightharsh");
            string lockRotationCenterValue = element.xmlReader.GetAttribute("lockrotationcenter");
            string metalValue = element.xmlReader.GetAttribute("metal");
            string showValue = element.xmlReader.GetAttribute("on");
            string orientationAngleValue = element.xmlReader.GetAttribute("orientationangle");
            string planeValue = element.xmlReader.GetAttribute("plane");
            string renderModeValue = element.xmlReader.GetAttribute("render");
            string shininessValue = element.xmlReader.GetAttribute("shininess");
            string skewAngleValue = element.xmlReader.GetAttribute("skewangle");
            string typeValue = element.xmlReader.GetAttribute("type");

            // A missing or empty attribute leaves the field at its default, so an absent value and
            // an empty value parse the same way.
            if (autoRotationCenterValue != null && autoRotationCenterValue.Length > 0)
            {
                autoRotationCenter = Util.ParseBool(autoRotationCenterValue);
            }

            if (colorModeValue != null && colorModeValue.Length > 0)
            {
                color = Util.ParseColorMode(colorModeValue);
            }

            if (extensionHandlingBehaviorValue != null && extensionHandlingBehaviorValue.Length > 0)
            {
                extensionHandlingBehavior = Util.ParseExtensionHandlingBehavior(extensionHandlingBehaviorValue);
            }

            if (lightFaceValue != null && lightFaceValue.Length > 0)
            {
                lightFace = Util.ParseBool(lightFaceValue);
            }

            if (lightHarshValue != null && lightHarshValue.Length > 0)
            {
                lightHarsh = Util.ParseBool(lightHarshValue);
            }

            if (lockLightHarshSecondaryValue != null && lockLightHarshSecondaryValue.Length > 0)
            {
                lockLightHarshSecondary = Util.ParseBool(lockLightHarshSecondaryValue);
            }

            if (lockRotationCenterValue != null && lockRotationCenterValue.Length > 0)
            {
                lockRotationCenter = Util.ParseBool(lockRotationCenterValue);
            }

            if (metalValue != null && metalValue.Length > 0)
            {
                metal = Util.ParseBool(metalValue);
            }

            if (showValue != null && showValue.Length > 0)
            {
                show = Util.ParseBool(showValue);
            }

            if (orientationAngleValue != null && orientationAngleValue.Length > 0)
            {
                // Uses the invariant culture, so "1.5" parses the same on every machine.
                // Non-numeric text makes double.Parse throw, and Parse stops partway through.
                orientationAngle = double.Parse(orientationAngleValue, CultureInfo.InvariantCulture);
            }

            if (planeValue != null && planeValue.Length > 0)
            {
                plane = Util.ParseExtrusionPlane(planeValue);
            }

            if (renderModeValue != null && renderModeValue.Length > 0)
            {
                renderMode = Util.ParseExtrusionRenderingType(renderModeValue);
            }

            if (shininessValue != null && shininessValue.Length > 0)
            {
                shininess = double.Parse(shininessValue, CultureInfo.InvariantCulture);
            }

            if (skewAngleValue != null && skewAngleValue.Length > 0)
            {
                offset = double.Parse(skewAngleValue, CultureInfo.InvariantCulture);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = Util.ParseExtrusionType(typeValue);
            }

            // Advances the reader to the end tag or the self-closing tag of this vml extrusion
            // element, so the caller resumes after it and any child nodes are skipped. On a
            // self-closing element the loop body never runs.
            while (!(element.xmlReader.LocalName == localName && element.xmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (element.xmlReader.NodeType == XmlNodeType.EndElement || element.xmlReader.IsEmptyElement)))
            {
                element.xmlReader.Read();
            }
        }

        /// <summary>
        /// Gets child content elements of this element.
        /// </summary>
        /// <returns>A list of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // An extrusion has no child content, so each call returns a new empty list that
            // callers may modify freely.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object</returns>
        public Extrusion Clone()
        {
            // Every field is a value type or an immutable string, so this member-wise copy shares
            // nothing mutable with the original.
            Extrusion copy = new Extrusion();

			copy.autoRotationCenter = autoRotationCenter;
			copy.backwardDepth = backwardDepth;
			copy.brightness = brightness;
			copy.colorString = colorString;
			copy.color = color;
			copy.diffuses = diffuses;
			copy.show = show;
			copy.edge = edge;
			copy.extensionHandlingBehavior = extensionHandlingBehavior;
			copy.facetQuality = facetQuality;
			copy.forwardDepth = forwardDepth;
			copy.lightFace = lightFace;
			copy.lightHarsh = lightHarsh;
			copy.lightLevel = lightLevel;
			copy.lightLevelSecondary = lightLevelSecondary;
			copy.lightPosition = lightPosition;
			copy.lockLightHarshSecondary = lockLightHarshSecondary;
			copy.lockRotationCenter = lockRotationCenter;
			copy.metal = metal;
			copy.lightPositionSecondary = lightPositionSecondary;
			copy.orientation = orientation;
			copy.orientationAngle = orientationAngle;
			copy.offset = offset;
			copy.rotation = rotation;
			copy.renderMode = renderMode;
			copy.originString = originString;
			copy.plane = plane;
			copy.shininess = shininess;
			copy.skew = skew;
			copy.specularity = specularity;
			copy.type = type;
			copy.viewpointString = viewpointString;
			copy.viewpointOrigin = viewpointOrigin;

			return copy;
        }

        #region IGroupElement Members

        IGroupElement IGroupElement.Clone()
        {
            // All explicit interface clones delegate to the public Clone, so they produce
            // identical copies.
            return this.Clone();
        }

        #endregion

        #region IVmlElement Members

        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        #endregion

        #region IShapeElement Members

        IShapeElement IShapeElement.Clone()
        {
            return this.Clone();
        }

        #endregion

		/// <summary>
		///  Returns the VML representation of the object
		/// </summary>
		/// <returns>The VML text</returns>
		public override string ToString()
		{
			// Attributes are appended in a fixed order. A null string, a None enum or a -1 number
			// omits its attribute entirely.
			string attributes = "";

			if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				attributes += " o:ext=\"" + Util.GetExtensionHandlingBehaviorString(extensionHandlingBehavior) + "\"";
			}

			// Boolean flags are written only when true, as "t". After a round trip, false and
			// absent become the same thing.
			if (show)
			{
				attributes += " on=\"t\"";
			}

			if (type != ExtrusionType.None)
			{
				attributes += " type=\"" + Util.GetExtrusionTypeString(type) + "\"";
			}

			if (renderMode != ExtrusionRenderingType.None)
			{
				attributes += " render=\"" + Util.GetExtrusionRenderingTypeString(renderMode) + "\"";
			}

			if (viewpointOrigin != null)
			{
				// String values are written after XML escaping because they are copied from input
				// or set freely by callers.
				attributes += " viewpointorigin=\"" + Util.EscapeXmlString(viewpointOrigin) + "\"";
			}

			if (viewpointString != null)
			{
				attributes += " viewpoint=\"" + Util.EscapeXmlString(viewpointString) + "\"";
			}

			if (plane != ExtrusionPlane.None)
			{
				attributes += " plane=\"" + Util.GetExtrusionPlaneString(plane) + "\"";
			}

			// -1 marks "not set", so any value of -1 or below omits the attribute. For example, 0
			// is written as skewangle="0", while -1 and -5 write nothing.
			if (offset > -1)
			{
				attributes += " skewangle=\"" + offset.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (skew != null)
			{
				attributes += " skew=\"" + Util.EscapeXmlString(skew) + "\"";
			}

			if (forwardDepth != null)
			{
				attributes += " forwarddepth=\"" + Util.EscapeXmlString(forwardDepth) + "\"";
			}

			if (backwardDepth != null)
			{
				attributes +=" backwarddepth=\"" + Util.EscapeXmlString(backwardDepth) + "\"";
			}

			if (orientation != null)
			{
				attributes += " orientation=\"" + Util.EscapeXmlString(orientation) + "\"";
			}

			// The same -1 rule applies here. An orientation angle of 45 is written as
			// orientationangle="45", while -1 leaves the attribute out.
			if (orientationAngle > -1)
			{
				attributes +=" orientationangle=\"" + orientationAngle.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (lockRotationCenter)
			{
				attributes += " lockrotationcenter=\"t\"";
			}

			if (autoRotationCenter)
			{
				attributes += " autorotationcenter=\"t\"";
			}

			if (originString != null)
			{
				attributes += " rotationcenter=\"" + Util.EscapeXmlString(originString) + "\"";
			}

			if (rotation != null)
			{
				attributes += " rotationangle=\"" + Util.EscapeXmlString(rotation) + "\"";
			}

			if (color != ColorMode.None)
			{
				attributes +=" color2=\"" + Util.GetColorModeString(color) + "\"";
			}

			if (colorString != null)
			{
				attributes += " color=\"" + Util.EscapeXmlString(colorString) + "\"";
			}

			// The same -1 rule applies here, so a shininess of 0 is still written.
			if (shininess > -1)
			{
				attributes +=" shininess=\"" + shininess.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (specularity != null)
			{
				attributes += " specularity=\"" + Util.EscapeXmlString(specularity) + "\"";
			}

			if (diffuses != null)
			{
				attributes += " diffusity=\"" + Util.EscapeXmlString(diffuses) + "\"";
			}

			if (metal)
			{
				attributes += " metal=\"t\"";
			}

			if (edge != null)
			{
				attributes += " edge=\"" + Util.EscapeXmlString(edge) + "\"";
			}

			if (facetQuality != null)
			{
				attributes += " facet=\"" + Util.EscapeXmlString(facetQuality) + "\"";
			}

			if (lightFace)
			{
				attributes += " lightface=\"t\"";
			}

			if (brightness != null)
			{
				attributes += " brightness=\"" + Util.EscapeXmlString(brightness) + "\"";
			}

			if (lightPosition != null)
			{
				attributes += " lightposition=\"" + Util.EscapeXmlString(lightPosition) + "\"";
			}

			if (lightLevel != null)
			{
				attributes += " lightlevel=\"" + Util.EscapeXmlString(lightLevel) + "\"";
			}

			if (lightHarsh)
			{
				attributes += " lightharsh=\"t\"";
			}

			if (lightPositionSecondary != null)
			{
				attributes += " lightposition2=\"" + Util.EscapeXmlString(lightPositionSecondary) + "\"";
			}

			if (lightLevelSecondary != null)
			{
				attributes += " lightlevel2=\"" + Util.EscapeXmlString(lightLevelSecondary) + "\"";
			}

			if (lockLightHarshSecondary)
			{
				attributes += " lockedlightharsh=\"t\"";
			}

			// Always emits a self-closing element, because this element never has children.
			return "<v:extrusion" + attributes + " />";
		}

		/// <summary>
		/// Gets or sets whether the extrusion shape automatically rotates around the center of its
		/// bounding box. If false then the extrusion shape rotates around the center of projection.
		/// </summary>
		public bool AutoRotationCenter
		{
			get{ return autoRotationCenter;}
			set{autoRotationCenter = value;}
		}

		/// <summary>
		/// Gets or sets a float value that specifies the distance from the back of the
		/// original outline of the shape to the back of the extrusion.
		/// </summary>
		public string BackwardDepth
		{
			get{ return backwardDepth;}
			set{backwardDepth = value;}
		}

		/// <summary>
		/// Gets or sets the brightness of the fill and line of the extrusion.
		/// </summary>
		public string Brightness
		{
			get{ return brightness;}
			set{brightness = value;}
		}

		/// <summary>
		/// Gets or sets the color of the sides of the extrusion.
		/// </summary>
		public string Color
		{
			get{ return colorString;}
			set{colorString = value;}
		}

		/// <summary>
		/// Gets or sets that a fill color used to fill all the sides of the extrusion.
	    /// The extrusion is then filled only with this color. The extrusion does not 
		/// alternate between the fill and this secondary fill color. </summary>
		public ColorMode ColorMode
		{
			get{ return color;}
			set{color = value;}
		}

		/// <summary>
		/// Gets or sets the diffusion of light for the extrusion of the shape.
		/// </summary>
		public string DiffuseReflection
		{
			get{ return diffuses;}
			set{diffuses = value;}
		}

		/// <summary>
		/// Gets or sets the complexity of the sweep along the single 3-D edge in a profile.
		/// </summary>
		public string Edge
		{
			get{ return edge;}
			set{edge = value;}
		}

		/// <summary>
		/// Gets or sets how an extrusion behaves when the extrusion mesh exceeds the shape dimensions.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get{ return extensionHandlingBehavior;}
			set{extensionHandlingBehavior = value;}
		}

		/// <summary>
		/// Gets or sets the faceting done on the extrusion for curved surfaces.
		/// </summary>
		public string FacetingQuality
		{
			get{ return facetQuality;}
			set{facetQuality = value;}
		}

		/// <summary>
		/// Gets or sets the distance from the plane that is formed by the original shape(the front of the shape) to
		/// the front make up of the extrusion.
		/// </summary>
		public string ForwardDepth
		{
			get{ return forwardDepth;}
			set{forwardDepth = value;}
		}

		/// <summary>
		/// Gets or sets whether the faces of the extrusion are displayed with lighting.
		/// </summary>
		public bool LightFace
		{
			get{ return lightFace;}
			set{lightFace = value;}
		}

		/// <summary>
		/// Gets or sets whether the softness of the primary light source that illuminates the extrusion.
		/// </summary>
		public bool PrimaryLightHarshness
		{
			get{ return lightHarsh;}
			set{lightHarsh = value;}
		}

		/// <summary>
		/// Gets or sets whether the softness of the secondary light source that illuminates the extrusion.
		/// </summary>
		public bool SecondaryLightHarshness
		{
			// Backs the lockedlightharsh attribute.
			get{ return lockLightHarshSecondary;}
			set{lockLightHarshSecondary = value;}
		}

		/// <summary>
		/// Gets or sets the intensity of the primary light source that 
		/// illuminates the lighting model for this extrusion.
		/// </summary>
		public string PrimaryLightLevel
		{
			get{ return lightLevel;}
			set{lightLevel = value;}
		}

		/// <summary>
		/// Gets or sets the intensity of the secondary light source that 
		/// illuminates the lighting model for this extrusion.
		/// </summary>
		public string SecondaryLightLevel
		{
			get{ return lightLevelSecondary;}
			set{lightLevelSecondary = value;}
		}

		/// <summary>
		/// Gets or sets a 3-D vector representing the position of the primary light source, 
		/// which illuminates this extrusion.
		/// </summary>
		public string PrimaryLightPosition
		{
			get{ return lightPosition;}
			set{lightPosition = value;}
		}

		/// <summary>
		/// Gets or sets a 3-D vector representing the position of the secondary light source, 
		/// which illuminates this extrusion.
		/// </summary>
		public string SecondaryLightPosition
		{
			get{ return lightPositionSecondary;}
			set{lightPositionSecondary = value;}
		}

		/// <summary>
		/// Gets or sets whether the extrusion rotates around the center of its
		/// bounding box, or around the center of rotation for the extruded shape. 
		/// </summary>
		public bool LockRotationCenter
		{
			get{ return lockRotationCenter;}
			set{lockRotationCenter = value;}
		}

		/// <summary>
		/// Gets or sets whether the lighting model for the extrusion is metallic.
		/// </summary>
		public bool MetallicSurface
		{
			get{ return metal;}
			set{metal = value;}
		}

		/// <summary>
		/// Gets or sets whether the extrusion is displayed. 
		/// </summary>
		public bool Display
		{
			get{ return show;}
			set{show = value;}
		}

		/// <summary>
		/// Gets or sets the orientation of the extrusion, in the extrusion plane.
		/// </summary>
		public string Orientation
		{
			get{return orientation;}
			set{orientation = value;}
		}

		/// <summary>
		/// Gets or sets the second coordinate of the orientation, in degrees.
		/// </summary>
		public double OrientationAngle
		{
			get{return orientationAngle;}
			set{orientationAngle = value;}
		}

		/// <summary>
		/// Gets or sets the plane of the extrusion.
		/// </summary>
		public ExtrusionPlane Plane
		{
			get{return plane;}
			set{plane = value;}
		}

		/// <summary>
		/// Quality of the extrusion: solid, drawing, wire frame, or boundingcube.
		/// </summary>
		public ExtrusionRenderingType RenderMode
		{
			get{ return renderMode;}
			set{renderMode = value;}
		}

		/// <summary>
		/// Gets or sets the rotation angle(in degrees) of the extrusion around the origin of rotation.
		/// </summary>
		public string RotationAngle
		{
			get{ return rotation;}
			set{rotation = value;}
		}

		/// <summary>
		/// Gets or sets the center of rotation of the extrusion.
		/// </summary>
		public string RotationCenter
		{
			get{ return originString;}
			set{originString = value;}
		}

		/// <summary>
		/// quantity of specular highlighting to lighting model for extrusion. A type of metallic 
		/// has more highlighting than a type of plastic.
		/// </summary>
		public double Shininess
		{
			get{ return shininess;}
			set{shininess = value;}
		}

		/// <summary>
		/// Gets or sets the two coordinates of the skew factors for extrusion, or the leading parallel used.
		/// </summary>
		public string Skew
		{
			get{ return skew;}
			set{skew = value;}
		}

		/// <summary>
		///  Gets or sets the angle(in degree) of the second coordinate of the skew, or the angle of the 
		///  skewed leading parallel to the x axis.
		/// </summary>
		public double SkewAngle
		{
			// Returns -1 when no skew angle is set.
			get{ return offset;}
			set{offset = value;}
		}

		/// <summary>
		/// Gets or sets the highlighting for the extrusion.
		/// </summary>
		public string Specularity
		{
			get{ return specularity;}
			set{specularity = value;}
		}

		/// <summary>
		/// Gets or sets the type of extrusion to be rendered: rectangle, perspective, orthogonal, balloon, or callout.
		/// </summary>
		public ExtrusionType Type
		{
			get{ return type;}
			set{type = value;}
		}

		/// <summary>
		/// Gets or sets the viewpoint that an extrusion shape is viewed from. 
		/// </summary>
		public string Viewpoint
		{
			get{ return viewpointString;}
			set{viewpointString = value;}
		}

		/// <summary>
		/// Gets or sets the method that is used to center the viewpoint. If viewpoint has only an x value,
		/// then the calculated orientation vector points toward the center of the shape in the y direction.
		/// </summary>
		public string ViewpointOrigin
		{
			get{ return viewpointOrigin;}
			set{viewpointOrigin = value;}
		}
	}
}
