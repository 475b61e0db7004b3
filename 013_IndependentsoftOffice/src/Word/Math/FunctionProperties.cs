using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Represents the behavior of the <func> function type property element.
	/// </summary>
	public class FunctionProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == new FunctionProperties().ToString();
		}

		ControlProperties controlProperties = new ControlProperties();
		
		/// <summary>
		/// Initializes a new instance of the FunctionProperties class.
		/// </summary>
		public FunctionProperties()
		{
		}

		internal FunctionProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
        {
			// Stops on the funcPr end tag or at once on a self-closing funcPr, leaving the reader
			// on that element.
			while (!(reader.XmlReader.LocalName == "funcPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.LocalName == "funcPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsEmptyElement))
            {

				if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					// Only ctrlPr is kept; any other child of funcPr is read past and dropped, so
					// it will not appear in ToString output.
					controlProperties = new ControlProperties(reader);
                }
                
                reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Creates a new FunctionProperties that is a copy of the current instance.
        /// </summary>
        /// <returns>A new FunctionProperties that is a copy of this instance.</returns>
        public FunctionProperties Clone()
		{
            // Clones controlProperties so the copy never shares it with this instance.
            return new FunctionProperties { controlProperties = controlProperties.Clone() };
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			string str = "<m:funcPr>";

			string controlPropertiesString = controlProperties.ToString();

			// Writes ctrlPr only when HasValue is false for its string, so the output may be an
			// empty <m:funcPr></m:funcPr>.
			if (!ControlProperties.IsEmpty(controlPropertiesString))
			{
				str += controlPropertiesString;
			}

			str += "</m:funcPr>";

			return str;
		}

		internal static bool HasValue(string elementName)
		{
			// True only for the exact name "funcPr"; any other string, including an empty one,
			// gives false.
			return (elementName == "funcPr");
		}

		/// <summary>
		/// Specifies run properties for an object.
		/// </summary>
		public ControlProperties ControlProperties
		{
			get
			{
				return controlProperties;
			}
		}
	}
}
