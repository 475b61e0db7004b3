/*
 * Holds the control-mark formatting of a presubscript/presuperscript and converts it to and from
 * sPrePr markup. The reader constructor walks the XML and replaces the default ControlProperties
 * when a ctrlPr start tag appears. ToString writes the wrapper and includes the nested markup only
 * when it is not empty, and Clone copies the nested object through its own Clone.
 */
using System;
using Independentsoft.Office.Word;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Optional mathematical properties of a presubscript/presuperscript.
	/// </summary>
	public class PreSubSuperscriptProperties
	{
		private ControlProperties controlProperties = new ControlProperties();

		/// <summary>
		/// Default constructor for PreSubSuperscriptProperties.
		/// </summary>
		public PreSubSuperscriptProperties()
		{
		}

		/// <summary>
		/// The reader should be positioned on the sPrePr start tag, and it is left on the matching
		/// end tag or on the empty element itself.
		/// </summary>
		internal PreSubSuperscriptProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}


		private void Parse(InternalXmlReader xmlReader)
		{
			while (true)
			{
				if (xmlReader.XmlReader.LocalName == "ctrlPr" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						controlProperties = new ControlProperties(xmlReader);
					}
				}
				// The exit test runs after the ctrlPr check on every pass, so an empty sPrePr
				// element ends the loop without a further Read.
				if (xmlReader.XmlReader.LocalName == "sPrePr" && xmlReader.XmlReader.NamespaceURI == Namespace.M && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of the specified instance of PreSubSuperscriptProperties
		/// </summary>
		public PreSubSuperscriptProperties Clone()
		{
			PreSubSuperscriptProperties copy = new PreSubSuperscriptProperties();
            copy.controlProperties = controlProperties.Clone();
			return copy;
		}

		public override string ToString()
		{
            string xml = "<m:sPrePr>";

			string controlProperties = this.controlProperties.ToString();

			// Skipping empty control markup makes an instance with no settings write just
			// "<m:sPrePr></m:sPrePr>".
			if(!ControlProperties.IsEmpty(controlProperties))
			{
				xml += controlProperties;
			}

			xml += "</m:sPrePr>"; 
			return xml; 
		}

		internal static bool IsEmpty(string xml)
		{
			if(xml == "sPrePr")
			{
				return true;
			} 
			return false;
		}

		/// <summary>
		/// Control mark formattings.
		/// </summary>
		public ControlProperties ControlProperties
		{
			get{ return controlProperties; }
		}
	}
}
