/*
 * Reads and writes a DrawingML effect reference, made of a style matrix index and an optional
 * color. The internal constructor parses an a:effectRef element from the shared reader. It takes
 * the idx attribute, then scans child nodes for one of six color element kinds until the element
 * ends. ToString writes the element back, and Clone copies both values into a new instance.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class EffectReference
	{
		private ColorChoice colorChoice;	
		/// <summary>
		/// -1 means no idx was read or set, and ToString writes idx only when this is above -1.
		/// </summary>
		private int styleMatrixIndex = -1;

		public EffectReference()
		{
		}

		/// <summary>
		/// The reader must sit on the effectRef start element, because idx is read from the current
		/// node before any Read call.
		/// </summary>
		internal EffectReference(ReadXmlParameters reader)
		{
			Parse(reader);
		}

		private void Parse(ReadXmlParameters reader)
		{
			String styleMatrixIndexAttributeValue = reader.XmlReader.GetAttribute("idx");

			if(styleMatrixIndexAttributeValue != null && styleMatrixIndexAttributeValue.Length > 0)
			{
				// A non-numeric idx makes int.Parse throw, which aborts the parse.
				styleMatrixIndex = int.Parse(styleMatrixIndexAttributeValue);
			}

			while(true)
			{
				// If several color children appear, the last one matched is kept.
				if(reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					colorChoice = new HslColor(reader);
				}
				else if(reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					colorChoice = new PresetColor(reader);
				}
				else if(reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					colorChoice = new SchemeColor(reader);
				}
				else if(reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					colorChoice = new RgbColor(reader);
				}
				else if(reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					colorChoice = new RgbHexColor(reader);
				}
				else if(reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					colorChoice = new SystemColor(reader);
				}
				
				// An empty effectRef ends the loop at once, without reading past it.
				if(reader.XmlReader.LocalName == "effectRef" && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{				
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public EffectReference Clone()
		{
			EffectReference clone = new EffectReference();
			
			if(colorChoice != null)
			{
				clone.colorChoice = colorChoice.Clone();
			}

			clone.styleMatrixIndex = styleMatrixIndex;

			return clone ;
		}

		public override String ToString()
		{
		
			String xml = "";

			// Start and end tags are always written, so idx 2 with no color gives <a:effectRef
			// idx="2"></a:effectRef>.
			xml += "<a:effectRef";

			if(styleMatrixIndex > -1)
			{
				xml += " idx=\"" + styleMatrixIndex.ToString() + "\"";
			}

			xml += ">";

			if(colorChoice != null)
			{
				xml += colorChoice.ToString();
			}

			xml += "</a:effectRef>";

			return xml;
		}

		public ColorChoice ColorChoice
		{
			get
			{
				return colorChoice;
			}
			set
			{
				colorChoice = value;
			}
		}

		public int StyleMatrixIndex
		{
			get
			{
				return styleMatrixIndex;
			}
			set
			{
				styleMatrixIndex = value;
			}
		}
	}
}
