/*
 * Groups the two non-visual blocks of a connector shape (nvCxnSpPr): the general cNvPr properties
 * and the connector-specific cNvCxnSpPr ones. Both are created with the object and replaced only
 * by parsed or cloned instances, so neither is ever null. The owning connection shape forwards its
 * ID, name, locking and connection properties to them.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	 internal class ConnectionShapeNonVisualProperties
	{
		private ConnectionShapeNonVisualDrawingProperties nonVisualDrawingProperties = new ConnectionShapeNonVisualDrawingProperties();
		private NonVisualProperties nonVisualProperties = new NonVisualProperties();

		public ConnectionShapeNonVisualProperties()
		{

		}
	
		 internal ConnectionShapeNonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Begins on the nvCxnSpPr start tag. Each child constructor takes over at its own start
		/// tag, and the loop ends at the nvCxnSpPr end tag or a self-closing nvCxnSpPr.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "nvCxnSpPr";

			while(true)
			{	
                if(reader.XmlReader.LocalName == "cNvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					this.nonVisualDrawingProperties = new ConnectionShapeNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					this.nonVisualProperties = new NonVisualProperties(reader);
                }

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}//end of while
		}//end of Parse

		 /// <summary>
		 /// Both blocks always exist, so both are cloned without null checks.
		 /// </summary>
		 internal  ConnectionShapeNonVisualProperties Clone()
		{
			ConnectionShapeNonVisualProperties clone = new ConnectionShapeNonVisualProperties();
			clone.nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone();
			clone.nonVisualProperties = this.nonVisualProperties.Clone();
			return clone;
		}

		/// <summary>
		/// cNvPr is written before cNvCxnSpPr regardless of the order they were read in.
		/// </summary>
		public override string ToString() 
		{	
			string valueString = "<cdr:nvCxnSpPr>";

			string nonVisualPropertiesString = this.nonVisualProperties.ToString();
			valueString += nonVisualPropertiesString;
			string nonVisualDrawingPropertiesString = this.nonVisualDrawingProperties.ToString();
			valueString += nonVisualDrawingPropertiesString;

			valueString += "</cdr:nvCxnSpPr>";

			return valueString;
		}//end of ToString

		 /// <summary>
		 /// True only for the bare nvCxnSpPr open and close tags with nothing between them.
		 /// </summary>
		 internal static bool IsEmpty(string value) 
		{	
			if(value == "<cdr:nvCxnSpPr></cdr:nvCxnSpPr>")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		 /// <summary>
		 /// Get-only; callers change the block by editing the returned instance.
		 /// </summary>
		 internal ConnectionShapeNonVisualDrawingProperties NonVisualDrawingProperties
		{
			get
			{ 
				return this.nonVisualDrawingProperties;
			} 
		}

		 internal NonVisualProperties NonVisualProperties
		{
			get
			{ 
				return this.nonVisualProperties;
			} 
		}
	}//end of ConnectionShapeNonVisualProperties	
}//end of namespace Independentsoft.Office.Charts.Drawing
