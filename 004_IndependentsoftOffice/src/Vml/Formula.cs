using System.Xml;

namespace Independentsoft.Office.Vml
{
	///<summary>
	///Specifies an adjustment value within a shape
	///</summary>
	public class Formula
	{
        private string equation;

        /// <summary>
        /// Constructor
        /// </summary>
        public Formula()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="equation">The calculation equation</param>
        public Formula(string equation)
        {
            this.equation = equation;
        }

        /// <summary>
        /// Reads the eqn attribute and then advances to the end of the v:f element.
        /// </summary>
        internal Formula(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A missing eqn leaves the equation null, and ToString then writes a bare element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "f";
            equation = reader.XmlReader.GetAttribute("eqn");

			while (true)
			{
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
    
        /// <summary> 
        /// Returns a copy of this object 
        /// </summary>
        public Formula Clone()
		{				
			Formula clone = new Formula();
			clone.equation = equation;
			 
            return clone;
        }
        
        /// <summary> 
        /// Returns string representation of this object 
        /// </summary>
        public override string ToString()
        {
            // The equation is escaped so quotes and angle brackets in it cannot break the
            // attribute.
            string xml = "";

            if (equation != null)
            {
                xml += " eqn=\"" + Util.EncodeEscapeCharacters(equation) + "\"";
            }

            return "<v:f" + xml +  "/>";
		}

        public string Equation
        {
            get { return equation; }
            set { equation = value; }
        }
    }
}
