/*
 * Groups the two non-visual blocks of a graphic frame (nvGraphicFramePr): the general cNvPr
 * properties and the frame-specific cNvGraphicFramePr ones. Both are created with the object and
 * replaced only by parsed or cloned instances, so neither is ever null. This lets GraphicFrame
 * forward its ID, name, description, hidden flag and locking without checks.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	 internal class GraphicFrameNonVisualProperties
	{
		private GraphicFrameNonVisualDrawingProperties nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties();
		private NonVisualProperties nonVisualProperties = new NonVisualProperties();

		public GraphicFrameNonVisualProperties()
		{

		}
	
		 internal GraphicFrameNonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Begins on the nvGraphicFramePr start tag. Each child constructor takes over from its own
		/// start tag, and the loop ends at the nvGraphicFramePr end tag or a self-closing start
		/// tag.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "nvGraphicFramePr";

			while(true)
			{	
                if(reader.XmlReader.LocalName == "cNvGraphicFramePr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					this.nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties(reader);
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
		 internal  GraphicFrameNonVisualProperties Clone()
		{
			GraphicFrameNonVisualProperties clone = new GraphicFrameNonVisualProperties();
			clone.nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone();
			clone.nonVisualProperties = this.nonVisualProperties.Clone();
			return clone;
		}

		/// <summary>
		/// cNvPr is written ahead of cNvGraphicFramePr regardless of the order they were read in.
		/// </summary>
		public override string ToString() 
		{	
			string valueString = "<cdr:nvGraphicFramePr>";

			string nonVisualPropertiesString = this.nonVisualProperties.ToString();
			valueString += nonVisualPropertiesString;
			string nonVisualDrawingPropertiesString = this.nonVisualDrawingProperties.ToString();
			valueString += nonVisualDrawingPropertiesString;

			valueString += "</cdr:nvGraphicFramePr>";

			return valueString;
		}//end of ToString

		 /// <summary>
		 /// True only for the bare nvGraphicFramePr open and close tags with nothing between them.
		 /// </summary>
		 internal static bool IsEmpty(string value) 
		{	
			if(value == "<cdr:nvGraphicFramePr></cdr:nvGraphicFramePr>")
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
		 internal GraphicFrameNonVisualDrawingProperties NonVisualDrawingProperties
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
	}//end of GraphicFrameNonVisualProperties	
}//end of namespace Independentsoft.Office.Charts.Drawing
