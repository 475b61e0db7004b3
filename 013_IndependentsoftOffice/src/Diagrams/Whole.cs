/*
 * Parses the whole element of a diagram layout, which holds an optional effect DAG, effect list
 * and outline read from DrawingML child elements, and writes them back as dgm:whole markup. Each
 * child parses and serializes itself. This class only records which children are present,
 * deep-copies them in Clone and orders them in ToString.
 */
namespace Independentsoft.Office.Diagrams
{
    public class Whole
    {
        private Office.Drawing.EffectDag effectDag;
        private Office.Drawing.EffectList effectList;
        private Office.Drawing.Outline outline;

        public Whole()
        {
        }

        internal Whole(DataReader reader)
        {
            Char(reader);
        }

        private void Char(DataReader reader)
        {
            // The wrapper is matched in the diagram layout namespace, but its children in the
            // DrawingML main namespace; a child in any other namespace is skipped. A self-closing
            // whole ends the loop at once, leaving all three children null. A repeated child
            // replaces the earlier one.
            while (!(reader.Reader.LocalName == "whole" && reader.Reader.NamespaceURI == Namespace.DiagramLayout && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                if (reader.Reader.LocalName == "effectDag" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    effectDag = new Office.Drawing.EffectDag(reader);
                }
                else if (reader.Reader.LocalName == "effectLst" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    effectList = new Office.Drawing.EffectList(reader);
                }
                else if (reader.Reader.LocalName == "ln" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    outline = new Office.Drawing.Outline(reader);
                }
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Each child that is present is cloned, so the copy holds none of the original's objects,
        /// and null children stay null.
        /// </summary>
        public Whole Clone()
        {
            Whole copy = new Whole();

            if (this.effectDag != null)
            {
                copy.effectDag = this.effectDag.Clone();
            }

            if (this.effectList != null)
            {
                copy.effectList = this.effectList.Clone();
            }

            if (this.outline != null)
            {
                copy.outline = this.outline.Clone();
            }
            return copy;
        }

        public override string ToString()
        {
            // Children are written outline first, then effect list, then effect DAG, and any null
            // one is left out. An empty Whole therefore yields just the opening and closing tags.
            string outputString = "<dgm:whole>";

            if (outline != null)
            {
                outputString += outline.ToString();
            }

            if (effectList != null)
            {
                outputString += effectList.ToString();
            }

            if (effectDag != null)
            {
                outputString += effectDag.ToString();
            }

            outputString += "</dgm:whole>";

            return outputString;
        }

        /// <summary>
        /// Matches only the exact text &lt;dgm:whole. Any other prefix or any extra characters make
        /// it return false.
        /// </summary>
        internal static bool IsWholeStart(string tag)
        {
            if (tag == "<dgm:whole")
            {
                return true;
            }
            return false;
        }

        public Office.Drawing.EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        public Office.Drawing.EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        public Office.Drawing.Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }
    }
}
