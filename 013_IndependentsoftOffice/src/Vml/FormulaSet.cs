/*
 * Collects a VML formulas element as an ordered list of Formula objects. It parses each f child in
 * document order and writes them back inside v:formulas tags. During parsing the reader is handed
 * to the Formula constructor for every f child, which consumes that child before the outer loop
 * moves on. Clone deep-copies each Formula, and the Formulas property exposes the live list for
 * edits.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class FormulaSet : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        private IList<Formula> formulas = new List<Formula>();

        /// <summary>
        /// Initializes a new instance of the FormulaSet class.
        /// </summary>
        public FormulaSet()
        {
        }

        /// <summary>
        /// Expects the reader on the formulas start tag; it ends on the matching end tag, or on the
        /// start tag itself if it is self-closing.
        /// </summary>
        internal FormulaSet(VmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(VmlReader reader)
        {
            while (true)
            {
                // IsStartElement first moves past whitespace and comments to content; an f child
                // in any other namespace is skipped.
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "f")
                    {
                        if (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                        {
                            Formula formula = new Formula(reader);
                            formulas.Add(formula);
                        }
                    }
                }

                // After a Formula is built the reader sits on an f node, so this check fails and
                // Read moves on; an empty <v:formulas/> matches here on the first pass and ends
                // with no formulas.
                if (reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public FormulaSet Clone()
        {
            FormulaSet clone = new FormulaSet();

            foreach (Formula form in formulas)
            {
                // Each Formula is cloned, so editing a formula in the copy leaves the original
                // untouched.
                clone.formulas.Add(form.Clone());
            }

            return clone;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // An empty list still writes both tags, giving <v:formulas></v:formulas>.
            string setString = "<v:formulas>";
                        
            for (int i = 0; i < formulas.Count; i++)
            {
                setString += formulas[i].ToString();
            }

            setString += "</v:formulas>";
            return setString;
        }

        /// <summary>
        /// Gets the formulas of the shape.
        /// </summary>
        public IList<Formula> Formulas
        {
            // There is no setter: callers add or remove formulas through the returned list, which
            // is the same instance that ToString and Clone read.
            get {return formulas;}
        }
    }
}
