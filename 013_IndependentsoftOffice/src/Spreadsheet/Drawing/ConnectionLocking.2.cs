/*
 * Holds a boolean flag and an optional shape-locking object for a non-visual shape element. Read
 * takes the flag from the current element's attribute, then walks the reader to that element's end
 * tag and builds the locking object from a nested spLocks child. ToString writes both back as an
 * a:cxnSpLocks element, and Clone copies them, cloning the locking object.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class ConnectionLocking
	{
		private bool extensionList;
		private Independentsoft.Office.Drawing.ShapeLocking locking;

		public ConnectionLocking()
		{
		}

		internal ConnectionLocking(FileReader reader)
		{
			Read(reader);
		}

		private void Read(FileReader reader)
		{
			string nodeName = "cNvSpPr";

			// The attribute must be read while the reader still sits on the start tag, before the
			// loop moves it on. A missing or empty value leaves the flag false.
			string extensionList = reader.XmlReader.GetAttribute("extLst");

			if (!string.IsNullOrEmpty(extensionList))
			{
				this.extensionList = Bool.Parse(extensionList);
			}

			// The loop stops on the closing cNvSpPr tag in the spreadsheetDrawing namespace, or at
			// once if that element is self-closing and so has no children.
			while (!(((reader.XmlReader.LocalName == nodeName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					this.locking = new Independentsoft.Office.Drawing.ShapeLocking(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					// Consumes the extension list's content so its descendants are not matched as
					// children here.
					reader.XmlReader.ReadInnerXml();
				}

				// This is checked again after a child is handled, so that reaching the closing tag
				// stops the loop before Read moves past it.
				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal ConnectionLocking Clone()
		{
			ConnectionLocking clone = new ConnectionLocking();

			clone.extensionList = this.extensionList;

			if (this.locking != null)
			{
				clone.locking = this.locking.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			string result = "";

			if (this.extensionList)
			{
				// Only a true flag is written, so a false flag and a missing attribute serialize
				// the same way.
				result += " extLst=\"1\"";
			}

			string xml = "<a:cxnSpLocks" + result + ">";

			if (this.locking != null)
			{
				xml += this.locking.ToString();
			}

			xml += "</a:cxnSpLocks>";

			return xml;
		}

		internal static bool IsEmpty(string xml)
		{
			// Only this exact string counts as empty.
			if (xml == "<a:cxnSpLocks/>")
			{
				return true;
			}

			return false;
		}

		internal bool CanvasShape
		{
			get
			{
				return this.extensionList;
			}
			set
			{
				this.extensionList = value;
			}
		}

		internal Independentsoft.Office.Drawing.ShapeLocking ShapeLocking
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
	}
}
