/*
 * Models the VML v:formulas element as an ordered list of Formula children. Parse collects each
 * v:f child through the Formula constructor, and ToString wraps their output in
 * <v:formulas>…</v:formulas> in list order. Clone copies each formula by calling its own Clone.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
	///<summary>
	///Specifies a set of adjustment values within a shape
	///</summary>
	public class FormulaSet : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
        /// <summary>
        /// The Formulas property returns this live list and has no setter, so callers add or remove
        /// formulas on it directly.
        /// </summary>
        private IList<Formula> formulas = new List<Formula>();

        /// <summary>
        /// Constructor
        /// </summary>
        public FormulaSet()
        {
        }

        internal FormulaSet(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "formulas";

			while (true)
			{
				// Each v:f start element is handed to the Formula constructor, which reads from
				// the reader. The end check below then runs on wherever that leaves the reader,
				// before the next Read.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					Formula formula = new Formula(reader);
					formulas.Add(formula);
				}

				// An empty <v:formulas/> stops on the first pass and yields no formulas.
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

        
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
        }
			
		/// <summary> 
		/// Returns a copy of this object 
		/// </summary>
        public FormulaSet Clone()
		{				
			FormulaSet clone = new FormulaSet();

            foreach (Formula item in formulas)
            {
                // Each formula is cloned, so the two lists share no Formula objects.
                clone.formulas.Add(item.Clone());
            }

            return clone;
        } 

		IVmlElement IVmlElement.Clone()
		{
			return this.Clone();
		}

		IGroupElement IGroupElement.Clone()
		{
			return this.Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return this.Clone();
		}

		/// <summary> 
		/// Returns string representation of this object 
		/// </summary>
		public override string ToString()
		{
            // With no formulas the output is <v:formulas></v:formulas>.
            string xml = "<v:formulas>";

			for (int i = 0; i < formulas.Count; i++)
			{
                xml += formulas[i].ToString();
			}

            xml += "</v:formulas>";
			 
            return xml;
		}
		
        /// <summary>
        /// Specifies an adjustment value within a shape
        /// </summary>
        public IList<Formula> Formulas
        {
            get { return formulas; }
        }
    }
}
