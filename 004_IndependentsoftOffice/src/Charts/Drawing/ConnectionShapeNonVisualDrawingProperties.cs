/*
 * Holds the connector-specific non-visual settings of a connector shape (cNvCxnSpPr): its locking
 * flags, the start and end connections and an optional extension list. Parse fills them from XML,
 * Clone copies them, and ToString writes them with the cdr prefix for the owning connection
 * shape's non-visual block. Any part may be null, and null parts are not written.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	 internal class ConnectionShapeNonVisualDrawingProperties
	{
		private ConnectionShapeLocking locking;
		private ConnectionEnd end;
		private ConnectionStart start;
		private ExtensionList extensionList;

		 internal ConnectionShapeNonVisualDrawingProperties()
		{

		}
	
		 internal ConnectionShapeNonVisualDrawingProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Starts on the cNvCxnSpPr start tag. The children are matched in the main DrawingML
		/// namespace, while the closing tag is matched in the chart-drawing namespace. A
		/// self-closing start tag ends the loop on the first pass and leaves all four parts null.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "cNvCxnSpPr";

			while(true)
			{	
                if(reader.XmlReader.LocalName == "cxnSpLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.locking = new ConnectionShapeLocking(reader);
                }
                else if (reader.XmlReader.LocalName == "endCxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.end = new ConnectionEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "stCxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.start = new ConnectionStart(reader);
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

		 /// <summary>
		 /// Each non-null part goes through its own Clone; null parts stay null.
		 /// </summary>
		 internal ConnectionShapeNonVisualDrawingProperties Clone()
		{
			ConnectionShapeNonVisualDrawingProperties clone = new ConnectionShapeNonVisualDrawingProperties();
		
			if (this.locking != null)
			{
				clone.locking = this.locking.Clone();
			}

			if (this.end != null)
			{
				clone.end = this.end.Clone();
			}
			
			if(this.start != null)
			{
				clone.start = this.start.Clone();
			}

			if (this.extensionList != null)
			{
				clone.extensionList = this.extensionList.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Writes locking, then stCxn, then endCxn, then extLst, so the start connection always
		/// comes before the end one regardless of the order it was read in.
		/// </summary>
		public override string ToString() 
		{	
			string valueString = "<cdr:cNvCxnSpPr>";

			if(this.locking != null)
			{
				valueString += this.locking.ToString();
			}

			if(this.start != null)
			{
				valueString += this.start.ToString();
			}
			
			if(this.end != null)
			{
				valueString += this.end.ToString();
			}

			if (this.extensionList != null)
			{
				valueString += this.extensionList.ToXml("a:extLst");
			}
			
			valueString += "</cdr:cNvCxnSpPr>";

			return valueString;
		}//end of ToString

		 /// <summary>
		 /// True only for the exact text ToString gives when no part is set: the bare open and
		 /// close tags with nothing between them. Any other string yields false, including one with
		 /// whitespace or attributes.
		 /// </summary>
		 internal static bool IsEmpty(string value) 
		{	
			if(value == "<cdr:cNvCxnSpPr></cdr:cNvCxnSpPr>")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		 internal ConnectionShapeLocking Locking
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

		 internal ConnectionStart Start
		{
			get
			{ 
				return this.start;
			} 
			set
			{
				this.start = value;
			}
		}

		 internal ConnectionEnd End
		{
			get
			{ 
				return this.end;
			} 
			set
			{
				this.end = value;
			}
		}
	}//end of ConnectionShapeNonVisualDrawingProperties
}//end of namespace Independentsoft.Office.Charts.Drawing
