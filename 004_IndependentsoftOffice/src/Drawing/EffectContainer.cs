/*
 * Represents a DrawingML effect container (cont) element. It holds one optional instance of each
 * effect kind, three presence-only flags, an effect reference, a name, a container type and a
 * nested container of the same class. Parse records the element's depth, reads the name and type
 * attributes, then walks deeper nodes, handing each recognized effect element to its own class's
 * constructor, and stops on the cont closing tag at the starting depth. Clone copies every set
 * child, recursing into the nested container, and ToString rebuilds the markup in a fixed order.
 * Parse, Clone and ToString each cover the same set of fields, so a new effect kind has to be
 * added to all three.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class EffectContainer
    {
        /// <summary>
        /// None is the no-type state: Parse keeps it when the attribute is missing or empty, and
        /// ToString writes no type attribute for it.
        /// </summary>
        private EffectContainerType type = EffectContainerType.None;
        private AlphaBiLevelEffect alphaBiLevelEffect;
        /// <summary>
        /// alphaCeiling, alphaFloor and grayscl are presence-only: Parse sets the flag when the
        /// element appears, and ToString writes an empty element for true.
        /// </summary>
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
        private SolidColorReplacement solidColorReplacement;
        /// <summary>
        /// Nested cont element, parsed by a recursive constructor call and written first inside
        /// this element by ToString; only one is kept, so a later nested cont replaces an earlier
        /// one.
        /// </summary>
        private EffectContainer container;
        private DuotoneEffect duotoneEffect;
        /// <summary>
        /// Text of the ref attribute of an a:effect child; null when no such child was read.
        /// </summary>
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
        /// <summary>
        /// Value of the name attribute; null when absent, in which case ToString writes no name.
        /// </summary>
        private string name;         

        public EffectContainer()
        {
            
        }

        /// <summary>
        /// Expects the reader on the cont start tag. On return the reader sits on this element's
        /// closing tag, or on the empty element itself, so an enclosing loop can simply call Read
        /// to move on.
        /// </summary>
        internal EffectContainer(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "cont";
            // Depth of the cont element itself; children are deeper, and only a node back at this
            // depth can end the loop, so the closing tag of a nested cont one level down does not
            // stop the outer one.
            int currentDepth = reader.XmlReader.Depth;

            // Attributes are read before the loop while the reader is still on the start tag;
            // after the first Read the current node is a different one.
            name = reader.XmlReader.GetAttribute("name");

            string containerType = reader.XmlReader.GetAttribute("type");

            // The attribute text is turned into the enum by DrawingEnumUtil; an absent or empty
            // attribute keeps None.
            if (containerType != null && containerType.Length > 0)
            {
                type = DrawingEnumUtil.ParseEffectContainerType(containerType);
            }
           
            while (true)
            {
                // Only nodes below the container are matched against effect names; this takes in
                // matching elements at any deeper level, not only direct children.
                if (reader.XmlReader.Depth > currentDepth)
                {
                    // Each branch pairs a DrawingML element name with the field it fills; when the
                    // same effect appears twice, the later one overwrites the earlier.
                    if (reader.XmlReader.LocalName == "alphaBiLevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        alphaBiLevelEffect = new AlphaBiLevelEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "alphaCeiling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        // Nothing inside alphaCeiling is read; only its presence is stored.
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
                        // Recursive parse of a nested container. It returns on that element's
                        // closing tag at its own depth, which is deeper than currentDepth, so the
                        // outer loop goes on.
                        container = new EffectContainer(reader);
                    }
                    else if (reader.XmlReader.LocalName == "duotone" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        duotoneEffect = new DuotoneEffect(reader);
                    }
                    else if (reader.XmlReader.LocalName == "effect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                    {
                        // Only the ref attribute is kept; nothing else of the a:effect element is
                        // read.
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
                        // Stored as a flag, like alphaCeiling and alphaFloor.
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
                else if (reader.XmlReader.Depth == currentDepth && reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    // Stops on the container's own end tag, or at once when the starting element
                    // is self-closing; for example, <a:cont name="x"/> yields only the name.
                    break;
                }

                // Runs after every branch, so the node each sub-parser stopped on is stepped past;
                // the break above is the loop's only break.
                reader.XmlReader.Read();
            }  
        }

        /// <summary>
        /// Builds a copy in which every set effect object is copied through its own Clone, while
        /// flags, the reference string, the name and the type are copied as values; null children
        /// stay null.
        /// </summary>
        public EffectContainer Clone()
        {
            EffectContainer effectContainer = new EffectContainer();

            if (alphaBiLevelEffect != null)
            {
                effectContainer.alphaBiLevelEffect = alphaBiLevelEffect.Clone();
            }

            effectContainer.alphaCeilingEffect = alphaCeilingEffect;
            effectContainer.alphaFloorEffect = alphaFloorEffect;

            if (alphaInverseEffect != null)
            {
                effectContainer.alphaInverseEffect = alphaInverseEffect.Clone();
            }

            if (alphaModulateEffect != null)
            {
                effectContainer.alphaModulateEffect = alphaModulateEffect.Clone();
            }

            if (alphaModulateFixedEffect != null)
            {
                effectContainer.alphaModulateFixedEffect = alphaModulateFixedEffect.Clone();
            }

            if (alphaInsetOutsetEffect != null)
            {
                effectContainer.alphaInsetOutsetEffect = alphaInsetOutsetEffect.Clone();
            }

            if (alphaReplaceEffect != null)
            {
                effectContainer.alphaReplaceEffect = alphaReplaceEffect.Clone();
            }

            if (biLevelEffect != null)
            {
                effectContainer.biLevelEffect = biLevelEffect.Clone();
            }

            if (blendEffect != null)
            {
                effectContainer.blendEffect = blendEffect.Clone();
            }

            if (blurEffect != null)
            {
                effectContainer.blurEffect = blurEffect.Clone();
            }

            if (colorChangeEffect != null)
            {
                effectContainer.colorChangeEffect = colorChangeEffect.Clone();
            }

            if (solidColorReplacement != null)
            {
                effectContainer.solidColorReplacement = solidColorReplacement.Clone();
            }

            // The nested container is copied by calling this same method, so a chain of nested
            // containers is copied to its full depth.
            if (container != null)
            {
                effectContainer.container = container.Clone();
            }

            if (duotoneEffect != null)
            {
                effectContainer.duotoneEffect = duotoneEffect.Clone();
            }

            // Strings are immutable, so sharing the reference text with the copy is enough.
            effectContainer.effectReference = effectReference;

            if (fillEffect != null)
            {
                effectContainer.fillEffect = fillEffect.Clone();
            }

            if (fillOverlayEffect != null)
            {
                effectContainer.fillOverlayEffect = fillOverlayEffect.Clone();
            }

            if (glowEffect != null)
            {
                effectContainer.glowEffect = glowEffect.Clone();
            }

            effectContainer.grayScaleEffect = grayScaleEffect;

            if (hslEffect != null)
            {
                effectContainer.hslEffect = hslEffect.Clone();
            }

            if (innerShadowEffect != null)
            {
                effectContainer.innerShadowEffect = innerShadowEffect.Clone();
            }

            if (luminanceEffect != null)
            {
                effectContainer.luminanceEffect = luminanceEffect.Clone();
            }

            if (outerShadowEffect != null)
            {
                effectContainer.outerShadowEffect = outerShadowEffect.Clone();
            }

            if (presetShadow != null)
            {
                effectContainer.presetShadow = presetShadow.Clone();
            }

            if (reflectionEffect != null)
            {
                effectContainer.reflectionEffect = reflectionEffect.Clone();
            }

            if (relativeOffsetEffect != null)
            {
                effectContainer.relativeOffsetEffect = relativeOffsetEffect.Clone();
            }

            if (softEdgeEffect != null)
            {
                effectContainer.softEdgeEffect = softEdgeEffect.Clone();
            }

            if (tintEffect != null)
            {
                effectContainer.tintEffect = tintEffect.Clone();
            }

            if (transformEffect != null)
            {
                effectContainer.transformEffect = transformEffect.Clone();
            }

            // These plain assignments touch separate fields, so their position in the method does
            // not matter.
            effectContainer.name = name;
            effectContainer.type = type;

            return effectContainer;
        }    

        /// <summary>
        /// Writes &lt;a:cont&gt; with optional type and name attributes, then the nested container,
        /// the effect reference and each set effect in a fixed order, then &lt;/a:cont&gt;. Both
        /// tags are always written, so an empty container gives &lt;a:cont&gt;&lt;/a:cont&gt;. With
        /// only GrayScaleEffect true and an empty nested Container, the result is
        /// &lt;a:cont&gt;&lt;a:cont&gt;&lt;/a:cont&gt;&lt;a:grayscl/&gt;&lt;/a:cont&gt;.
        /// </summary>
        public override string ToString()
        {
            string outherXml = "";

            if (type != EffectContainerType.None)
            {
                // The enum overload of DrawingEnumUtil.ParseEffectContainerType turns the value
                // back into attribute text.
                outherXml += " type=\"" + DrawingEnumUtil.ParseEffectContainerType(type) + "\"";
            }

            if (name != null)
            {
                // Name text goes through Util.EncodeEscapeCharacters before being placed between
                // the quotes.
                outherXml += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            string xml = "<a:cont" + outherXml + ">";

            // The nested container comes first and the effect reference second, ahead of every
            // effect, whatever order they had in the parsed input.
            if (container != null)
            {
                xml += container.ToString();
            }

            if (effectReference != null)
            {
                // Written as a self-closing a:effect carrying only ref, the one attribute Parse
                // reads from that element.
                xml += "<a:effect ref=\"" + Util.EncodeEscapeCharacters(effectReference) + "\" />";
            }

            if (alphaBiLevelEffect != null)
            {
                xml += alphaBiLevelEffect.ToString();
            }

            // Presence-only flags become empty elements.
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

            if (solidColorReplacement != null)
            {
                xml += solidColorReplacement.ToString();
            }

            if (duotoneEffect != null)
            {
                // Each effect object writes its own markup through ToString; this method only
                // decides the order.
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

            // The closing tag is written explicitly, so the element is never self-closed, even
            // with no content.
            xml += "</a:cont>";

            return xml;
        }  

        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            get{return alphaBiLevelEffect;}
            set{alphaBiLevelEffect = value;}
        }

        /// <summary>
        /// Setting true adds an empty alphaCeiling element to ToString's output; false leaves it
        /// out.
        /// </summary>
        public bool AlphaCeilingEffect
        {
            get{return alphaCeilingEffect;}
            set{alphaCeilingEffect = value;}
        }

        public bool AlphaFloorEffect
        {
            get{return alphaFloorEffect;}
            set{alphaFloorEffect = value;}
        }

        public AlphaInverseEffect AlphaInverseEffect
        {
            get{return alphaInverseEffect;}
            set{alphaInverseEffect = value;}
        }

        public AlphaModulateEffect AlphaModulateEffect
        {
            get{return alphaModulateEffect;}
            set{alphaModulateEffect = value;}
        }

        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get{return alphaModulateFixedEffect;}
            set{alphaModulateFixedEffect = value;}
        }

        public AlphaInsetOutsetEffect AlphaInsetOutsetEffect
        {
            get{return alphaInsetOutsetEffect;}
            set{alphaInsetOutsetEffect = value;}
        }

        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get{return alphaReplaceEffect;}
            set{alphaReplaceEffect = value;}
        }

        public BiLevelEffect BiLevelEffect
        {
            get{return biLevelEffect;}
            set{biLevelEffect = value;}
        }

        public BlendEffect BlendEffect
        {
            get{return blendEffect;}
            set{blendEffect = value;}
        }

        public BlurEffect BlurEffect
        {
            get{return blurEffect;}
            set{blurEffect = value;}
        }

        public ColorChangeEffect ColorChangeEffect
        {
            get{return colorChangeEffect;}
            set{colorChangeEffect= value;}
        }

        public SolidColorReplacement SolidColorReplacement
        {
            get{return solidColorReplacement;}
            set{solidColorReplacement = value;}
        }

        /// <summary>
        /// ToString writes this container first inside the outer one, and Clone copies it by
        /// calling Clone on it.
        /// </summary>
        public EffectContainer Container
        {
            get{return container;}
            set{container = value;}
        }

        public DuotoneEffect DuotoneEffect
        {
            get{return duotoneEffect;}
            set{duotoneEffect = value;}
        }

        /// <summary>
        /// Holds only the ref text; null leaves no a:effect element in the output.
        /// </summary>
        public string EffectReference
        {
            get{return effectReference;}
            set{effectReference = value;}
        }

        public FillEffect FillEffect
        {
            get{return fillEffect;}
            set{fillEffect = value;}
        }

        public FillOverlayEffect FillOverlayEffect
        {
            get{return fillOverlayEffect;}
            set{fillOverlayEffect = value;}
        }

        public GlowEffect GlowEffect
        {
            get{return glowEffect;}
            set{glowEffect = value;}
        }

        /// <summary>
        /// True adds &lt;a:grayscl/&gt; to ToString's output.
        /// </summary>
        public bool GrayScaleEffect
        {
            get{return grayScaleEffect;}
            set{grayScaleEffect = value;}
        }

        public InnerShadowEffect InnerShadowEffect
        {
            get{return innerShadowEffect;}
            set{innerShadowEffect = value;}
        }

        public LuminanceEffect LuminanceEffect
        {
            get{return luminanceEffect;}
            set{luminanceEffect = value;}
        }

        public OuterShadowEffect OuterShadowEffect
        {
            get{return outerShadowEffect;}
            set{outerShadowEffect = value;}
        }

        public PresetShadow PresetShadow
        {
            get{return presetShadow;}
            set{presetShadow = value;}
        }

        public ReflectionEffect ReflectionEffect
        {
            get{return reflectionEffect;}
            set{reflectionEffect = value;}
        }

        public RelativeOffsetEffect RelativeOffsetEffect
        {
            get{return relativeOffsetEffect;}
            set{relativeOffsetEffect = value;}
        }

        public SoftEdgeEffect SoftEdgeEffect
        {
            get{return softEdgeEffect;}
            set{softEdgeEffect = value;}
        }

        public TintEffect TintEffect
        {
            get{return tintEffect;}
            set{tintEffect = value;}
        }

        public TransformEffect TransformEffect
        {
            get{return transformEffect;}
            set{transformEffect = value;}
        }

        /// <summary>
        /// Null removes the name attribute from ToString's output.
        /// </summary>
        public string Name
        {
            get{return name;}
            set{name = value;}
        }

        /// <summary>
        /// EffectContainerType.None removes the type attribute from ToString's output.
        /// </summary>
        public EffectContainerType Type
        {
            get{return type;}
            set { type =value;}
        }
    }
}
