/*
 * Holds the wp:cNvGraphicFramePr element and the optional a:graphicFrameLocks object nested in it.
 * The reader constructor parses the element, Clone copies it, and ToString writes it back.
 * ToString leaves the inner markup out when no locking was read or set. IsEmpty checks markup
 * against the output of a fresh instance.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	internal class GraphicFrameLocking
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// A new instance writes "<wp:cNvGraphicFramePr></wp:cNvGraphicFramePr>", so markup
			// equal to that, or null or empty markup, counts as empty.
			return xml == null || xml.Length == 0 || xml == new GraphicFrameLocking().ToString();
		}

		private Independentsoft.Office.Drawing.GraphicFrameLocking graphicFrameLocking;

		internal GraphicFrameLocking()
		{ 
		}

		internal GraphicFrameLocking(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// The reader starts on cNvGraphicFramePr. The loop stops at its end tag, or at once if
			// the element is self-closing.
			while (true)
			{
				if (reader.XmlReader.LocalName == "graphicFrameLocks" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					graphicFrameLocking = new Independentsoft.Office.Drawing.GraphicFrameLocking(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
				{
					// An extLst element is read past and its content is discarded.
					reader.XmlReader.ReadInnerXml();
				}

				if (reader.XmlReader.LocalName == "cNvGraphicFramePr" && reader.XmlReader.NamespaceURI == Namespace.WP && (reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "cNvGraphicFramePr") && (reader.XmlReader.NamespaceURI == Namespace.WP) && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal GraphicFrameLocking Clone()
		{
			GraphicFrameLocking graphicFrameLocking = new GraphicFrameLocking();

			if (this.graphicFrameLocking != null)
			{
				// The nested object is copied through its own Clone.
				graphicFrameLocking.graphicFrameLocking = this.graphicFrameLocking.Clone();
			}

			return graphicFrameLocking;
		}

		public override string ToString()
		{
			string outerXml = "<wp:cNvGraphicFramePr>";

			if (graphicFrameLocking != null)
			{
				outerXml += graphicFrameLocking.ToString();
			}

			outerXml += "</wp:cNvGraphicFramePr>";

			return outerXml;
		}

		internal static bool IsRequiredElement(string name)
		{
			// Only this exact prefixed name matches.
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
