using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This class specifies the color scheme for a presentation. Each of the color scheme's twelve colors is referenced by the relative name and the attributes on this element are used to relate an RGB color value to each of those 12 colors. 
	/// </summary>
	public class MasterColorMapping
	{		
		/// <summary>
		/// Initializes a new instance of the MasterColorMapping class.
		/// </summary>
		public MasterColorMapping()
		{
			
		}

		internal MasterColorMapping(InternalXmlReader reader)
		{
			Parse(reader);			
		}

		private void Parse(InternalXmlReader reader)
		{          
			// Matches the closing tag in the drawing namespace, not the presentation one; any
			// child content is read past and discarded.
			while((!(reader.XmlReader.LocalName == "masterClrMapping" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.NodeType == XmlNodeType.EndElement)) && (!(reader.XmlReader.LocalName == "masterClrMapping" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsEmptyElement)))
			{	      
				reader.XmlReader.Read();
			}
		}

		internal MasterColorMapping CloneMasterColorMapping()
		{   			
			// No state is held, so a clone is just a fresh instance, and ToString always emits an
			// empty element.
			return new MasterColorMapping();
		}	

		public override string ToString()
		{
            return "<a:masterClrMapping/>";
		}
    }
}
