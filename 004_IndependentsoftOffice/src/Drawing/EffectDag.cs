using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
	/// Allows any number of effects to be arbitrarily chained and grouped together resulting in a directed, acyclic graph of effects.
	/// </summary>
    public class EffectDag
    {
        private AlphaBiLevelEffect alphaBiLevelEffect = null;
        private bool alphaCeilingEffect = false;
        private bool alphaFloorEffect = false;
        private AlphaInverseEffect alphaInverseEffect = null;
        private AlphaModulateEffect alphaModulateEffect = null;
        private AlphaModulateFixedEffect alphaModulateFixedEffect = null;
        private AlphaInsetOutsetEffect alphaInsetOutsetEffect = null;
        private AlphaReplaceEffect alphaReplaceEffect = null;
        private BiLevelEffect biLevelEffect= null;
        private BlendEffect blendEffect=null;
        private BlurEffect blurEffect = null;
        private ColorChangeEffect colorChangeEffect=null;
        private SolidColorReplacement solidColorReplacement= null;
        private EffectContainer container=null;
        private DuotoneEffect duotoneEffect = null;
        private string effectReference=null;
        private FillEffect fillEffect= null;
        private FillOverlayEffect fillOverlayEffect = null;
        private GlowEffect glowEffect =null;
        private bool grayScaleEffect=false;
        private HslEffect hslEffect=null;
        private InnerShadowEffect innerShadowEffect=null;
        private LuminanceEffect luminanceEffect =null;
        private OuterShadowEffect outerShadowEffect =null;
        private PresetShadow presetShadow=null;
        private ReflectionEffect reflectionEffect =null;
        private RelativeOffsetEffect relativeOffsetEffect =null;
        private SoftEdgeEffect softEdgeEffect=null;
        private TintEffect tintEffect=null;
        private TransformEffect transformEffect=null;
        private string name=null;
        private EffectContainerType type = EffectContainerType.None;

        /// <summary>
        /// Creates a new instance of the EffectDag class.
        /// </summary>
        public EffectDag()
        {

        }

        /// <summary>
        /// Reads the element the reader is positioned on. The reader must already be on the
        /// effectDag start tag, because Parse records that depth as the boundary of this element.
        /// </summary>
        internal EffectDag(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Fills the fields from the effectDag element and its descendants. When it returns, the
        /// reader is left on the matching end tag, or on the start tag itself if the element is
        /// empty.
        /// </summary>
        private void Parse(InternalXmlReader reader )
        {
            const string ELEMENT_NAME = "effectDag";
            // The depth of the opening tag marks where this element ends. Only nodes deeper than
            // it are treated as children, and the end tag is matched at exactly this depth. A
            // nested effectDag inside a child container therefore cannot end the loop early.
            int depth = reader.XmlReader.Depth;

            // Attributes must be read while the reader is still on the opening tag. After the
            // first Read call they belong to a different node. A missing name attribute leaves the
            // name null, so no name attribute is written back later.
            name = reader.XmlReader.GetAttribute("name");

            string typeString = reader.XmlReader.GetAttribute("type");

            // An absent or empty type attribute leaves the type as None. ToString then omits the
            // attribute, so the value round-trips as absent.
            if (typeString != null && typeString.Length > 0)
            {
                type = DrawingEnumUtil.ParseEffectContainerType(typeString);
            }

            // Walks every node until the closing tag. When a child constructor consumes its own
            // element, the reader is left somewhere inside that child. The depth check keeps that
            // position from being mistaken for the end of this element.
            do
            {
                if (reader.XmlReader.Depth > depth)
                {
                    // When the same element appears more than once, the last occurrence wins,
                    // because each branch overwrites a single field. Repeated children are not
                    // kept.
                    if (reader.XmlReader.LocalName == "alphaBiLevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaBiLevelEffect = new AlphaBiLevelEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "alphaCeiling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        // This is an empty marker element, so it carries no attributes or content
                        // to parse. Only its presence is recorded.
                        alphaCeilingEffect = true;
                    }
                    else if (reader.XmlReader.LocalName == "alphaFloor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaFloorEffect = true;
                    }
                    else if (reader.XmlReader.LocalName == "alphaInv" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaInverseEffect = new AlphaInverseEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaModulateEffect = new AlphaModulateEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "alphaModFix" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaModulateFixedEffect = new AlphaModulateFixedEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "alphaOutset" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaInsetOutsetEffect = new AlphaInsetOutsetEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "alphaRepl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaReplaceEffect = new AlphaReplaceEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "biLevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        biLevelEffect = new BiLevelEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "blend" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        blendEffect = new BlendEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "blur" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        blurEffect = new BlurEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "clrChange" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        colorChangeEffect = new ColorChangeEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "clrRepl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        solidColorReplacement = new SolidColorReplacement(reader);
                    }
                    else if (reader.XmlReader.LocalName == "cont" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        // EffectContainer parses the nested cont element, which can contain
                        // further effects. Nesting is held only through this one field, so a
                        // second cont sibling replaces the first.
                        container = new EffectContainer(reader);
                    }
                    else if (reader.XmlReader.LocalName == "duotone" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        duotoneEffect = new DuotoneEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "effect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        // Only the element's ref attribute is stored here. ToString writes the
                        // value back as a ref attribute as well.
                        effectReference = reader.XmlReader.GetAttribute("ref");
                    }
                    else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        fillEffect = new FillEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "fillOverlay" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        fillOverlayEffect = new FillOverlayEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "glow" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        glowEffect = new GlowEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "grayscl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        // This is an empty marker element, like alphaCeiling and alphaFloor. Only
                        // its presence is recorded.
                        grayScaleEffect = true;
                    }
                    else if (reader.XmlReader.LocalName == "hsl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        hslEffect = new HslEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "innerShdw" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        innerShadowEffect = new InnerShadowEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        luminanceEffect = new LuminanceEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "outerShdw" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        outerShadowEffect = new OuterShadowEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "prstShdw" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        presetShadow = new PresetShadow(reader);
                    }
                    else if (reader.XmlReader.LocalName == "reflection" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        reflectionEffect = new ReflectionEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "relOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        relativeOffsetEffect = new RelativeOffsetEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "softEdge" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        softEdgeEffect = new SoftEdgeEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        tintEffect = new TintEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        transformEffect = new TransformEffect(reader);
                    }
                }

                // The end is recognised either by the closing tag or, for a self-closing element,
                // by the opening tag itself. Without the IsEmptyElement test, an empty effectDag
                // would never see an end tag. The loop would then read past it into the following
                // markup.
                if (reader.XmlReader.Depth == depth && reader.XmlReader.LocalName == ELEMENT_NAME && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // The Read return value is not checked. If the input ends before the closing tag,
                // the loop keeps reading at end of file without ever meeting the break condition.
                reader.XmlReader.Read();

            } while (true);
        }

        /// <summary>
        /// Returns a deep copy of this object.
        /// </summary>
        /// <returns>Copied object.</returns>
        public EffectDag Clone()
        {
            EffectDag copy = new EffectDag();

            if (alphaBiLevelEffect != null)
            {
                copy.alphaBiLevelEffect = alphaBiLevelEffect.Clone();
            }

            copy.alphaCeilingEffect = alphaCeilingEffect;
            copy.alphaFloorEffect = alphaFloorEffect;

            if (alphaInverseEffect != null)
            {
                copy.alphaInverseEffect = alphaInverseEffect.Clone();
            }

            if (alphaModulateEffect != null)
            {
                copy.alphaModulateEffect = alphaModulateEffect.Clone();
            }

            if (alphaModulateFixedEffect != null)
            {
                copy.alphaModulateFixedEffect = alphaModulateFixedEffect.Clone();
            }

            if (alphaInsetOutsetEffect != null)
            {
                copy.alphaInsetOutsetEffect = alphaInsetOutsetEffect.Clone();
            }

            if (alphaReplaceEffect != null)
            {
                copy.alphaReplaceEffect = alphaReplaceEffect.Clone();
            }

            if (biLevelEffect != null)
            {
                copy.biLevelEffect = biLevelEffect.Clone();
            }

            if (blendEffect != null)
            {
                copy.blendEffect = blendEffect.Clone();
            }

            if (blurEffect != null)
            {
                copy.blurEffect = blurEffect.Clone();
            }

            if (colorChangeEffect != null)
            {
                copy.colorChangeEffect = colorChangeEffect.Clone();
            }

            if (solidColorReplacement != null)
            {
                copy.solidColorReplacement = solidColorReplacement.Clone();
            }

            if (container != null)
            {
                copy.container = container.Clone();
            }

            if (duotoneEffect != null)
            {
                copy.duotoneEffect = duotoneEffect.Clone();
            }

            copy.effectReference = effectReference;

            if (fillEffect != null)
            {
                copy.fillEffect = fillEffect.Clone();
            }

            if (fillOverlayEffect != null)
            {
                copy.fillOverlayEffect = fillOverlayEffect.Clone();
            }

            if (glowEffect != null)
            {
                copy.glowEffect = glowEffect.Clone();
            }

            copy.grayScaleEffect = grayScaleEffect;

            if (hslEffect != null)
            {
                copy.hslEffect = hslEffect.Clone();
            }

            if (innerShadowEffect != null)
            {
                copy.innerShadowEffect = innerShadowEffect.Clone();
            }

            if (luminanceEffect != null)
            {
                copy.luminanceEffect = luminanceEffect.Clone();
            }

            if (outerShadowEffect != null)
            {
                copy.outerShadowEffect = outerShadowEffect.Clone();
            }

            if (presetShadow != null)
            {
                copy.presetShadow = presetShadow.Clone();
            }

            if (reflectionEffect != null)
            {
                copy.reflectionEffect = reflectionEffect.Clone();
            }

            if (relativeOffsetEffect != null)
            {
                copy.relativeOffsetEffect = relativeOffsetEffect.Clone();
            }

            if (softEdgeEffect != null)
            {
                copy.softEdgeEffect = softEdgeEffect.Clone();
            }

            if (tintEffect != null)
            {
                copy.tintEffect = tintEffect.Clone();
            }

            if (transformEffect != null)
            {
                copy.transformEffect = transformEffect.Clone();
            }

            copy.name = name;
            copy.type = type;

            return copy;
        }

        /// <summary>
		/// Returns string that represents current object.
		/// </summary>
        public override string ToString()
        {
            // Both strings start empty so that absent attributes contribute nothing to the opening
            // tag.
            string typeString = ""; 
            string nameString = ""; 

            // None is treated as "not set", and no type attribute is written for it.
            if (type != EffectContainerType.None)
            {
                typeString = " type=\"" + DrawingEnumUtil.ParseEffectContainerType(type) + "\"";
            }

            if (name != null)
            {
                // Escaping keeps quotes, ampersands and angle brackets in the name from breaking
                // the attribute.
                nameString = " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            string tmp = "<a:effectDag" + typeString + nameString +">";

            // The container is written before every other child. This means that in the output,
            // nested effects always come first.
            if(container != null)
            {
                tmp += container.ToString();
            }

            if (effectReference != null)
            {
                // The reference is written as an attribute on a self-closing element, the same
                // form that parsing reads it from.
                tmp += "<a:effect ref=\"" + Util.EncodeEscapeCharacters(effectReference) + "\" />";
            }

            if (alphaBiLevelEffect != null)
            {
                tmp += alphaBiLevelEffect.ToString();
            }

            // Flag effects are written only when true. False produces no element, which matches
            // how the absence of the element parses back to false.
            if (alphaCeilingEffect == true)
            {
                tmp += "<a:alphaCeiling/>";
            }

            if (alphaFloorEffect == true)
            {
                tmp += "<a:alphaFloor/>";
            }

            if (alphaInverseEffect != null)
            {
                tmp += alphaInverseEffect.ToString();
            }

            if (alphaModulateEffect != null)
            {
                tmp += alphaModulateEffect.ToString();
            }

            if (alphaModulateFixedEffect != null)
            {
                tmp += alphaModulateFixedEffect.ToString();
            }

            if (alphaInsetOutsetEffect != null)
            {
                tmp += alphaInsetOutsetEffect.ToString();
            }

            if (alphaReplaceEffect != null)
            {
                tmp += alphaReplaceEffect.ToString();
            }

            if (biLevelEffect != null)
            {
                tmp += biLevelEffect.ToString();
            }

            if (blendEffect != null)
            {
                tmp += blendEffect.ToString();
            }

            if (blurEffect != null)
            {
                tmp += blurEffect.ToString();
            }

            if (colorChangeEffect != null)
            {
                tmp += colorChangeEffect.ToString();
            }

            if (solidColorReplacement != null)
            {
                tmp += solidColorReplacement.ToString();
            }

            if (fillEffect != null)
            {
                tmp += fillEffect.ToString();
            }

            if (fillOverlayEffect != null)
            {
                tmp += fillOverlayEffect.ToString();
            }

            if (glowEffect != null)
            {
                tmp += glowEffect.ToString();
            }

            if (grayScaleEffect == true)
            {
                tmp += "<a:grayscl/>";
            }

            if (hslEffect != null)
            {
                tmp += hslEffect.ToString();
            }

            if (innerShadowEffect != null)
            {
                tmp += innerShadowEffect.ToString();
            }

            if (luminanceEffect != null)
            {
                tmp += luminanceEffect.ToString();
            }

            if (outerShadowEffect != null)
            {
                tmp += outerShadowEffect.ToString();
            }

            if (presetShadow != null)
            {
                tmp += presetShadow.ToString();
            }

            if (reflectionEffect != null)
            {
                tmp += reflectionEffect.ToString();
            }

            if (relativeOffsetEffect != null)
            {
                tmp += relativeOffsetEffect.ToString();
            }

            if (softEdgeEffect != null)
            {
                tmp += softEdgeEffect.ToString();
            }

            if (tintEffect != null)
            {
                tmp += tintEffect.ToString();
            }

            if (transformEffect != null)
            {
                tmp += transformEffect.ToString();
            }

            // The closing tag is always written, so an object with no effects produces an opening
            // and closing pair with nothing between them.
            tmp += "</a:effectDag>";

            return tmp;
        }

        /// <summary>
        /// Specifies an effect of converting all the colors in the alpha channel to two colors based on a brightness threshold. 
        /// </summary>
        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            get
            {
                return alphaBiLevelEffect;
            }
            set
            {
                alphaBiLevelEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of rounding all the alpha values in a shape up to 100%.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get
            {
                return alphaCeilingEffect;
            }
            set
            {
                alphaCeilingEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of rounding all the alpha values in a shape down to 0%.
        /// </summary>
        public bool AlphaFloorEffect
        {
            get
            {
                return alphaFloorEffect;
            }
            set
            {
                alphaFloorEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of inverting all the alpha values in a shape.
        /// </summary>
        public AlphaInverseEffect AlphaInverseEffect
        {
            get
            {
                return alphaInverseEffect;
            }
            set
            {
                alphaInverseEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of applying a fixed opacity modulation to all the alpha values in a shape.
        /// </summary>
        public AlphaModulateEffect AlphaModulateEffect
        {
            get
            {
                return alphaModulateEffect;
            }
            set
            {
                alphaModulateEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of applying an opacity modulation to all the alpha values in a shape.
        /// </summary>
        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get
            {
                return alphaModulateFixedEffect;
            }
            set
            {
                alphaModulateFixedEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of expanding or contracting a shape’s alpha values into a halo around the shape.
        /// </summary>
        public AlphaInsetOutsetEffect AlphaInsetOutsetEffect
        {
            get
            {
                return alphaInsetOutsetEffect;
            }
            set
            {
                alphaInsetOutsetEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of replacing all the alpha values in a shape with a fixed value.
        /// </summary>
        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get
            {
                return alphaReplaceEffect;
            }
            set
            {
                alphaReplaceEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of converting all the colors in the shape to either black or white.
        /// </summary>
        public BiLevelEffect BiLevelEffect
        {
            get
            {
                return biLevelEffect;
            }
            set
            {
                biLevelEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of blending together two partially or fully overlapping shapes.
        /// </summary>
        public BlendEffect BlendEffect
        {
            get
            {
                return blendEffect;
            }
            set
            {
                blendEffect = value;
            }
        }

        /// <summary>
        /// Specifies a blur effect to apply to a shape. A blurred shape has copies of its edges repeatedly added and subtracted from itself with increasing offsets to diffuse its color and alpha around its edges. The amount of blurring is specified using a standard deviation.
        /// </summary>
        public BlurEffect BlurEffect
        {
            get
            {
                return blurEffect;
            }
            set
            {
                blurEffect = value;
            }
        }

        /// <summary>
        /// Specifies a chroma-key effect which converts a range of colors within the default shape fill to transparency. This computation is done in the sRGB color space, % threshold.
        /// </summary>
        public ColorChangeEffect ColorChangeEffect
        {
            get
            {
                return colorChangeEffect;
            }
            set
            {
                colorChangeEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of replacing all the colors in a shape with a fixed replacement color. 
        /// </summary>
        public SolidColorReplacement SolidColorReplacement
        {
            get
            {
                return solidColorReplacement;
            }
            set
            {
                solidColorReplacement = value;
            }
        }

        /// <summary>
        /// Specifies a container which has been used and may be used in the future as part of rendering the DrawingML shape.
        /// </summary>
        public EffectContainer Container
        {
            get
            {
                return container;
            }
            set
            {
                container = value;
            }
        }

        /// <summary>
        /// Specifies an two-color effect which maps the lower bound of brightness (darkest color) to a color, the upper bound of brightness (brightest color) to a second color, and linearly maps the middle values between the two. This algorithm is performed in 'grayscale' color.
        /// </summary>
        public DuotoneEffect DuotoneEffect
        {
            get
            {
                return duotoneEffect;
            }
            set
            {
                duotoneEffect = value;
            }
        }

        /// <summary>
        /// Specifies a reference to an effect that was previously created in an effect list.
        /// </summary>
        public string EffectReference
        {
            get
            {
                return effectReference;
            }
            set
            {
                effectReference = value;
            }
        }

        /// <summary>
        /// Specifies an effect of expanding or contracting a rendering of a shape’s geometry into a halo around the geometry.
        /// </summary>
        public FillEffect FillEffect
        {
            get
            {
                return fillEffect;
            }
            set
            {
                fillEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect where a fill is blended with the colors of a shape.
        /// </summary>
        public FillOverlayEffect FillOverlayEffect
        {
            get
            {
                return fillOverlayEffect;
            }
            set
            {
                fillOverlayEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of expanding or contracting a rendering of a shape’s geomentry into a halo around its geometry.
        /// </summary>
        public GlowEffect GlowEffect
        {
            get
            {
                return glowEffect;
            }
            set
            {
                glowEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of converting the colors in a shape to grayscale.
        /// </summary>
        public bool GrayScaleEffect
        {
            get
            {
                return grayScaleEffect;
            }
            set
            {
                grayScaleEffect = value;
            }
        }


        /// <summary>
        /// Specifies an effect of shifting a shape along the Hue, Saturation, and Lumninance color channels and returns the adjusted shape.
        /// </summary>
        public HslEffect HslEffect
        {
            get
            {
                return hslEffect;
            }
            set
            {
                hslEffect = value;
            }
        }

        /// <summary>
        /// Specifies an inner shadow which shades the inside edge of a shape.
        /// </summary>
        public InnerShadowEffect InnerShadowEffect
        {
            get
            {
                return innerShadowEffect;
            }
            set
            {
                innerShadowEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of shifting a shape along the Brightness and Contrast color channels and returns the adjusted shape.
        /// </summary>
        public LuminanceEffect LuminanceEffect
        {
            get
            {
                return luminanceEffect;
            }
            set
            {
                luminanceEffect = value;
            }
        }

        /// <summary>
        /// Specifies an outer shadow shades the outer edges of a shape.
        /// </summary>
        public OuterShadowEffect OuterShadowEffect
        {
            get
            {
                return outerShadowEffect;
            }
            set
            {
                outerShadowEffect = value;
            }
        }

        /// <summary>
        /// Specifies a preset effect shadow.
        /// </summary>
        public PresetShadow PresetShadow
        {
            get
            {
                return presetShadow;
            }
            set
            {
                presetShadow = value;
            }
        }

        /// <summary>
        /// Specifies a reflection effect.
        /// </summary>
        public ReflectionEffect ReflectionEffect
        {
            get
            {
                return reflectionEffect;
            }
            set
            {
                reflectionEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of translating a rendering of a shape in relative coordinates. A relative offset is a specific effect mod which is executed much earlier in a back-to-front rendering sense.
        /// </summary>
        public RelativeOffsetEffect RelativeOffsetEffect
        {
            get
            {
                return relativeOffsetEffect;
            }
            set
            {
                relativeOffsetEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect of feathering, blurs, or feathers out the alpha channel of a rendering of a shape’s geometry.
        /// </summary>
        public SoftEdgeEffect SoftEdgeEffect
        {
            get
            {
                return softEdgeEffect;
            }
            set
            {
                softEdgeEffect = value;
            }
        }

        /// <summary>
        /// Specifies an effect that maps all colors in a color source to positions along a line.
        /// </summary>
        public TintEffect TintEffect
        {
            get
            {
                return tintEffect;
            }
            set
            {
                tintEffect = value;
            }
        }

        /// <summary>
        /// Specifies a shift of a shape’s adjustment values along a linear domain.
        /// </summary>
        public TransformEffect TransformEffect
        {
            get
            {
                return transformEffect;
            }
            set
            {
                transformEffect = value;
            }
        }

        /// <summary>
        /// Specifies the user specified name of the effect container that can be referenced from other parts of the presentation using the extension list with the custom show identifier.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Specifies the type of effect container: a sibling container or a directed acyclic graph container.
        /// </summary>
        public EffectContainerType Type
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
        
    }
}
