using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	internal class GraphicFrameLocking
	{
		private Independentsoft.Office.Drawing.GraphicFrameLocking graphicFrameLocking;

		internal GraphicFrameLocking()
		{ 
		}

		internal GraphicFrameLocking(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			// Walks the cNvGraphicFramePr element, handing the graphicFrameLocks child to its own
			// parser and skipping any extension list with ReadInnerXml, which consumes that
			// subtree.
			while (true)
			{
				if (reader.LocalName == "graphicFrameLocks" && reader.NamespaceURI == DrawingML.Main && reader.IsStartElement())
				{
					graphicFrameLocking = new Independentsoft.Office.Drawing.GraphicFrameLocking(reader);
				}
				else if (reader.LocalName == "extLst" && reader.NamespaceURI == DrawingML.Main && reader.IsStartElement())
				{
					reader.ReadInnerXml();
				}

				// Stops on the closing cNvGraphicFramePr tag or on a self-closing one, so the
				// reader ends on this element rather than past it.
				if (reader.LocalName == "cNvGraphicFramePr" && reader.NamespaceURI == OfficeOpenXml.WordProcessingDrawing && (reader.NodeType == XmlNodeType.EndElement) || (reader.LocalName == "cNvGraphicFramePr") && (reader.NamespaceURI == OfficeOpenXml.WordProcessingDrawing) && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		internal GraphicFrameLocking Clone()
		{
			GraphicFrameLocking graphicFrameLocking = new GraphicFrameLocking();

			if (this.graphicFrameLocking != null)
			{
				graphicFrameLocking.graphicFrameLocking = this.graphicFrameLocking.Clone();
			}

			return graphicFrameLocking;
		}

		public override string ToString()
		{
			// The wrapper element is always written, empty when no frame locking is set.
			string outerXml = "<wp:cNvGraphicFramePr>";

			if (graphicFrameLocking != null)
			{
				outerXml += graphicFrameLocking.ToString();
			}

			outerXml += "</wp:cNvGraphicFramePr>";

			return outerXml;
		}

		/// <summary>
		/// Only the prefixed name "wp:cNvGraphicFramePr" is matched, so a name using another prefix
		/// returns false.
		/// </summary>
		internal static bool IsRequiredElement(string name)
		{
			if (name == "wp:cNvGraphicFramePr")
			{
				return true;
			}

			return false;
		}

		internal Independentsoft.Office.Drawing.GraphicFrameLocking FrameLocking
		{
			get
			{
				return graphicFrameLocking;
			}
			set
			{
				graphicFrameLocking = value;
			}
		}
	}
}
