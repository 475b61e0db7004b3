/*
 * Reads and writes a diagram effectClrLst element, which holds a hue direction, a color
 * application method and an ordered list of DrawingML color choices kept in fields inherited from
 * ColorList. The internal constructor parses these from an XmlReaderWrapper, Clone copies them,
 * and ToString writes them back out as XML text. Colors keep their document order through parsing,
 * cloning and serialization.
 */
using System;
using System.Text;
using System.Xml;
using Independentsoft.Office.Diagrams;
using Drawing = Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	public class EffectColorList : ColorList
	{
		public EffectColorList() : base ()
		{
		}

		/// <summary>
		/// The reader must already sit on the effectClrLst start tag, because Parse reads its
		/// attributes before advancing.
		/// </summary>
		internal EffectColorList(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string elementName = "effectClrLst";

			string attributeHueDirection = reader.Reader.GetAttribute("hueDir");
			string attributeValueApplication = reader.Reader.GetAttribute("meth");

			// A missing or empty attribute leaves the inherited default in place.
			if (attributeHueDirection != null && attributeHueDirection.Length > 0)
			{
				hueDirection = HueDirectionConverter.Convert(attributeHueDirection);
			}

			if (attributeValueApplication != null && attributeValueApplication.Length > 0)
			{
				colorApplicationMethod = ColorApplicationMethodConverter.Convert(attributeValueApplication);
			}

			// Each recognised color child in the DrawingML main namespace goes to its own
			// constructor, which reads from the shared reader. Unrecognised nodes are skipped by
			// the Read at the bottom of the loop.
			while (true)
			{
				if (reader.Reader.LocalName == "hslClr" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement())
				{
					Drawing.HslColor hslColor = new Drawing.HslColor(reader);
					colorList.Add(hslColor);
				}
				else if (reader.Reader.LocalName == "prstClr" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement())
				{
					Drawing.PresetColor presetColor = new Drawing.PresetColor(reader);
					colorList.Add(presetColor);
				}
				else if (reader.Reader.LocalName == "schemeClr" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement())
				{
					Drawing.SchemeColor schemeColor = new Drawing.SchemeColor(reader);
					colorList.Add(schemeColor);
				}
				else if (reader.Reader.LocalName == "scrgbClr" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement())
				{
					Drawing.RgbColor rgbColor = new Drawing.RgbColor(reader);
					colorList.Add(rgbColor);
				}
				else if (reader.Reader.LocalName == "srgbClr" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement())
				{
					Drawing.RgbHexColor rgbHexColor = new Drawing.RgbHexColor(reader);
					colorList.Add(rgbHexColor);
				}
				else if (reader.Reader.LocalName == "sysClr" && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/main" && reader.Reader.IsStartElement())
				{
					Drawing.SystemColor systemColor = new Drawing.SystemColor(reader);
					colorList.Add(systemColor);
				}

				// This check comes after the dispatch, so the loop stops on the closing tag. It
				// also stops at once on a childless empty element, which keeps the reader from
				// running into sibling elements.
				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == "http://purl.oclc.org/ooxml/drawingml/diagram" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		public EffectColorList Clone()
		{
			EffectColorList effectColorList = new EffectColorList();

			// Each color is added through its own Clone call instead of being shared by reference.
			foreach (Drawing.ColorChoice colorChoic in colorList)
			{
				effectColorList.colorList.Add(colorChoic.Clone());
			}

			effectColorList.hueDirection = hueDirection;
			effectColorList.colorApplicationMethod = colorApplicationMethod;

			return effectColorList;
		}

		public override string ToString()
		{
			string property = "";

			// Values equal to None are left out, so an unset list writes a bare opening tag. With
			// no colors, the result is only the opening and closing tags.
			if (hueDirection != HueDirection.None)
			{
				property = property + " hueDir=\"" + HueDirectionConverter.Convert(hueDirection) + "\"";
			}

			if (colorApplicationMethod != ColorApplicationMethod.None)
			{
				property = property + " meth=\"" + ColorApplicationMethodConverter.Convert(colorApplicationMethod) + "\"";
			}

			string xml = "<cs:effectClrLst" + property + ">";

			for (int i = 0; i < colorList.Count; i++)
			{
				// Colors are written in list order, each one by its own ToString.
				xml = xml + colorList[i].ToString();
			}

			xml = xml + "</cs:effectClrLst>";

			return xml;
		}
	}
}
