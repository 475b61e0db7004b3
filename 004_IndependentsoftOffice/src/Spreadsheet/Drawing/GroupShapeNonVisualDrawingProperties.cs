/*
 * Holds the cNvGrpSpPr element of a group shape, which has an optional locking element and an
 * extension list kept as raw XML. It is read from the reader and written back as text.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class GroupShapeNonVisualDrawingProperties
	{
		private Independentsoft.Office.Drawing.GroupShapeLocking locking;
		private string extensionList;

		public GroupShapeNonVisualDrawingProperties()
		{

		}

		internal GroupShapeNonVisualDrawingProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// No depth is tracked. The loop runs until the reader reaches the closing cNvGrpSpPr
			// tag, or stops at once when that element is empty.
			while (true)
			{
				if(reader.XmlReader.LocalName == "grpSpLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					locking = new Independentsoft.Office.Drawing.GroupShapeLocking(reader.XmlReader);
				}
				else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// The extension list is not interpreted, only kept as its outer XML for
					// output.
					extensionList = reader.XmlReader.ReadOuterXml();
				}

				if(reader.XmlReader.LocalName == "cNvGrpSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal GroupShapeNonVisualDrawingProperties Clone()
		{
			GroupShapeNonVisualDrawingProperties copy = new GroupShapeNonVisualDrawingProperties();

			copy.extensionList = extensionList;

			if(locking != null)
			{
				copy.locking = locking.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Always writes the opening and closing tags, even with no children. The locking element
		/// comes before the extension list.
		/// </summary>
		public override string ToString()
		{	
			string result = "<xdr:cNvGrpSpPr>";

			if(locking != null)
			{
				result += locking.ToString();
			}

			if(extensionList != null && extensionList.Length > 0)
			{
				result += extensionList;
			}

			result += "</xdr:cNvGrpSpPr>";

			return result;
		}

		/// <summary>
		/// Matches only the exact text ToString gives when neither locking nor an extension list is
		/// set.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<xdr:cNvGrpSpPr></xdr:cNvGrpSpPr>")
			{
				return true;
			}

			return false;
		}

		internal Independentsoft.Office.Drawing.GroupShapeLocking Locking
		{
			set
			{
				locking = value;
			}
			get
			{
				return locking;
			}
		}
	}
}
