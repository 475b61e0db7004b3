/*
 * Models the o:extrusion element of a VML shape, keeping most settings as raw attribute text.
 * Parse copies attributes from the start element, converting flags with
 * VmlEnumUtil.ParseTrueFalse, enumerations with their VmlEnumUtil parsers and three numbers with
 * invariant-culture double parsing, then skips to the element's end. ToString writes the same
 * attributes back as a self-closing element and leaves out any that are unset. Unset means null
 * for strings, None for enumerations, false for flags and -1 for the doubles. A round trip
 * therefore drops explicit false flags and numbers at or below -1.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
	public class Extrusion : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
		/// <summary>
		/// Flags stay false unless their attribute parses as true, and ToString writes only the
		/// true ones, as t.
		/// </summary>
		private bool autoRotationCenter;
		/// <summary>
		/// Settings kept as raw attribute text; null means absent, and they are written back
		/// escaped but not checked or converted.
		/// </summary>
		private string backwardDepth;
		private string brightness;
		private string color;
		private ColorMode colorMode = ColorMode.None;
		private string diffuseReflection;
		/// <summary>
		/// Read from and written to the on attribute.
		/// </summary>
		private bool display;
		private string edge;
		/// <summary>
		/// Read from the ext attribute in the VML namespace and written back as v:ext.
		/// </summary>
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
		private string facetingQuality;
		private string forwardDepth;
		private bool lightFace;
		private bool lockRotationCenter;
		private bool metallicSurface;
		private string orientation;
		/// <summary>
		/// -1 marks unset: ToString writes the value only when it is greater than -1, so 0 is
		/// written but -1 or -30 are not.
		/// </summary>
		private double orientationAngle = -1;
		private bool primaryLightHarshness;
		private bool secondaryLightHarshness;
		private string primaryLightLevel;
		private string secondaryLightLevel;
		private string primaryLightPosition;
		private string secondaryLightPosition;
		private ExtrusionPlane plane = ExtrusionPlane.None;
		private ExtrusionRenderingType renderMode = ExtrusionRenderingType.None;
		private string rotationAngle;
		private string rotationCenter;
		/// <summary>
		/// Uses the same -1 sentinel as orientationAngle; a parsed shininess of 0 is kept and
		/// written.
		/// </summary>
		private double shininess = -1;
		private string skew;
		/// <summary>
		/// Uses the same -1 sentinel; skewangle 45 parses to 45.0 and is written back as 45.
		/// </summary>
		private double skewAngle = -1;
		private string specularity;
		private ExtrusionType type = ExtrusionType.None;
		private string viewpoint;
		private string viewpointOrigin;
		
		public Extrusion()
		{
		}

        internal Extrusion(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "extrusion";
			// A missing attribute leaves its field null.
			backwardDepth = reader.XmlReader.GetAttribute("backdepth");
			brightness = reader.XmlReader.GetAttribute("brightness");
			color = reader.XmlReader.GetAttribute("color");
			diffuseReflection = reader.XmlReader.GetAttribute("diffusity");
			edge = reader.XmlReader.GetAttribute("edge");
			facetingQuality = reader.XmlReader.GetAttribute("facet");
			forwardDepth = reader.XmlReader.GetAttribute("foredepth");
			primaryLightLevel = reader.XmlReader.GetAttribute("lightlevel");
			secondaryLightLevel = reader.XmlReader.GetAttribute("lightlevel2");
			primaryLightPosition = reader.XmlReader.GetAttribute("lightposition");
			secondaryLightPosition = reader.XmlReader.GetAttribute("lightposition2");
			orientation = reader.XmlReader.GetAttribute("orientation");
			rotationAngle = reader.XmlReader.GetAttribute("rotationangle");
			rotationCenter = reader.XmlReader.GetAttribute("rotationcenter");
			skew = reader.XmlReader.GetAttribute("skewamt");
			specularity = reader.XmlReader.GetAttribute("specularity");
			viewpoint = reader.XmlReader.GetAttribute("viewpoint");
			viewpointOrigin = reader.XmlReader.GetAttribute("viewpointorigin");

			// Flag, enumeration and number attributes are first read as text, so a missing or
			// empty value can leave the field default in place.
			string autoRotationCenterString = reader.XmlReader.GetAttribute("autorotationcenter");
			string colorModeString = reader.XmlReader.GetAttribute("colormode");
			// Only ext is looked up with a namespace; the others are read without one.
			string extensionHandlingBehaviorString = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
			string lightFaceString = reader.XmlReader.GetAttribute("lightface");
			string primaryLightHarshnessString = reader.XmlReader.GetAttribute("lightharsh");
			string secondaryLightHarshnessString = reader.XmlReader.GetAttribute("lightharsh2");
			string lockRotationCenterString = reader.XmlReader.GetAttribute("lockrotationcenter");
			string metallicSurfaceString = reader.XmlReader.GetAttribute("metal");
			string displayString = reader.XmlReader.GetAttribute("on");
			string orientationAngleString = reader.XmlReader.GetAttribute("orientationangle");
			string planeString = reader.XmlReader.GetAttribute("plane");
			string renderString = reader.XmlReader.GetAttribute("render");
			string shininessString = reader.XmlReader.GetAttribute("shininess");
			string skewAngleString = reader.XmlReader.GetAttribute("skewangle");
			string typeString = reader.XmlReader.GetAttribute("type");

			// Each check skips null and empty text, so the field keeps its default of false, None
			// or -1.
			if (autoRotationCenterString != null && autoRotationCenterString.Length > 0)
            {
				autoRotationCenter = VmlEnumUtil.ParseTrueFalse(autoRotationCenterString);
            }

			if (colorModeString != null && colorModeString.Length > 0)
			{
				colorMode = VmlEnumUtil.ParseColorMode(colorModeString);
			}

			if (extensionHandlingBehaviorString != null && extensionHandlingBehaviorString.Length > 0)
			{
				extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehaviorString);
			}

			if (lightFaceString != null && lightFaceString.Length > 0)
			{
				lightFace = VmlEnumUtil.ParseTrueFalse(lightFaceString);
			}

			if (primaryLightHarshnessString != null && primaryLightHarshnessString.Length > 0)
			{
				primaryLightHarshness = VmlEnumUtil.ParseTrueFalse(primaryLightHarshnessString);
			}

			if (secondaryLightHarshnessString != null && secondaryLightHarshnessString.Length > 0)
			{
				secondaryLightHarshness = VmlEnumUtil.ParseTrueFalse(secondaryLightHarshnessString);
			}

			if (lockRotationCenterString != null && lockRotationCenterString.Length > 0)
			{
				lockRotationCenter = VmlEnumUtil.ParseTrueFalse(lockRotationCenterString);
			}

			if (metallicSurfaceString != null && metallicSurfaceString.Length > 0)
			{
				metallicSurface = VmlEnumUtil.ParseTrueFalse(metallicSurfaceString);
			}

			if (displayString != null && displayString.Length > 0)
			{
				display = VmlEnumUtil.ParseTrueFalse(displayString);
			}

			if (orientationAngleString != null && orientationAngleString.Length > 0)
			{
				// InvariantCulture makes 12.5 parse the same under any thread culture; text that
				// isn't a number throws FormatException and ends parsing.
				orientationAngle = double.Parse(orientationAngleString, CultureInfo.InvariantCulture);
			}

			if (planeString != null && planeString.Length > 0)
			{
				plane = VmlEnumUtil.ParseExtrusionPlane(planeString);
			}

			if (renderString != null && renderString.Length > 0)
			{
				renderMode = VmlEnumUtil.ParseExtrusionRenderingType(renderString);
			}

			if (shininessString != null && shininessString.Length > 0)
			{
				shininess = double.Parse(shininessString, CultureInfo.InvariantCulture);
			}

			if (skewAngleString != null && skewAngleString.Length > 0)
			{
				skewAngle = double.Parse(skewAngleString, CultureInfo.InvariantCulture);
			}

			if (typeString != null && typeString.Length > 0)
			{
				type = VmlEnumUtil.ParseExtrusionType(typeString);
			}

			// No child content is read; the loop only advances to the extrusion end tag in the
			// office namespace, and stops at once for a self-closing element.
			while (true)
			{
				if ((reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
				{
					break;
				}

				reader.XmlReader.Read();
			}
        }

		/// <summary>
		/// Has no child content elements; each call returns a new empty list.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public Extrusion Clone()
		{
			// Copies every field; strings are immutable, so sharing them still gives an
			// independent copy.
			return new Extrusion() 
			{ 						  
				autoRotationCenter = this.autoRotationCenter, 
				backwardDepth = this.backwardDepth, 
				brightness = this.brightness,
				color = this.color,
				colorMode = this.colorMode,
				diffuseReflection = this.diffuseReflection,
				display = this.display,
				edge = this.edge,
				extensionHandlingBehavior = this.extensionHandlingBehavior,
				facetingQuality = this.facetingQuality,
				forwardDepth = this.forwardDepth,
				lightFace = this.lightFace,
				lockRotationCenter = this.lockRotationCenter,
				metallicSurface = this.metallicSurface,
				orientation = this.orientation,
				orientationAngle = this.orientationAngle,
				plane = this.plane,
				primaryLightHarshness = this.primaryLightHarshness,
				primaryLightLevel = this.primaryLightLevel,
				primaryLightPosition = this.primaryLightPosition,
				renderMode = this.renderMode,
				rotationAngle = this.rotationAngle,
				rotationCenter = this.rotationCenter,
				secondaryLightHarshness = this.secondaryLightHarshness,
				secondaryLightLevel = this.secondaryLightLevel,
				secondaryLightPosition = this.secondaryLightPosition,
				shininess = this.shininess,
				skew = this.skew,
				skewAngle = this.skewAngle,
				specularity = this.specularity,
				type = this.type,
				viewpoint = this.viewpoint,
				viewpointOrigin = this.viewpointOrigin
			
			};
		}

		/// <summary>
		/// Each explicit interface Clone returns the same typed copy made by Clone above.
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

		public override string ToString()
        {
			// Attributes are written in a fixed order, each only when set; string values pass
			// through Util.EncodeEscapeCharacters.
			string value = "";

			if(extensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				value += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
			}

			// Flags are written only when true, and always as t.
			if (display)
			{
				value += " on=\"t\"";
			}

			if(type != ExtrusionType.None)
            {
				value += " type=\"" + VmlEnumUtil.ParseExtrusionType(type) + "\"";
            }

			if (renderMode != ExtrusionRenderingType.None)
			{
				value += " render=\"" + VmlEnumUtil.ParseExtrusionRenderingType(renderMode) + "\"";
			}

			if (viewpointOrigin != null)
			{
				value += " viewpointorigin=\"" + Util.EncodeEscapeCharacters(viewpointOrigin) + "\"";
			}

			if (viewpoint != null)
			{
				value += " viewpoint=\"" + Util.EncodeEscapeCharacters(viewpoint) + "\"";
			}

			if (plane != ExtrusionPlane.None)
			{
				value += " plane=\"" + VmlEnumUtil.ParseExtrusionPlane(plane) + "\"";
			}

			// A skewAngle of 30 gives skewangle="30"; the default -1 leaves the attribute out.
			if (skewAngle > -1)
			{
				value += " skewangle=\"" + skewAngle.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (skew != null)
			{
				value += " skewamt=\"" + Util.EncodeEscapeCharacters(skew) + "\"";
			}

			if (forwardDepth != null)
			{
				value += " foredepth=\"" + Util.EncodeEscapeCharacters(forwardDepth) + "\"";
			}

			if (backwardDepth != null)
			{
				value += " backdepth=\"" + Util.EncodeEscapeCharacters(backwardDepth) + "\"";
			}

			if (orientation != null)
			{
				value += " orientation=\"" + Util.EncodeEscapeCharacters(orientation) + "\"";
			}

			// Follows the same rule as skewangle: only values above -1 are written.
			if (orientationAngle > -1)
			{
				value += " orientationangle=\"" + orientationAngle.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (lockRotationCenter)
			{
				value += " lockrotationcenter=\"t\"";
			}

			if (autoRotationCenter)
			{
				value += " autorotationcenter=\"t\"";
			}

			if (rotationCenter != null)
			{
				value += " rotationcenter=\"" + Util.EncodeEscapeCharacters(rotationCenter) + "\"";
			}

			if (rotationAngle != null)
			{
				value += " rotationangle=\"" + Util.EncodeEscapeCharacters(rotationAngle) + "\"";
			}

			if (colorMode != ColorMode.None)
			{
				value += " colormode=\"" + VmlEnumUtil.ParseColorMode(colorMode) + "\"";
			}

			if (color != null)
			{
				value += " color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
			}

			// A shininess of 0 passes this test and is written; the default -1 does not.
			if (shininess > -1)
			{
				value += " shininess=\"" + shininess.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (specularity != null)
			{
				value += " specularity=\"" + Util.EncodeEscapeCharacters(specularity) + "\"";
			}

			if (diffuseReflection != null)
			{
				value += " diffusity=\"" + Util.EncodeEscapeCharacters(diffuseReflection) + "\"";
			}

			if (metallicSurface)
			{
				value += " metal=\"t\"";
			}

			if (edge != null)
			{
				value += " edge=\"" + Util.EncodeEscapeCharacters(edge) + "\"";
			}

			if (facetingQuality != null)
			{
				value += " facet=\"" + Util.EncodeEscapeCharacters(facetingQuality) + "\"";
			}

			if (lightFace)
			{
				value += " lightface=\"t\"";
			}

			if (brightness != null)
			{
				value += " brightness=\"" + Util.EncodeEscapeCharacters(brightness) + "\"";
			}

			if (primaryLightPosition != null)
			{
				value += " lightposition=\"" + Util.EncodeEscapeCharacters(primaryLightPosition) + "\"";
			}

			if (primaryLightLevel != null)
			{
				value += " lightlevel=\"" + Util.EncodeEscapeCharacters(primaryLightLevel) + "\"";
			}

			if (primaryLightHarshness)
			{
				value += " lightharsh=\"t\"";
			}

			if (secondaryLightPosition != null)
			{
				value += " lightposition2=\"" + Util.EncodeEscapeCharacters(secondaryLightPosition) + "\"";
			}

			if (secondaryLightLevel != null)
			{
				value += " lightlevel2=\"" + Util.EncodeEscapeCharacters(secondaryLightLevel) + "\"";
			}

			if (secondaryLightHarshness)
			{
				value += " lightharsh2=\"t\"";
			}

			// The element is always self-closing, which matches Parse reading no children; with
			// nothing set the result is <o:extrusion/>.
			return "<o:extrusion" + value + "/>";
        }

		/// <summary>
		/// Setting false removes autorotationcenter from the ToString output.
		/// </summary>
		public bool AutoRotationCenter
		{
			get
			{
				return autoRotationCenter;
			}
			set
			{
				autoRotationCenter = value;
			}
		}

		/// <summary>
		/// Raw backdepth text, written escaped but never converted to a number.
		/// </summary>
		public string BackwardDepth
		{
			get
			{
				return backwardDepth;
			}
			set
			{
				backwardDepth = value;
			}
		}

		public string Brightness
		{
			get
			{
				return brightness;
			}
			set
			{
				brightness = value;
			}
		}

		public string Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		/// <summary>
		/// None leaves colormode out of the output.
		/// </summary>
		public ColorMode ColorMode
		{
			get
			{
				return colorMode;
			}
			set
			{
				colorMode = value;
			}
		}

		public string DiffuseReflection
		{
			get
			{
				return diffuseReflection;
			}
			set
			{
				diffuseReflection = value;
			}
		}

		public string Edge
		{
			get
			{
				return edge;
			}
			set
			{
				edge = value;
			}
		}

		/// <summary>
		/// None leaves the v:ext attribute out.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get
			{
				return extensionHandlingBehavior;
			}
			set
			{
				extensionHandlingBehavior = value;
			}
		}

		public string FacetingQuality
		{
			get
			{
				return facetingQuality;
			}
			set
			{
				facetingQuality = value;
			}
		}

		public string ForwardDepth
		{
			get
			{
				return forwardDepth;
			}
			set
			{
				forwardDepth = value;
			}
		}
		 
		public bool LightFace
		{
			get
			{
				return lightFace;
			}
			set
			{
				lightFace = value;
			}
		}

		public bool PrimaryLightHarshness
		{
			get
			{
				return primaryLightHarshness;
			}
			set
			{
				primaryLightHarshness = value;
			}
		}

		public bool SecondaryLightHarshness
		{
			get
			{
				return secondaryLightHarshness;
			}
			set
			{
				secondaryLightHarshness = value;
			}
		}

		public string PrimaryLightLevel
		{
			get
			{
				return primaryLightLevel;
			}
			set
			{
				primaryLightLevel = value;
			}
		}

		public string SecondaryLightLevel
		{
			get
			{
				return secondaryLightLevel;
			}
			set
			{
				secondaryLightLevel = value;
			}
		}

		public string PrimaryLightPosition
		{
			get
			{
				return primaryLightPosition;
			}
			set
			{
				primaryLightPosition = value;
			}
		}

		public string SecondaryLightPosition
		{
			get
			{
				return secondaryLightPosition;
			}
			set
			{
				secondaryLightPosition = value;
			}
		}

		public bool LockRotationCenter
		{
			get
			{
				return lockRotationCenter;
			}
			set
			{
				lockRotationCenter = value;
			}
		}

		public bool MetallicSurface
		{
			get
			{
				return metallicSurface;
			}
			set
			{
				metallicSurface = value;
			}
		}

		/// <summary>
		/// Maps to the on attribute; false leaves it out of the written element.
		/// </summary>
		public bool Display
		{
			get
			{
				return display;
			}
			set
			{
				display = value;
			}
		}

		public string Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}

		/// <summary>
		/// Set -1 to leave orientationangle out of ToString; any value below -1 is left out as
		/// well.
		/// </summary>
		public double OrientationAngle
		{
			get
			{
				return orientationAngle;
			}
			set
			{
				orientationAngle = value;
			}
		}

		/// <summary>
		/// None leaves the plane attribute out.
		/// </summary>
		public ExtrusionPlane Plane
		{
			get
			{
				return plane;
			}
			set
			{
				plane = value;
			}
		}

		/// <summary>
		/// None leaves the render attribute out.
		/// </summary>
		public ExtrusionRenderingType RenderMode
		{
			get
			{
				return renderMode;
			}
			set
			{
				renderMode = value;
			}
		}

		public string RotationAngle
		{
			get
			{
				return rotationAngle;
			}
			set
			{
				rotationAngle = value;
			}
		}

		public string RotationCenter
		{
			get
			{
				return rotationCenter;
			}
			set
			{
				rotationCenter = value;
			}
		}

		/// <summary>
		/// -1 clears it; values of 0 and above are written as shininess.
		/// </summary>
		public double Shininess
		{
			get
			{
				return shininess;
			}
			set
			{
				shininess = value;
			}
		}

		/// <summary>
		/// Raw skewamt text, kept separately from the numeric SkewAngle.
		/// </summary>
		public string Skew
		{
			get
			{
				return skew;
			}
			set
			{
				skew = value;
			}
		}

		/// <summary>
		/// -1 clears it; only values above -1 are written as skewangle.
		/// </summary>
		public double SkewAngle
		{
			get
			{
				return skewAngle;
			}
			set
			{
				skewAngle = value;
			}
		}

		 public string Specularity
		{
			get
			{
				return specularity;
			}
			set
			{
				specularity = value;
			}
		}

		/// <summary>
		/// None leaves the type attribute out.
		/// </summary>
		public ExtrusionType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string Viewpoint
		{
			get
			{
				return viewpoint;
			}
			set
			{
				viewpoint = value;
			}
		}

		/// <summary>
		/// null leaves viewpointorigin out of the output.
		/// </summary>
		public string ViewpointOrigin
		{
			get
			{
				return viewpointOrigin;
			}
			set
			{
				viewpointOrigin = value;
			}
		}
	}
}
