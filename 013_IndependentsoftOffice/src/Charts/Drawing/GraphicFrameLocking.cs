/*
 * Reads, copies and writes the cdr:cNvGraphicFramePr element of a chart drawing, and keeps only
 * its a:graphicFrameLocks child as a drawing-level locking object. Parse reads forward to the
 * element's end. ToString always writes the wrapper, and IsNullOrEmpty tells whether that output
 * holds no locking so a caller can leave it out.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class GraphicFrameLocking
	{
		private Independentsoft.Office.Drawing.GraphicFrameLocking graphicFrameLocking;

		internal GraphicFrameLocking()
		{
		}

		internal GraphicFrameLocking(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			string endTagName = "cNvGraphicFramePr";

			// Expects the reader on the cNvGraphicFramePr start tag. A self-closing tag ends the
			// loop on its first pass and leaves the locking null.
			while (true)
			{
				if (reader.XmlReader.LocalName == "graphicFrameLocks" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						graphicFrameLocking = new Independentsoft.Office.Drawing.GraphicFrameLocking(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// <extLst> element
						reader.XmlReader.ReadInnerXml();
					}
				}

				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal GraphicFrameLocking Clone()
		{
			GraphicFrameLocking clone = new GraphicFrameLocking();

			if (graphicFrameLocking != null)
			{
				clone.graphicFrameLocking = graphicFrameLocking.Clone();
			}

			return clone;
		}

		public override string ToString()
		{
			string xml = "<cdr:cNvGraphicFramePr>";

			if (graphicFrameLocking != null)
			{
				xml += graphicFrameLocking.ToString();
			}

			xml += "</cdr:cNvGraphicFramePr>";
			return xml;
		}

		internal static bool IsNullOrEmpty(string xml)
		{
			// Only this exact empty form counts as empty, so a null string or one with attributes
			// or whitespace returns false.
			if (xml == "<cdr:cNvGraphicFramePr></cdr:cNvGraphicFramePr>")
			{
				return true;
			}

			return false;
		}

		internal Independentsoft.Office.Drawing.GraphicFrameLocking Locking
		{
			get { return graphicFrameLocking; }
			set { graphicFrameLocking = value; }
		}
	}
}
