/*
 * Holds the optional image effects of a DrawingML effectDag element, one field per effect kind,
 * and turns them back into markup. The internal constructor calls Parse, which reads the name and
 * type attributes and then walks the child elements, filling the matching field for each
 * recognised drawing-namespace child. Clone copies every field into a new instance, calling each
 * effect's own Clone. ToString writes the effectDag element with the container and effect
 * reference first and the remaining effects in a fixed order after them. Three effects
 * (alphaCeiling, alphaFloor, grayscl) carry no data and are kept as booleans; all other effects
 * are objects, and null means absent.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class EffectDag
    {		
		/// <summary>
		/// Each effect kind has one slot, so a second child element of the same kind replaces the
		/// first during parsing. A null slot is skipped by ToString and by Clone.
		/// </summary>
		private AlphaBiLevelEffect alphaBiLevelEffect;
		/// <summary>
		/// For these boolean effects, true means the empty element was present when parsed and will
		/// be written back as an empty element. False means it is omitted.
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
		/// This is the nested container read from a cont child. ToString writes it before every
		/// other effect, whatever its place in the parsed input.
		/// </summary>
		private EffectContainer container;
		private DuotoneEffect duotoneEffect;
		/// <summary>
		/// This is the value of the ref attribute of an effect child. Null means no effect element
		/// is written.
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
        /// Null means the name attribute is left out of the output. An empty string is still
        /// written, as name="".
        /// </summary>
        private string name;
        /// <summary>
        /// The default None marks the type as unset, and ToString then writes no type attribute.
        /// Parse changes it only when a non-empty type attribute is present.
        /// </summary>
        private EffectContainerType type = EffectContainerType.None;

        /// <summary>
        /// Creates an empty effectDag: all effect slots are null, the boolean effects are false,
        /// name is null and type is None. ToString on this instance yields only the opening and
        /// closing tags.
        /// </summary>
        public EffectDag()
        {
        }

        /// <summary>
        /// The reader must sit on the effectDag start element. Parse takes the attributes from the
        /// current node and records its depth to know when the element ends.
        /// </summary>
        internal EffectDag(OfficeXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes first, while the reader is still on the effectDag node. It then
        /// advances node by node, dispatching each deeper start element on its local name. It stops
        /// at this element's end tag, or right away if the element is empty.
        /// </summary>
        private void Parse(OfficeXmlReader reader)
        {
            // The name is compared with the current node at the starting depth to find where this
            // element closes.
            string localName = "effectDag";
            // The starting depth separates descendants (deeper) from the element's own closing
            // node (same depth).
            int depth = reader.xmlReader.Depth;

            // When the attribute is absent, GetAttribute returns null, so Name stays null and
            // ToString later omits the name attribute.
            Name = reader.xmlReader.GetAttribute("name");
            string typeValue = reader.xmlReader.GetAttribute("type");

            // A missing or empty type attribute leaves the field at None, so that case is never
            // passed to the enum parser.
            if (typeValue != null && typeValue.Length > 0)
            {
                type = Util.EnumHelper.ParseEffectContainerType(typeValue);
            }

            // The loop has no counter. It ends only through the break below, when the closing node
            // of this effectDag is reached.
            while (true)
            {
                // Only nodes deeper than the effectDag itself are considered as effects. This
                // keeps the element's own start and end nodes out of the dispatch.
                if (reader.xmlReader.Depth > depth)
                {
                    // Each branch requires the drawing namespace and a start element, so end tags
                    // of child effects and same-named elements from other namespaces fall through.
                    // Children with unrecognised names are passed over without error.
                    if (reader.xmlReader.LocalName == "alphaBiLevel" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // The child effect's constructor receives the shared reader and reads that
                        // child's own content from it.
                        alphaBiLevelEffect = new AlphaBiLevelEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "alphaCeiling" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // Presence alone sets the flag. Any attributes or content of this element
                        // are not read.
                        alphaCeilingEffect = true;
                    }
                    else if (reader.xmlReader.LocalName == "alphaFloor" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // Like alphaCeiling, presence alone sets this flag and nothing inside the
                        // element is read.
                        alphaFloorEffect = true;
                    }
                    else if (reader.xmlReader.LocalName == "alphaInv" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        alphaInverseEffect = new AlphaInverseEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "alphaMod" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        alphaModulateEffect = new AlphaModulateEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "alphaModFix" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        alphaModulateFixedEffect = new AlphaModulateFixedEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "alphaOutset" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        alphaInsetOutsetEffect = new AlphaInsetOutsetEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "alphaRepl" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        alphaReplaceEffect = new AlphaReplaceEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "biLevel" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        biLevelEffect = new BiLevelEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "blend" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        blendEffect = new BlendEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "blur" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        blurEffect = new BlurEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "clrChange" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        colorChangeEffect = new ColorChangeEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "clrRepl" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        solidColorReplacement = new SolidColorReplacement(reader);
                    }
                    else if (reader.xmlReader.LocalName == "cont" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // The cont child becomes an EffectContainer, read from the same reader.
                        // Its position in the input does not affect where ToString writes it.
                        container = new EffectContainer(reader);
                    }
                    else if (reader.xmlReader.LocalName == "duotone" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        duotoneEffect = new DuotoneEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "effect" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // The ref attribute of this element is stored as the reference. ToString
                        // writes the reference back as a ref attribute, not as text.
                        effectReference = reader.xmlReader.GetAttribute("ref");
                    }
                    else if (reader.xmlReader.LocalName == "fill" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        fillEffect = new FillEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "fillOverlay" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        fillOverlayEffect = new FillOverlayEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "glow" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        glowEffect = new GlowEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "grayscl" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // Grayscale is a data-free effect: meeting the start element just sets the
                        // flag.
                        grayScaleEffect = true;
                    }
                    else if (reader.xmlReader.LocalName == "hsl" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        hslEffect = new HslEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "innerShdw" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        innerShadowEffect = new InnerShadowEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "lum" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        luminanceEffect = new LuminanceEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "outerShdw" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        outerShadowEffect = new OuterShadowEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "prstShdw" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        presetShadow = new PresetShadow(reader);
                    }
                    else if (reader.xmlReader.LocalName == "reflection" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        reflectionEffect = new ReflectionEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "relOff" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        relativeOffsetEffect = new RelativeOffsetEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "softEdge" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        softEdgeEffect = new SoftEdgeEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "tint" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        tintEffect = new TintEffect(reader);
                    }
                    else if (reader.xmlReader.LocalName == "xfrm" && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace && reader.xmlReader.IsStartElement())
                    {
                        // The xfrm child is the last recognised name. Any other drawing-namespace
                        // child at this depth matches no branch and is dropped from the model.
                        transformEffect = new TransformEffect(reader);
                    }
                }

                // At the starting depth with the effectDag name, the node is either the opening
                // tag or the closing tag of this element.
                if (reader.xmlReader.Depth == depth && reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == LibraryVariables.drawingNamespace)
                {
                    // The IsEmptyElement test covers a self-closing effectDag, which has no
                    // separate end tag. Without it, the loop would read past the element. For
                    // example, "<a:effectDag/>" stops on the first pass with every slot still
                    // empty.
                    if (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advance one node. Child constructors called above also move this shared reader,
                // so the next check starts wherever they left it.
                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a deep copy. Every non-null effect object is copied through its own Clone, so
        /// editing an effect on the copy leaves the source unchanged. Null slots need no work
        /// because the new instance starts with them null.
        /// </summary>
        public EffectDag Clone()
        {
            EffectDag effectDag = new EffectDag();

            if (alphaBiLevelEffect != null)
            {
                effectDag.alphaBiLevelEffect = alphaBiLevelEffect.Clone();
            }

            // Booleans are value types, so plain assignment gives the copy its own independent
            // flags.
            effectDag.alphaCeilingEffect = alphaCeilingEffect;
            effectDag.alphaFloorEffect = alphaFloorEffect;            

            if (alphaInverseEffect != null)
            {
                effectDag.alphaInverseEffect = alphaInverseEffect.Clone();
            }

            if (alphaModulateEffect != null)
            {
                effectDag.alphaModulateEffect = alphaModulateEffect.Clone();
            }

            if (alphaModulateFixedEffect != null)
            {
                effectDag.alphaModulateFixedEffect = alphaModulateFixedEffect.Clone();
            }

            if (alphaInsetOutsetEffect != null)
            {
                effectDag.alphaInsetOutsetEffect = alphaInsetOutsetEffect.Clone();
            }

            if (alphaReplaceEffect != null)
            {
                effectDag.alphaReplaceEffect = alphaReplaceEffect.Clone();
            }

            if (biLevelEffect != null)
            {
                effectDag.biLevelEffect = biLevelEffect.Clone();
            }

            if (blendEffect != null)
            {
                effectDag.blendEffect = blendEffect.Clone();
            }

            if (blurEffect != null)
            {
                effectDag.blurEffect = blurEffect.Clone();
            }

            if (colorChangeEffect != null)
            {
                effectDag.colorChangeEffect = colorChangeEffect.Clone();
            }

            if (solidColorReplacement != null)
            {
                effectDag.solidColorReplacement = solidColorReplacement.Clone();
            }            

            if (container != null)
            {
                effectDag.container = container.Clone();
            }

            if (duotoneEffect != null)
            {
                effectDag.duotoneEffect = duotoneEffect.Clone();
            }

            // Strings cannot be changed in place, so sharing the same reference between source and
            // copy cannot let one affect the other.
            effectDag.effectReference = effectReference;

            if (fillEffect != null)
            {
                effectDag.fillEffect = fillEffect.Clone();
            }

            if (fillOverlayEffect != null)
            {
                effectDag.fillOverlayEffect = fillOverlayEffect.Clone();
            }

            if (glowEffect != null)
            {
                effectDag.glowEffect = glowEffect.Clone();
            }

            effectDag.grayScaleEffect = grayScaleEffect;

            if (hslEffect != null)
            {
                effectDag.hslEffect = hslEffect.Clone();
            }

            if (innerShadowEffect != null)
            {
                effectDag.innerShadowEffect = innerShadowEffect.Clone();
            }

            if (luminanceEffect != null)
            {
                effectDag.luminanceEffect = luminanceEffect.Clone();
            }

            if (outerShadowEffect != null)
            {
                effectDag.outerShadowEffect = outerShadowEffect.Clone();
            }

            if (presetShadow != null)
            {
                effectDag.presetShadow = presetShadow.Clone();
            }

            if (reflectionEffect != null)
            {
                effectDag.reflectionEffect = reflectionEffect.Clone();
            }

            if (relativeOffsetEffect != null)
            {
                effectDag.relativeOffsetEffect = relativeOffsetEffect.Clone();
            }

            if (softEdgeEffect != null)
            {
                effectDag.softEdgeEffect = softEdgeEffect.Clone();
            }

            if (tintEffect != null)
            {
                effectDag.tintEffect = tintEffect.Clone();
            }

            if (transformEffect != null)
            {
                effectDag.transformEffect = transformEffect.Clone();
            }                        

            // The name is handled the same way as the reference. A null name stays null, so the
            // copy also omits the attribute.
            effectDag.name = name;            

            // The type is an enum value and is copied directly, including the None default.
            effectDag.type = type;            
            
            return effectDag;
        }

        /// <summary>
        /// Builds the markup by appending strings, using the "a:" prefix without declaring a
        /// namespace, so the enclosing markup must bind that prefix. Each effect object writes its
        /// own element through its ToString. Output order is fixed by this method: container,
        /// reference, then the other effects. It can therefore differ from the order in which the
        /// children were parsed.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:effectDag";

            // None means unset, so no type attribute is written. Any other value is turned into
            // its attribute text by EnumHelper.GetValue.
            if (type != EffectContainerType.None)
            {
                xml += " type=\"" + Util.EnumHelper.GetValue(type) + "\"";
            }            

            // Only null suppresses the attribute. An empty name gives name="", and other names are
            // passed through EncodeCharacters before being quoted.
            if (name != null)
            {
                xml += " name=\"" + Util.StringHelper.EncodeCharacters(name) + "\"";
            }                        

            // The element always gets separate open and close tags. With nothing set, the result
            // is "<a:effectDag></a:effectDag>", never a self-closing tag.
            xml += ">";

            // Writing the container first means a parse-then-write round trip moves a cont child
            // ahead of effects that came before it in the input.
            if (container != null)
            {			
			    xml += container.ToString();
            }

            if (effectReference != null)
            {
                // The reference is written as the ref attribute of a self-closing effect element,
                // encoded the same way as the name.
                xml += "<a:effect ref=\"" + Util.StringHelper.EncodeCharacters(effectReference) + "\" />";
            }

			if(alphaBiLevelEffect != null)
			{			
				xml += alphaBiLevelEffect.ToString();
			}

			// The boolean effects are written as empty elements with no attributes. Any attributes
			// they had in the input were not kept.
			if(alphaCeilingEffect)
            {
				xml += "<a:alphaCeiling />";
			}

			if (alphaFloorEffect) 
            {			
				xml += "<a:alphaFloor />";
			}

			// From here, each non-null effect appends its own element in the order of these
			// checks. That order, not the input order, decides the output.
			if(alphaInverseEffect != null)
			{			
				xml += alphaInverseEffect.ToString();
			}

			if(alphaModulateEffect != null)
			{			
				xml += alphaModulateEffect.ToString();
			}

			if(alphaModulateFixedEffect != null)
			{			
				xml += alphaModulateFixedEffect.ToString();
			}

			if(alphaInsetOutsetEffect != null)
			{			
				xml += alphaInsetOutsetEffect.ToString();
			}

			if(alphaReplaceEffect != null)
			{			
				xml += alphaReplaceEffect.ToString();
			}

			if(biLevelEffect != null)
			{			
				xml += biLevelEffect.ToString();
			}

			if(blendEffect != null)
			{			
				xml += blendEffect.ToString();
			}

			if(blurEffect != null)
			{			
				xml += blurEffect.ToString();
			}
		
			if(colorChangeEffect != null)
			{			
				xml += colorChangeEffect.ToString();
			}
		
			if(solidColorReplacement != null)
			{			
				xml += solidColorReplacement.ToString();
			}
			
			if(duotoneEffect != null)
			{			
				xml += duotoneEffect.ToString();
			}

			if(fillEffect != null)
			{			
				xml += fillEffect.ToString();
			}

			if(fillOverlayEffect != null)
			{			
				xml += fillOverlayEffect.ToString();
			}

			if(glowEffect != null)
			{			
				xml += glowEffect.ToString();
			}

			// Grayscale is written between glow and hsl. That matches where the parse branches
			// list it, not necessarily where it appeared in the source.
			if(grayScaleEffect)
			{
				xml += "<a:grayscl />";
			}

			if(hslEffect != null)
			{			
				xml += hslEffect.ToString();
			}

			if(innerShadowEffect != null)
			{			
				xml += innerShadowEffect.ToString();
			}

			if(luminanceEffect != null)
			{			
				xml += luminanceEffect.ToString();
			}

			if(outerShadowEffect != null)
			{			
				xml += outerShadowEffect.ToString();
			}

			if(presetShadow != null)
			{			
				xml += presetShadow.ToString();
			}

			if(reflectionEffect != null)
			{			
				xml += reflectionEffect.ToString();
			}

			if(relativeOffsetEffect != null)
			{			
				xml += relativeOffsetEffect.ToString();
			}

			if(softEdgeEffect != null)
			{			
				xml += softEdgeEffect.ToString();
			}

			if(tintEffect != null)
			{			
				xml += tintEffect.ToString();
			}
			
			if(transformEffect != null)
			{			
				xml += transformEffect.ToString();
			}

		    // The closing tag is always written, so the result is one balanced element, whatever
		    // set of effects is present.
		    xml += "</a:effectDag>";

	    	return xml;
        }		

		/// <summary>
		/// Assigning null removes the effect: ToString skips it and Clone leaves the copy's slot
		/// null.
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
		/// Setting true makes ToString write an empty alphaCeiling element. Setting false removes
		/// it.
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
        /// Works like AlphaCeilingEffect: true writes an empty alphaFloor element, false omits it.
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
		/// A container set here is written before all other effects and deep-copied by Clone. Null
		/// removes the cont element from the output.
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
		/// This is written as the ref attribute of an effect element. It is taken from that
		/// element's ref attribute during parsing.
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
		/// The fill effect is written after duotone and before fillOverlay. Assigning null drops it
		/// from the markup.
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
		/// True writes an empty grayscl element. This effect has no settings beyond its presence.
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
		/// The preset shadow is independent of the inner and outer shadow slots. All three can be
		/// set at once, and each is written as its own element.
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
		/// The transform effect is written last among the effects, just before the closing
		/// effectDag tag.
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
        /// Null omits the name attribute. Parse sets this from the element's name attribute,
        /// leaving it null when that attribute is missing.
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
        /// Setting None removes the type attribute from the output. Any other value is written
        /// through EnumHelper.GetValue.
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
