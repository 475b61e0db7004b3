using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the container for a list of cascading effects in DrawingML.
	/// </summary>
	public class EffectContainer
	{
        private AlphaBiLevelEffect alphaBiLevelEffect;
        private bool alphaCeilingEffect;
        private bool alphaFloorEffect;
        private AlphaInverseEffect alphaInverseEffect;
        private AlphaModulateEffect alphaModulateEffect;
        private AlphaModulateFixedEffect alphaModulateFixedEffect;
        private AlphaInsetOutsetEffect alphaInsetOutsetEffect;
        private AlphaReplaceEffect alphaReplaceEffect;
        private BiLevelEffect biLevelEffect;
        private BlendEffect blendEffect;
        private BlurEffect blurEffect;
        private ColorChangeEffect colorChangeEffect;
        private SolidColorReplacement colorReplacement;
        private EffectContainer container;
        private DuotoneEffect duotoneEffect;
        private string effectReference;
        private FillEffect fillEffect;
        private FillOverlayEffect fillOverlayEffect;
        private GlowEffect glowEffect;
        private bool grayScaleEffect;
        private HslEffect hslEffect;
        private InnerShadowEffect innerShadowEffect;
        private LuminanceEffect luminanceEffect;
        private OuterShadowEffect outerShadowEffect;
        private PresetShadow presetShadow;
        private ReflectionEffect reflectionEffect;
        private RelativeOffsetEffect relativeOffsetEffect;
        private SoftEdgeEffect softEdgeEffect;
        private TintEffect tintEffect;
        private TransformEffect transformEffect;
        private string name;
        private EffectContainerType type = EffectContainerType.None;

        /// <summary>
        /// Creates a new instance of the EffectContainer class.
        /// </summary>
        public EffectContainer()
        {
        }

        /// <summary>
        /// Builds the list from a reader that is positioned on an a:effectLst start tag.
        /// </summary>
        internal EffectContainer(Parser parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Fills the fields from the current effectLst element and its children, and leaves the
        /// reader on this list's closing tag.
        /// </summary>
        private void Parse(Parser parser)
        {
            string tagName = "effectLst";
            // Remember the depth of the opening tag. Children sit deeper than this, and the
            // matching end tag sits at this same depth.
            int tagDepth = parser.Reader.Depth;

            // This is null when the attribute is absent. ToString then leaves the name out.
            name = parser.Reader.GetAttribute("name");

            string typeValue = parser.Reader.GetAttribute("type");

            // A missing or empty type attribute leaves the type at None, and ToString then writes
            // no type attribute.
            if (typeValue != null && typeValue.Length > 0)
            {
                type = Conversion.ToEffectContainerType(typeValue);
            }

            // Walk the reader forward until this list ends. Each child handler below moves the
            // reader itself, then Read() moves on. If a tag shows up twice, the last one
            // overwrites the earlier one. Elements that are not recognised are skipped without
            // error.
            while (true)
            {
                // Only nodes deeper than the opening tag are treated as effects. Without this, the
                // start tag itself or the next sibling could be picked up as a child.
                if (parser.Reader.Depth > tagDepth)
                {
                    if (parser.Reader.LocalName == "alphaBiLevel" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaBiLevelEffect = new AlphaBiLevelEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "alphaCeiling" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        // The empty marker elements carry no data, so only their presence is
                        // recorded as a flag.
                        alphaCeilingEffect = true;
                    }
                    else if (parser.Reader.LocalName == "alphaFloor" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaFloorEffect = true;
                    }
                    else if (parser.Reader.LocalName == "alphaInv" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaInverseEffect = new AlphaInverseEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "alphaMod" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaModulateEffect = new AlphaModulateEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "alphaModFix" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaModulateFixedEffect = new AlphaModulateFixedEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "alphaOutset" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaInsetOutsetEffect = new AlphaInsetOutsetEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "alphaRepl" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        alphaReplaceEffect = new AlphaReplaceEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "biLevel" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        biLevelEffect = new BiLevelEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "blend" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        blendEffect = new BlendEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "blur" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        blurEffect = new BlurEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "clrChange" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        colorChangeEffect = new ColorChangeEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "clrRepl" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        colorReplacement = new SolidColorReplacement(parser);
                    }
                    else if (parser.Reader.LocalName == "effectLst" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        // A nested list is parsed recursively. The inner constructor reads up to
                        // its own closing tag, so the outer loop continues after it.
                        container = new EffectContainer(parser);
                    }
                    else if (parser.Reader.LocalName == "duotone" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        duotoneEffect = new DuotoneEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "effect" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        // The reference is kept in the element's ref attribute. ToString writes
                        // it back the same way.
                        effectReference = parser.Reader.GetAttribute("ref");
                    }
                    else if (parser.Reader.LocalName == "fillEffect" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        fillEffect = new FillEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "fillOverlay" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        fillOverlayEffect = new FillOverlayEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "glow" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        glowEffect = new GlowEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "grayscl" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        grayScaleEffect = true;
                    }
                    else if (parser.Reader.LocalName == "hsl" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        hslEffect = new HslEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "innerShdw" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        innerShadowEffect = new InnerShadowEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "lum" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        luminanceEffect = new LuminanceEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "outerShdw" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        outerShadowEffect = new OuterShadowEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "prstShdw" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        presetShadow = new PresetShadow(parser);
                    }
                    else if (parser.Reader.LocalName == "reflection" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        reflectionEffect = new ReflectionEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "relOff" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        relativeOffsetEffect = new RelativeOffsetEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "softEdge" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        softEdgeEffect = new SoftEdgeEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "tint" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        tintEffect = new TintEffect(parser);
                    }
                    else if (parser.Reader.LocalName == "xfrm" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.Reader.IsStartElement())
                    {
                        transformEffect = new TransformEffect(parser);
                    }
                }

                // Leave only at this list's own closing tag, or on the start tag itself when it is
                // self-closing (<a:effectLst/>), which has no end tag to wait for. The depth check
                // keeps a nested effectLst's end tag from stopping the outer list early.
                if (parser.Reader.Depth == tagDepth && parser.Reader.LocalName == tagName && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of the EffectContainer class. Create a deep copy of EffectContainer object.
        /// </summary>
        public EffectContainer Clone()
        {
            EffectContainer effectContainer = new EffectContainer();

            if (this.alphaBiLevelEffect != null)
            {
                effectContainer.alphaBiLevelEffect = (AlphaBiLevelEffect)this.alphaBiLevelEffect.Clone();
            }

            // The flags, the strings and the type are values or immutable, so assigning them
            // directly is enough.
            effectContainer.alphaCeilingEffect = alphaCeilingEffect;
            effectContainer.alphaFloorEffect = alphaFloorEffect;

            if (this.alphaInverseEffect != null)
            {
                effectContainer.alphaInverseEffect = (AlphaInverseEffect)this.alphaInverseEffect.Clone();
            }

            if (this.alphaModulateEffect != null)
            {
                effectContainer.alphaModulateEffect = (AlphaModulateEffect)this.alphaModulateEffect.Clone();
            }

            if (this.alphaModulateFixedEffect != null)
            {
                effectContainer.alphaModulateFixedEffect = (AlphaModulateFixedEffect)this.alphaModulateFixedEffect.Clone();
            }

            if (this.alphaInsetOutsetEffect != null)
            {
                effectContainer.alphaInsetOutsetEffect = (AlphaInsetOutsetEffect)this.alphaInsetOutsetEffect.Clone();
            }

            if (this.alphaReplaceEffect != null)
            {
                effectContainer.alphaReplaceEffect = (AlphaReplaceEffect)this.alphaReplaceEffect.Clone();
            }

            if (this.biLevelEffect != null)
            {
                effectContainer.biLevelEffect = (BiLevelEffect)this.biLevelEffect.Clone();
            }

            if (this.blendEffect != null)
            {
                effectContainer.blendEffect=(BlendEffect)this.blendEffect.Clone();
            }

            if (this.blurEffect != null)
            {
                effectContainer.blurEffect = (BlurEffect)this.blurEffect.Clone();
            }

            if (this.colorChangeEffect != null)
            {
                effectContainer.colorChangeEffect = (ColorChangeEffect)this.colorChangeEffect.Clone();
            }

            if (this.colorReplacement != null)
            {
                effectContainer.colorReplacement = (SolidColorReplacement)this.colorReplacement.Clone();
            }

            if (this.container != null)
            {
                // The nested list is copied with this same method, so the whole nested chain is
                // copied.
                effectContainer.container = (EffectContainer)this.container.Clone();
            }

            if (this.duotoneEffect != null)
            {
                effectContainer.duotoneEffect = (DuotoneEffect)this.duotoneEffect.Clone();
            }

            effectContainer.effectReference = effectReference;

            if (this.fillEffect != null)
            {
                effectContainer.fillEffect = (FillEffect)this.fillEffect.Clone();
            }

            if (this.fillOverlayEffect != null)
            {
                effectContainer.fillOverlayEffect = (FillOverlayEffect)this.fillOverlayEffect.Clone();
            }

            if (this.glowEffect != null)
            {
                effectContainer.glowEffect = (GlowEffect)this.glowEffect.Clone();
            }

            effectContainer.grayScaleEffect = grayScaleEffect;

            if (this.hslEffect != null)
            {
                effectContainer.hslEffect = (HslEffect)this.hslEffect.Clone();
            }

            if (this.innerShadowEffect != null)
            {
                effectContainer.innerShadowEffect = (InnerShadowEffect)this.innerShadowEffect.Clone();
            }

            if (this.luminanceEffect != null)
            {
                effectContainer.luminanceEffect = (LuminanceEffect)this.luminanceEffect.Clone();
            }

            if (this.outerShadowEffect != null)
            {
                effectContainer.outerShadowEffect = (OuterShadowEffect)this.outerShadowEffect.Clone();
            }

            if (this.presetShadow != null)
            {
                effectContainer.presetShadow = (PresetShadow)this.presetShadow.Clone();
            }

            if (this.reflectionEffect != null)
            {
                effectContainer.reflectionEffect = (ReflectionEffect)this.reflectionEffect.Clone();
            }

            if (this.relativeOffsetEffect != null)
            {
                effectContainer.relativeOffsetEffect = (RelativeOffsetEffect)this.relativeOffsetEffect.Clone();
            }

            if (this.softEdgeEffect != null)
            {
                effectContainer.softEdgeEffect = (SoftEdgeEffect)this.softEdgeEffect.Clone();
            }

            if (this.tintEffect != null)
            {
                effectContainer.tintEffect = (TintEffect)this.tintEffect.Clone();
            }

            if (this.transformEffect != null)
            {
                effectContainer.transformEffect = (TransformEffect)this.transformEffect.Clone();
            }

            effectContainer.name = name;
            effectContainer.type = type;

            return effectContainer;
        }

        /// <summary>
        /// Returns a String object that represents the current EffectContainer object.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // None means "not set", so the type attribute is written only for other values.
            if (type != EffectContainerType.None)
            {
                xml += " type=\"" + Conversion.ToString(type) + "\"";
            }

            if (name != null)
            {
                // The name is escaped so that quotes or angle brackets in it cannot break the
                // attribute.
                xml += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Attributes are gathered first so they can be placed inside the opening tag.
            xml = "<a:effectLst" + xml + ">";

            // Children are written in a fixed order: the nested list, then the reference, then the
            // effects in field order. They are not written in the order they were read, so a
            // load-and-save round trip may reorder them.
            if (container != null)
            {
                xml += container.ToString();
            }

            if (effectReference != null)
            {
                // The reference is escaped because it becomes an attribute value.
                xml += "<a:effect ref=\"" + Util.EncodeEscapeCharacters(effectReference) + "\"/>";
            }

            if (alphaBiLevelEffect != null)
            {
                xml += alphaBiLevelEffect.ToString();
            }

            if (alphaCeilingEffect)
            {
                xml += "<a:alphaCeiling/>";
            }

            if (alphaFloorEffect)
            {
                xml += "<a:alphaFloor/>";
            }
            if (alphaInverseEffect != null)
            {
                xml += alphaInverseEffect.ToString();
            }

            if (alphaModulateEffect != null)
            {
                xml += alphaModulateEffect.ToString();
            }

            if (alphaModulateFixedEffect != null)
            {
                xml += alphaModulateFixedEffect.ToString();
            }

            if (alphaInsetOutsetEffect != null)
            {
                xml += alphaInsetOutsetEffect.ToString();
            }

            if (alphaReplaceEffect != null)
            {
                xml += alphaReplaceEffect.ToString();
            }

            if (biLevelEffect != null)
            {
                xml += biLevelEffect.ToString();
            }

            if (blendEffect != null)
            {
                xml += blendEffect.ToString();
            }

            if (blurEffect != null)
            {
                xml += blurEffect.ToString();
            }

            if (colorChangeEffect != null)
            {
                xml += colorChangeEffect.ToString();
            }

            if (colorReplacement != null)
            {
                xml += colorReplacement.ToString();
            }

            if (duotoneEffect != null)
            {
                xml += duotoneEffect.ToString();
            }

            if (fillEffect != null)
            {
                xml += fillEffect.ToString();
            }

            if (fillOverlayEffect != null)
            {
                xml += fillOverlayEffect.ToString();
            }

            if (glowEffect != null)
            {
                xml += glowEffect.ToString();
            }

            if (grayScaleEffect)
            {
                xml += "<a:grayscl/>";
            }

            if (hslEffect != null)
            {
                xml += hslEffect.ToString();
            }

            if (innerShadowEffect != null)
            {
                xml += innerShadowEffect.ToString();
            }

            if (luminanceEffect != null)
            {
                xml += luminanceEffect.ToString();
            }

            if (outerShadowEffect != null)
            {
                xml += outerShadowEffect.ToString();
            }

            if (presetShadow != null)
            {
                xml += presetShadow.ToString();
            }

            if (reflectionEffect != null)
            {
                xml += reflectionEffect.ToString();
            }

            if (relativeOffsetEffect != null)
            {
                xml += relativeOffsetEffect.ToString();
            }

            if (softEdgeEffect != null)
            {
                xml += softEdgeEffect.ToString();
            }

            if (tintEffect != null)
            {
                xml += tintEffect.ToString();
            }

            if (transformEffect != null)
            {
                xml += transformEffect.ToString();
            }


            xml += "</a:effectLst>";

            return xml;
        }

        /// <summary>
        /// Specifies that all pixels with an opacity below the specified opacity shall be completely removed from the shape contents, resulting in shape contents with full alpha or no alpha.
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
        /// Specifies that all pixels with an opacity below some fixed minimum opacity level shall instead be resolved with full opacity.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            // When true, an empty a:alphaCeiling element is written. The flag holds no other data.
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
        /// Specifies that all pixels with an opacity above some fixed minimum opacity level shall instead be resolved with no opacity.
        /// </summary>
        public bool AlphaFloorEffect
        {
            // When true, an empty a:alphaFloor element is written.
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
        /// Specifies that the colors for all pixels in the shape contents shall be inverted.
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
        /// Specifies that the opacity for all pixels in the rendered shape contents shall be modified by multiplying the alpha values by the defined floating point percentage value.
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
        /// Specifies that the opacity for all pixels in the specified shape contents shall be modified by adding the defined fixed percentage to all alpha values.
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
        /// Specifies that the shape contents shall be offset from their original location by the defined amount relative to the original shape’s size.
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
        /// Specifies that the shape contents shall be updated such that all pixels using a certain opacity shall be replaced with the a uniform opacity value.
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
        /// Specifies that all colors used within the specified shape shall be updated such that all colors of below a certain extremity level shall be replaced everywhere by full white.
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
        /// Specifies that the current shape shall have this effect applied to it before the specified effects are applied to it.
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
        /// Specifies the blur effect applied to the shape.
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
        /// Specifies that the specified color within the shape contents shall be changed to a different color.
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
        /// Specifies that the colors of the shape shall be updated such that each color becomes the specified replacement color.
        /// </summary>
        public SolidColorReplacement SolidColorReplacement
        {
            get
            {
                return colorReplacement;
            }
            set
            {
                colorReplacement = value;
            }
        }

        /// <summary>
        /// Specifies the set of effects which make up this set of cascading effects.
        /// </summary>
        public EffectContainer Container
        {
            // Returns the nested effect list, or null when there is none. When set, it is written
            // before all the other children.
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
        /// Specifies that the colors of the contents of the specified shape shall be updated such that each gray scale color shall be replaced with a corresponding color in a gradient two colors.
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
        /// Specifies that fill related properties from the referenced shape shall be paired with a fully specified set of effect properties for the current shape.
        /// </summary>
        public string EffectReference
        {
            // Returns the ref attribute of the effect element, or null when there is none. Null means no
            // effect element is written.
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
        /// Specifies that all colors of the shape contents shall specify alpha values required to result in the specified shape being applied to the background layer contents directly.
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
        /// Specifies a second fill on top of a fill already applied to the shape.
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
        /// Specifies that a blurred version of the shape edge shall be specified to appear behind the specified shape contents.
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
        /// Specifies that the colors used within the shape contents shall be changed such that the shape contents are grayscale in nature instead of their original colors.
        /// </summary>
        public bool GrayScaleEffect
        {
            // When true, an empty a:grayscl element is written.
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
        /// Specifies that all pixels in the original shape contents shall be offset by the specified amount and shall be intersected against the current shape shape to create a specific inner shadowing effect against the current shape contents.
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
        /// Specifies that the specified range of luminance shall be modified using the luminance modulation and luminance offset values to calculate the final luminance value.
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
        /// Specifies that an offset version of the original shape shall have its edges weighted and specified to appear behind the specified shape contents.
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
        /// Specifies that the shape shall have one of a set of predetermined shadow styles applied to it as an outer shadow.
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
        /// Specifies that a mirror style version of the original shape shall have a fading alpha gradient applied to it and be displayed as an effect applied to the specified shape.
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
        /// Specifies that the shape contents shall be offset from their original location by the defined amount relative to the size of the shape contents being affected.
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
        /// Specifies that the edge of the shape contents shall have a feathering effect applied to it.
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
        /// Specifies that the colors used within the shape contents of the shape shall be changed such that the colors of each of the individual color components are tinted towards one color and away from the other, through the use of a specific color interpolation between the two.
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
        /// Specifies that the shape shall be moved, rotated and resized based on the properties of the transformation specified.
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
        /// Specifies the optional unique name for this effect container.
        /// </summary>
        public string Name
        {
            // Returns null when no name is set, and no name attribute is written.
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
        /// Specifies how effects defined in these container is combned at rendering time.
        /// </summary>
        public EffectContainerType Type
        {
            // Stays None unless the markup or a caller sets it. None means no type attribute is
            // written.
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
