/*
 * Reads and writes the xdr:nvSpPr element, which pairs a ConnectionLocking with a
 * NonVisualDrawingProperties. Read dispatches the cNvSpPr and cNvPr children to those classes'
 * reader constructors. ToString writes them in drawing-properties then locking order, leaving out
 * drawing properties whose own IsEmpty check matches. Both fields start as default objects, so
 * Shape's pass-through properties can reach into them on a shape that was never read from a file.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class NonVisualConnectorProperties
	{
		private ConnectionLocking locking = new ConnectionLocking();
		private Independentsoft.Office.Drawing.NonVisualDrawingProperties nonVisualDrawingProperties = new Independentsoft.Office.Drawing.NonVisualDrawingProperties();

		internal NonVisualConnectorProperties()
		{
		}

		internal NonVisualConnectorProperties(FileReader reader)
		{
			Read(reader);
		}

		private void Read(FileReader reader)
		{
			string nodeName = "nvSpPr";

			// Runs until the closing nvSpPr tag. A self-closing nvSpPr leaves both default objects
			// in place.
			while (!(((reader.XmlReader.LocalName == nodeName) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cNvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					// A parsed child replaces the default object, so the last matching child in
					// the element wins.
					this.locking = new ConnectionLocking(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					this.nonVisualDrawingProperties = new Independentsoft.Office.Drawing.NonVisualDrawingProperties(reader);
				}

				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal NonVisualConnectorProperties Clone()
		{
			NonVisualConnectorProperties clone = new NonVisualConnectorProperties();
			
			if (this.locking != null)
			{
				clone.locking = this.locking.Clone();
			}

			// No null check is needed here. This field has no setter, and the initializer and Read
			// only ever assign new objects to it.
			clone.nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone();
			return clone;
		}

		public override string ToString()
		{
			string xml = "<xdr:nvSpPr>";

			string drawingProperties = this.nonVisualDrawingProperties.ToString();

			// Drawing properties that serialize to their empty form are dropped, while a non-null
			// locking object is always written.
			if (!Independentsoft.Office.Drawing.NonVisualDrawingProperties.IsEmpty(drawingProperties))
			{
				xml += drawingProperties;
			}

			if (this.locking != null)
			{
				xml += this.locking.ToString();
			}

			xml += "</xdr:nvSpPr>";

			return xml;
		}

		internal static bool IsEmpty(string xml)
		{
			// This matches the output of ToString when both children were left out, so callers can
			// skip the whole element.
			if (xml == "<xdr:nvSpPr></xdr:nvSpPr>")
			{
				return true;
			}

			return false;
		}

		internal ConnectionLocking ConnectionLocking
		{
			get
			{
				return this.locking;
			}
		}

		internal Independentsoft.Office.Drawing.NonVisualDrawingProperties NonVisualDrawingProperties
		{
			get
			{
				return this.nonVisualDrawingProperties;
			}
		}
	}
}
