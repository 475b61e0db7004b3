/*
 * Reads, copies and writes the cNvSpPr element of a spreadsheet drawing shape, which holds a txBox
 * flag, an optional ShapeLocking child and any extLst kept as raw XML. Parse reads from the
 * reader's current position, Clone deep-copies the locking part, and ToString rebuilds the element
 * with the xdr prefix. IsEmpty recognises the bare element text that ToString produces when
 * nothing is set.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class ShapeNonVisualDrawingProperties
	{
		private bool isTextBox;
		private ShapeLocking locking;
		/// <summary>
		/// Raw outer XML of an extLst child, stored and written back verbatim without being parsed.
		/// </summary>
		private string extensionList;

		public ShapeNonVisualDrawingProperties()
		{
		}

		internal ShapeNonVisualDrawingProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the cNvSpPr start tag. The txBox attribute is read before the loop
		/// because the first Read moves the reader off that tag. The loop ends on the cNvSpPr end
		/// tag in the spreadsheet drawing namespace, or at once if the element is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "cNvSpPr";

			string isTextBoxValue = reader.XmlReader.GetAttribute("txBox");
			if (isTextBoxValue != null && isTextBoxValue.Length > 0)
			{
				isTextBox = SpreadsheetEnumUtil.ParseBoolean(isTextBoxValue);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					locking = new ShapeLocking(reader);
				}
				else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					// ReadOuterXml returns the whole extLst element as text and moves the reader
					// past it.
					extensionList = reader.XmlReader.ReadOuterXml();
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		internal ShapeNonVisualDrawingProperties Clone()
		{
			ShapeNonVisualDrawingProperties properties = new ShapeNonVisualDrawingProperties();
			properties.isTextBox = isTextBox;
			properties.extensionList = extensionList;
			
			if (locking != null)
			{
				properties.locking = locking.Clone();
			}

			return properties;
		}

		public override string ToString()
		{
			string textBoxAttribute = "";
			
			if (isTextBox)
			{
				textBoxAttribute += " txBox=\"1\"";
			}

			string nodeString = "<xdr:cNvSpPr" + textBoxAttribute + ">";

			if (locking != null)
			{
				nodeString += locking.ToString();
			}

			if (extensionList != null && extensionList.Length > 0)
			{
				nodeString += extensionList;
			}

			nodeString += "</xdr:cNvSpPr>";

			return nodeString;
		}

		/// <summary>
		/// True only for the exact text ToString gives when txBox is false and there is neither
		/// locking nor an extension list.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "<xdr:cNvSpPr></xdr:cNvSpPr>")
			{
				return true;
			}

			return false;
		}

		internal bool IsTextBox
		{
			get
			{
				return isTextBox;
			}
			set
			{
				isTextBox = value;
			}
		}

		internal ShapeLocking Locking
		{
			get
			{
				return locking;
			}
			set
			{
				locking = value;
			}
		}
	}
}
