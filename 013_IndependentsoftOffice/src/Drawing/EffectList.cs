/*
 * Holds the optional visual effects of a DrawingML effect list and moves them between XML and
 * objects, keeping at most one of each of eight kinds. The internal constructor reads child
 * elements from a reader placed on the list's start element, Clone makes a deep copy, and ToString
 * writes the list back as markup. A null field means that effect is absent: parsing leaves it null
 * when no element matches, and both cloning and writing skip it.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class EffectList
	{
		/// <summary>
		/// Each effect field stays null until a matching child element is parsed or its property is
		/// set, and a null field is not written.
		/// </summary>
		private BlurEffect blurEffect;
        private FillOverlayEffect fillOverlayEffect;
        private GlowEffect glowEffect;		
        private InnerShadowEffect innerShadowEffect;		
        private OuterShadowEffect outerShadowEffect;		
        private PresetShadow presetShadow;		
        private ReflectionEffect reflectionEffect;		
        private SoftEdgeEffect softEdgeEffect;		

		public EffectList()
		{
		}

		/// <summary>
		/// Expects the reader on the effectLst start element and returns with it on that element's
		/// end tag, or still on the element itself when it is empty.
		/// </summary>
		internal EffectList(ReadXmlParameters reader)
		{
			Parse(reader);
		}

	    private void Parse(ReadXmlParameters reader)
 		{
			// Each pass tests the current node against the eight effect names, then checks for the
			// end of the list, then advances one node. Unknown elements, text and whitespace are
			// passed over by that single Read.
			while(true)
			{
				if(reader.XmlReader.LocalName == "blur" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					// A repeated element of the same kind replaces the one read before it, so only
					// the last blur survives. The same holds for every branch below.
					blurEffect = new BlurEffect(reader);
				}
				else if(reader.XmlReader.LocalName == "fillOverlay" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					fillOverlayEffect = new FillOverlayEffect(reader);
				}
				else if(reader.XmlReader.LocalName == "glow" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					glowEffect = new GlowEffect(reader);
				}
				else if(reader.XmlReader.LocalName == "innerShdw" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					innerShadowEffect = new InnerShadowEffect(reader);
				}
				else if(reader.XmlReader.LocalName == "outerShdw" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					outerShadowEffect = new OuterShadowEffect(reader);
				}
				else if(reader.XmlReader.LocalName == "prstShdw" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					presetShadow = new PresetShadow(reader);
				}
				else if(reader.XmlReader.LocalName == "reflection" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					reflectionEffect = new ReflectionEffect(reader);
				}
				else if(reader.XmlReader.LocalName == "softEdge" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					softEdgeEffect = new SoftEdgeEffect(reader);
				}

				// This test runs after the effect checks, so an empty <a:effectLst/> stops on the
				// first pass without reading past it. The name check keeps an end tag with any
				// other name, such as </a:blur>, from ending the list early.
				if(reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{				
					break;
				}

				reader.XmlReader.Read();
			}
		}


		/// <summary>
		/// Copies each present effect through its own Clone, so the copy shares no effect objects
		/// with this list. Absent effects stay null.
		/// </summary>
		public EffectList Clone()
		{
			EffectList clone = new EffectList();

			if(blurEffect != null)
			{
				clone.blurEffect = blurEffect.Clone();
			}

			if(fillOverlayEffect != null)
			{
				clone.fillOverlayEffect = fillOverlayEffect.Clone();
			}

			if(glowEffect != null)
			{
				clone.glowEffect = glowEffect.Clone();
			}

			if(innerShadowEffect != null)
			{
				clone.innerShadowEffect = innerShadowEffect.Clone();
			}

			if(outerShadowEffect != null)
			{
				clone.outerShadowEffect = outerShadowEffect.Clone();
			}

			if(presetShadow != null)
			{
				clone.presetShadow = presetShadow.Clone();
			}

			if(reflectionEffect != null)
			{
				clone.reflectionEffect = reflectionEffect.Clone();
			}

			if(softEdgeEffect != null)
			{
				clone.softEdgeEffect = softEdgeEffect.Clone();
			}

			return clone ;
		}

		/// <summary>
		/// Writes children in a fixed order (blur, fillOverlay, glow, innerShdw, outerShdw,
		/// prstShdw, reflection, softEdge), whatever order they were read in. With every field null
		/// the result is still &lt;a:effectLst&gt;&lt;/a:effectLst&gt;. The a prefix is written
		/// literally and not declared here, so the enclosing markup must bind it.
		/// </summary>
		public override String ToString()
		{
			String xml = "<a:effectLst>";

			if(blurEffect != null)
			{
				xml += blurEffect.ToString();
			}

			if(fillOverlayEffect != null)
			{
				xml += fillOverlayEffect.ToString();
			}

			if(glowEffect != null)
			{
				xml += glowEffect.ToString();
			}

			if(innerShadowEffect != null)
			{
				xml += innerShadowEffect.ToString();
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

			if(softEdgeEffect != null)
			{
				xml += softEdgeEffect.ToString();
			}

			xml += "</a:effectLst>";
			return xml;			
		}
	

		/// <summary>
		/// Gets or sets a blur effect.
		/// </summary>
        public BlurEffect BlurEffect
		{
			get
			{
				return blurEffect;
			}
			// Any value is accepted, and null drops the blur from both the written list and
			// clones.
			set
			{
				blurEffect = value;
			}
		}

		/// <summary>
		/// Gets or sets a fill overlay effect.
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
		/// Gets or sets a glow effect.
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
		/// Gets or sets a inner shadow effect.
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
		/// Gets or sets an outer shadow effect.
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
		/// Gets or sets a preset shadow effect.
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
		/// Gets or sets a reflection effect.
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
		/// Gets or sets a soft edge effect.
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
	}
}
