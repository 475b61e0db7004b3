using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
    /// Represents parameter. 
	/// </summary>
	public class Parameter
	{
        private ParameterType type = ParameterType.None;
        private string value;

        /// <summary>
        /// Initializes a new instance of the Parameter class.
        /// </summary>
        public Parameter()
        {
        }

        internal Parameter(AttributeReader reader)
        {
            Load(reader);
        }

        /// <summary>
        /// A param element has no child content. The loop only moves the reader to the param end
        /// tag (or stays on a self-closing param) so the caller carries on after it.
        /// </summary>
        private void Load(AttributeReader reader)
        {
            string elementName = "param";

            // val is kept as the raw string and is not parsed, so any value survives a round trip.
            // An absent val stays null and is left out on output.
            value = reader.XmlReader.GetAttribute("val");

            string typeAttribute = reader.XmlReader.GetAttribute("type");
            // An empty or absent type keeps ParameterType.None, which ToString treats as "omit the
            // type attribute".
            if(typeAttribute != null && typeAttribute.Length > 0)
            {
                type = EnumConverter.ParseParameterType(typeAttribute);
            }

            while (true)
            {
                // Stops on the first param end tag, or at once on <param/>, leaving the reader on
                // it.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the Parameter
        /// </summary>
        /// <returns>A copy of the Parameter</returns>
        public Parameter Clone()
        {
            // Both fields are a string and an enum, so a member-by-member copy is a full copy.
            Parameter copy = new Parameter();
            copy.type = type;
            copy.value = value;

            return copy;
        }

        /// <summary>
        /// Returns the XML representation of the Parameter element.
        /// </summary>
        /// <returns>XML representation of the Parameter element</returns>
        public override string ToString()
        {
            string attributes = "";

            if(type != ParameterType.None)
            {
                attributes = attributes + " type=\"" + EnumConverter.ParseParameterType(type) + "\"";
            }

            if (value != null)
            {
                attributes = attributes + " val=\"" + System.Security.SecurityElement.Escape(value) + "\"";
            }

            // Always written as a self-closing element, because Load keeps no child content. A
            // Parameter with nothing set gives "<dgm:param/>".
            return "<dgm:param" + attributes + "/>";
        }

      
        /// <summary>
        /// Gets or sets the type of parameter.
        /// </summary>
        public ParameterType Type
        {
            get { return type; }
            set { type = value; }
        }    
       
        /// <summary>
        /// Gets or sets the value of the parameter. 
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
	}
}
