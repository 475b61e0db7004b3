/*
 * Holds the background formatting of a diagram element: at most one instance of each of eight fill
 * and effect kinds from the DrawingML main namespace. Parsing reads a bg element in the diagram
 * namespace and sets whichever members appear. ToString writes the members back inside dgm:bg in a
 * fixed order, and Clone deep-copies the members that are not null. IsEmpty lets a caller
 * recognise the output of an instance with nothing set. The members do not depend on each other,
 * so several fill kinds can be set together, and all of them are written.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class BackgroundFormatting
    {
        /// <summary>
        /// Each member stays null until it is parsed or assigned; a null member is left out of the
        /// output.
        /// </summary>
        private PictureFill pictureFill;
        private EffectDag effectDag;
        private EffectList effectList;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private NoFill noFill;
        private PatternFill patternFill;
        private SolidFill solidFill;

        public BackgroundFormatting()
        {
        }

        internal BackgroundFormatting(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts on the bg start tag and reads forward. Each recognised child start tag in the
        /// DrawingML main namespace goes to the reader constructor of the matching type. grpFill
        /// and noFill are created without the reader, so nothing inside them is read. If the same
        /// child appears twice, the second replaces the first. The loop ends at the bg end tag, or
        /// at once for a self-closing bg, whose start tag passes the exit test.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "bg";

            while (true)
            {
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectDag = new EffectDag(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectList = new EffectList(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }

                // The exit test requires the diagram namespace, so an element named bg in the
                // DrawingML namespace does not end parsing.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each member that is not null is copied through its own Clone; null members stay null in
        /// the copy.
        /// </summary>
        public BackgroundFormatting Clone()
        {
            BackgroundFormatting item = new BackgroundFormatting();

            if (this.pictureFill != null)
            {
                item.pictureFill = pictureFill.Clone();
            }

            if (this.effectDag != null)
            {
                item.effectDag = effectDag.Clone();
            }

            if (this.effectList != null)
            {
                item.effectList = effectList.Clone();
            }

            if (this.gradientFill != null)
            {
                item.gradientFill = gradientFill.Clone();
            }

            if (this.groupFill != null)
            {
                item.groupFill = groupFill.Clone();
            }

            if (this.noFill != null)
            {
                item.noFill = noFill.Clone();
            }

            if (this.patternFill != null)
            {
                item.patternFill = patternFill.Clone();
            }

            if (this.solidFill != null)
            {
                item.solidFill = solidFill.Clone();
            }

            return item;
        }

        public override string ToString()
        {
            // The output order is fixed and does not follow the input order: noFill, solidFill,
            // gradFill, blipFill, pattFill, grpFill, the effect list, then the effect DAG. For
            // example, a parsed bg with effectLst before solidFill is written with solidFill
            // first.
            string element = "<dgm:bg>";

            if (noFill != null)
            {
                element += noFill.ToString();
            }
            if (solidFill != null)
            {
                element += solidFill.ToString();
            }
            if (gradientFill != null)
            {
                element += gradientFill.ToString();
            }
            if (pictureFill != null)
            {
                element += pictureFill.ToString();
            }
            if (patternFill != null)
            {
                element += patternFill.ToString();
            }
            if (groupFill != null)
            {
                element += groupFill.ToString();
            }
            if (effectList != null)
            {
                element += effectList.ToString();
            }
            if (effectDag != null)
            {
                element += effectDag.ToString();
            }

            // When every member is null the result is exactly <dgm:bg></dgm:bg>, the string
            // IsEmpty tests for.
            element += "</dgm:bg>";

            return element;
        }

        /// <summary>
        /// Checks a string produced by ToString, not the instance itself. Any other string counts
        /// as not empty, including a self-closing &lt;dgm:bg/&gt; or one with different spacing.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<dgm:bg></dgm:bg>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The setters replace the member directly; assigning null removes that child from the
        /// output.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        public EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

    }
}
