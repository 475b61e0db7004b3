/*
 * Holds the background formatting of a diagram element as eight optional parts, six fills and two
 * effect containers, each null until parsed or assigned. The internal constructor walks the child
 * elements from the reader and stores each recognized one in its field. Clone copies every
 * non-null part through that part's own Clone, and ToString writes the non-null parts between
 * fixed opening and closing fragments. Nothing makes the fills exclusive: setting one property
 * leaves the others as they are, and every non-null part is written.
 */
namespace Independentsoft.Office.Diagrams
{
    public class BackgroundFormatting
    {
        /// <summary>
        /// A null part means the part is absent; Clone and ToString skip it.
        /// </summary>
        private Drawing.PictureFill pictureFill;

        private Drawing.EffectDag effectDag;

        private Drawing.EffectList effectList;

        private Drawing.GradientFill gradientFill;

        private Drawing.GroupFill groupFill;

        private Drawing.NoFill noFill;

        private Drawing.PatternFill patternFill;

        private Drawing.SolidFill solidFill;

        public Drawing.PictureFill PictureFill
        {
            get
            {
                return pictureFill;
            }

            set
            {
                pictureFill = value;
            }
        }

        public Drawing.EffectDag EffectDag
        {
            get
            {
                return effectDag;
            }

            set
            {
                effectDag = value;
            }
        }

        public Drawing.EffectList EffectList
        {
            get
            {
                return effectList;
            }

            set
            {
                effectList = value;
            }
        }

        public Drawing.GradientFill GradientFill
        {
            get
            {
                return gradientFill;
            }

            set
            {
                gradientFill = value;
            }
        }

        public Drawing.GroupFill GroupFill
        {
            get
            {
                return groupFill;
            }

            set
            {
                groupFill = value;
            }
        }

        public Drawing.NoFill NoFill
        {
            get
            {
                return noFill;
            }

            set
            {
                noFill = value;
            }
        }

        public Drawing.PatternFill PatternFill
        {
            get
            {
                return patternFill;
            }

            set
            {
                patternFill = value;
            }
        }

        public Drawing.SolidFill SolidFill
        {
            get
            {
                return solidFill;
            }

            set
            {
                solidFill = value;
            }
        }

        public BackgroundFormatting()
        {
        }

        internal BackgroundFormatting(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            string elementName = jv.vtr(101814);

            // The else-if chain tests the current node against eight child element names, all in
            // one namespace, so at most one branch runs per pass. If the same child appears twice,
            // the later one replaces the earlier.
            while (true)
            {
                if (reader.wat.LocalName == jv.vtr(114009) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    pictureFill = new Drawing.PictureFill(reader);
                }
                else if (reader.wat.LocalName == jv.vtr(114000) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    effectDag = new Drawing.EffectDag(reader);
                }
                else if (reader.wat.LocalName == jv.vtr(113966) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    effectList = new Drawing.EffectList(reader);
                }
                else if (reader.wat.LocalName == jv.vtr(113956) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    gradientFill = new Drawing.GradientFill(reader);
                }
                else if (reader.wat.LocalName == jv.vtr(113971) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    // Group fill and no fill are built with parameterless constructors that do not
                    // take the reader, so only the element's presence is recorded and none of its
                    // content is read here.
                    groupFill = new Drawing.GroupFill();
                }
                else if (reader.wat.LocalName == jv.vtr(113931) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    noFill = new Drawing.NoFill();
                }
                else if (reader.wat.LocalName == jv.vtr(113932) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    patternFill = new Drawing.PatternFill(reader);
                }
                else if (reader.wat.LocalName == jv.vtr(113939) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    solidFill = new Drawing.SolidFill(reader);
                }

                // The end test uses a different namespace constant from the child tests. The loop
                // stops on this element's end tag, or on the first pass if the element is empty,
                // which leaves every part null.
                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(84314) && (reader.wat.NodeType == System.Xml.XmlNodeType.EndElement || reader.wat.IsEmptyElement))
                {
                    break;
                }

                reader.wat.Read();
            }
        }

        /// <summary>
        /// The copy has exactly the same set of non-null parts, each produced by that part's Clone.
        /// </summary>
        public BackgroundFormatting Clone()
        {
            BackgroundFormatting formatting = new BackgroundFormatting();

            if (pictureFill != null)
            {
                formatting.pictureFill = pictureFill.Clone();
            }

            if (effectDag != null)
            {
                formatting.effectDag = effectDag.Clone();
            }

            if (effectList != null)
            {
                formatting.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                formatting.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                formatting.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                formatting.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                formatting.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                formatting.solidFill = solidFill.Clone();
            }

            return formatting;
        }

        public override string ToString()
        {
            // Parts are written in a fixed order, whatever order they were parsed or set in: first
            // no, solid, gradient, picture, pattern and group fill, then effect list and effect
            // DAG.
            string text = jv.vtr(189016);

            if (noFill != null)
            {
                text += noFill.ToString();
            }

            if (solidFill != null)
            {
                text += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                text += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                text += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                text += patternFill.ToString();
            }

            if (groupFill != null)
            {
                text += groupFill.ToString();
            }

            if (effectList != null)
            {
                text += effectList.ToString();
            }

            if (effectDag != null)
            {
                text += effectDag.ToString();
            }

            text += jv.vtr(189015);

            return text;
        }

        /// <summary>
        /// Returns true only when the given name equals one fixed constant under the string ==
        /// operator, so the match is exact and case-sensitive.
        /// </summary>
        internal static bool ney(string name)
        {
            return name == jv.vtr(188973);
        }
    }
}
