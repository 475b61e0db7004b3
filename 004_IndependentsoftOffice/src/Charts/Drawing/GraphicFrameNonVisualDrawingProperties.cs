/*
 * Holds the frame-specific non-visual settings of a graphic frame (cNvGraphicFramePr): optional
 * locking flags and an optional extension list. Parse fills them, Clone copies whichever are
 * present, and ToString writes them with the cdr prefix, leaving out null parts.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	 internal class GraphicFrameNonVisualDrawingProperties
	{
		private GraphicFrameLocking locking;
		private ExtensionList extensionList;

		public GraphicFrameNonVisualDrawingProperties()
		{

		}
	
		 internal GraphicFrameNonVisualDrawingProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Starts on the cNvGraphicFramePr start tag. The children are matched in the main
		/// DrawingML namespace and the closing tag in the chart-drawing namespace. A self-closing
		/// start tag ends the loop on the first pass.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "cNvGraphicFramePr";

			while(true)
			{	
                if(reader.XmlReader.LocalName == "graphicFrameLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.locking= new GraphicFrameLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.extensionList = new ExtensionList(reader);
				}

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}//end of while
		}//end of Parse

		 internal GraphicFrameNonVisualDrawingProperties Clone()
		{
			GraphicFrameNonVisualDrawingProperties clone = new GraphicFrameNonVisualDrawingProperties();
			
			if (this.locking != null)
			{
				clone.locking = this.locking.Clone();
			}

			if(this.extensionList != null)
			{
				clone.extensionList = this.extensionList.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Locking comes before extLst; with neither set, the result is just the open and close
		/// tags.
		/// </summary>
		public override string ToString() 
		{	
			string valueString = "<cdr:cNvGraphicFramePr>";

			if(this.locking != null)
			{
				valueString += this.locking.ToString();
			}

			if(this.extensionList != null)
			{
				valueString += this.extensionList.ToXml("a:extLst");
			}
			
			valueString += "</cdr:cNvGraphicFramePr>";

			return valueString;
		}//end of ToString

		 /// <summary>
		 /// True only for exactly those bare open and close tags, the text ToString yields when
		 /// nothing is set.
		 /// </summary>
		 internal static bool IsEmpty(string value) 
		{	
			if(value == "<cdr:cNvGraphicFramePr></cdr:cNvGraphicFramePr>")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		 internal GraphicFrameLocking Locking
		{
			get
			{ 
				return this.locking;
			} 
			set
			{
				this.locking = value;
			}
		}
	}//end of GraphicFrameNonVisualDrawingProperties
}//end of namespace Independentsoft.Office.Charts.Drawing
