/*
 * Reads and writes the xdr:cNvGrpSpPr element, keeping only an optional group-shape locking child
 * from the DrawingML main namespace. Parse discards an extension list and stops at the element's
 * end tag. Clone and ToString carry the locking only when it is set.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class NonVisualGroupShapeProperties
	{
		private Independentsoft.Office.Drawing.GroupShapeLocking  locking = null;

		public NonVisualGroupShapeProperties()
		{
		}
		
		internal NonVisualGroupShapeProperties(SpreadsheetReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(SpreadsheetReader reader)
		{
			string name = "cNvGrpSpPr";

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == Independentsoft.Office.Drawing.GroupShapeLocking.Name && reader.XmlReader.NamespaceURI == Namespace.DrawingMainUrlTransitional)
				{
					locking = new Independentsoft.Office.Drawing.GroupShapeLocking(reader);   
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == Independentsoft.Office.Drawing.ExtensionList.Name && reader.XmlReader.NamespaceURI == Namespace.DrawingMainUrlTransitional)
				{
					// ReadInnerXml leaves the reader on the node after the extLst end tag. The
					// end-tag check below still examines that node, so a closing cNvGrpSpPr right
					// after the list is caught before Read advances.
					reader.XmlReader.ReadInnerXml();
				}
				
				if (reader.XmlReader.LocalName == name  && reader.XmlReader.NamespaceURI == Namespace.Xdr)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
			
				reader.XmlReader.Read();
			}
		}

		internal NonVisualGroupShapeProperties Clone()
		{
			NonVisualGroupShapeProperties copy = new NonVisualGroupShapeProperties();

			if (locking != null)
			{
				copy.locking = locking.Clone();
			}

			return copy;
		}
		
		public override string ToString()
		{
			string val = "<xdr:cNvGrpSpPr>";
				
			// With no locking, the result is "<xdr:cNvGrpSpPr></xdr:cNvGrpSpPr>". IsEmpty treats
			// that as non-empty, so the parent still writes it.
			if (locking != null)
			{
				val += locking.ToString();
			}
				
			val  += "</xdr:cNvGrpSpPr>";
			
			return val;
		}

		internal static bool IsEmpty(string val)
		{
			if (val == "")
			{
				return true;
			}

			return false;
		}
		
		internal Independentsoft.Office.Drawing.GroupShapeLocking Locking
		{
			get { return locking; }
			set { locking = value; }
		}
	}
}
