using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
	/// Rare variation of EffectContainer. It uses a static ordering scheme instead of the EffectContainer allowing the user to define their own order for applying effects.
	/// </summary>
    public class EffectList
    {
        private BlurEffect blurEffect = null;
        private FillOverlayEffect fillOverlayEffect = null;
        private GlowEffect glowEffect = null;
        private InnerShadowEffect innerShadowEffect = null;
        private OuterShadowEffect outerShadowEffect = null;
        private PresetShadow presetShadow = null;
        private ReflectionEffect reflectionEffect = null;
        private SoftEdgeEffect softEdgeEffect = null;

        /// <summary>
        /// Creates a new instance of the EffectList class.
        /// </summary>
        public EffectList()
        {

        }

        /// <summary>
        /// Reads the effectLst element the reader is positioned on. Parse advances the reader to
        /// the matching end tag.
        /// </summary>
        internal EffectList(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Unlike EffectDag, this does not record the depth. It stops at the first effectLst end
        /// tag or empty tag with the matching name. Any element of another name is skipped without
        /// error.
        /// </summary>
        private void Parse(InternalXmlReader reader )
        {
            const string ELEMENT_NAME = "effectLst";

            // The loop starts on the effectLst tag itself. That tag matches no branch, so the
            // first pass only checks whether the element is empty.
            do
            {
                // When the same element appears more than once, the last occurrence wins, because
                // each field holds only one effect.
                if (reader.XmlReader.LocalName == "blur" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    blurEffect = new BlurEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "fillOverlay" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    fillOverlayEffect = new FillOverlayEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "glow" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    glowEffect = new GlowEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "innerShdw" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    innerShadowEffect = new InnerShadowEffect(reader);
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
                else if (reader.XmlReader.LocalName == "softEdge" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    softEdgeEffect = new SoftEdgeEffect(reader);
                }

                // A self-closing effectLst ends the loop on its opening tag. Without the
                // IsEmptyElement test, Read would move past it into the following markup.
                if (reader.XmlReader.LocalName == ELEMENT_NAME && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // The Read result is not checked. Input that ends before the closing tag keeps the
                // loop running.
                reader.XmlReader.Read();

            } while (true);
        }

        /// <summary>
        /// Returns a deep copy of this object.
        /// </summary>
        /// <returns>Copied object.</returns>
        public EffectList Clone()
        {
            EffectList copy = new EffectList();

            if (blurEffect != null)
            {
                copy.blurEffect = blurEffect.Clone();
            }

            if (fillOverlayEffect != null)
            {
                copy.fillOverlayEffect = fillOverlayEffect.Clone();
            }

            if (glowEffect != null)
            {
                copy.glowEffect = glowEffect.Clone();
            }

            if (innerShadowEffect != null)
            {
                copy.innerShadowEffect = innerShadowEffect.Clone();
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

            if (softEdgeEffect != null)
            {
                copy.softEdgeEffect = softEdgeEffect.Clone();
            }

            return copy;
        }

        /// <summary>
		/// Returns string that represents current object.
		/// </summary>
        public override string ToString()
        {
            string tmp = "<a:effectLst>";

            if (blurEffect != null)
            {
                tmp += blurEffect.ToString();
            }

            if (fillOverlayEffect != null)
            {
                tmp += fillOverlayEffect.ToString();
            }

            if (glowEffect != null)
            {
                tmp += glowEffect.ToString();
            }

            if (innerShadowEffect != null)
            {
                tmp += innerShadowEffect.ToString();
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

            if (softEdgeEffect != null)
            {
                tmp += softEdgeEffect.ToString();
            }

            tmp += "</a:effectLst>";

            return tmp;
        }

        /// <summary>
        /// Specifies the blur effect to apply to a shape. A blurred shape has copies of its edges repeatedly added and subtracted from itself with increasing offsets to diffuse its color and alpha around its edges. The amount of blurring is specified using a standard deviation.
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
        /// Specifies the effect where a fill is blended with the colors of a shape.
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
        /// Specifies the effect of expanding or contracting a rendering of a shape’s geomentry into a halo around its geometry.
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
        /// Specifies the inner shadow which shades the inside edge of a shape.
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
        /// Specifies the outer shadow shades the outer edges of a shape.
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
        /// Specifies the preset effect shadow.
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
        /// Specified the reflection effect.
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
        /// Specifies the effect of feathering, blurs, or feathers out the alpha channel of a rendering of a shape’s geometry.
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
