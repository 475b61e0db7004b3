using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents an ink target.
	/// </summary>	
	public class InkTarget : Target
	{
        /// <summary>
        /// Null means no spid attribute is written.
        /// </summary>
        private string shapeID;

        /// <summary>
		/// Initializes a new instance of the InkTarget class.
		/// </summary>
		public InkTarget()
        {
        }

        internal InkTarget(InternalXmlReader packagePart)
        {
            Parse(packagePart);
        }

        /// <summary>
        /// Gets or sets the shape associated with this target. 
        /// </summary>
        public string ShapeID
        {
            get { return shapeID; }
            set { shapeID = value; }
        }

        private void Parse(InternalXmlReader packagePart)
        {
            string localName = "inkTgt";
            // Null when the attribute is absent; an empty value is kept as an empty string and is
            // written back as spid="".
            shapeID = packagePart.XmlReader.GetAttribute("spid");

            // Advance to the end of inkTgt, or stay on it if it is self-closing.
            while (!(packagePart.XmlReader.LocalName == localName && packagePart.XmlReader.NamespaceURI == Namespace.P &&
                            (packagePart.XmlReader.NodeType == XmlNodeType.EndElement || packagePart.XmlReader.IsEmptyElement)))
            {
                packagePart.XmlReader.Read();
            }
        }

        /// <summary>
		/// Creates a new deep copy of the ink target.
		/// </summary>
		public InkTarget Clone()
        {
            InkTarget copy = new InkTarget();
            copy.shapeID = shapeID;
            
            return copy;
        }

        /// <summary>
        /// Lets code that holds only the base Target copy this one without knowing its type.
        /// </summary>
        internal override Target CloneTarget()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of the ink target.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (shapeID != null)
            {
                // The ID is encoded before being placed inside the quoted attribute.
                attributes = attributes + " spid=" + "\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(shapeID) + "\"";
            }
            
            return "<p:inkTgt" + attributes + "/>";
        }
    }
}
