/*
 * Holds a line end's length, type and width, fills them from the current element's attributes when
 * built from a reader, and writes them back as markup in ToString. Each setting starts at None,
 * stays None when its attribute is missing or empty, and is left out of the output while None.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class HeadEnd
	{
		private LineEndLength length = LineEndLength.None;
		private LineEndType type = LineEndType.None;
		private LineEndWidth width = LineEndWidth.None;
		public HeadEnd()
		{
		}

		/// <summary>
		/// All three attributes are read before the loop moves the reader off this element. The
		/// loop then reads until it reaches a closing or self-closing element with the name and
		/// namespace checked inside it, so the caller resumes after that element.
		/// </summary>
		internal HeadEnd(af reader)
		{
			string attribute = reader.wat.GetAttribute(jv.vtr(136903));
			string attribute2 = reader.wat.GetAttribute(jv.vtr(16618));
			string attribute3 = reader.wat.GetAttribute(jv.vtr(32599));
			if (attribute != null && attribute.Length > 0) {
				length = hb.lmg(attribute);
			}

			if (attribute2 != null && attribute2.Length > 0) {
				type = hb.lmc(attribute2);
			}

			if (attribute3 != null && attribute3.Length > 0) {
				width = hb.lme(attribute3);
			}

			while (true) {
				if (reader.wat.LocalName == jv.vtr(140126) && reader.wat.NamespaceURI == jv.vtr(83999)) {
					if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement) {
						break;
					}
				}

				reader.wat.Read();
			}
		}

		/// <summary>
		/// Only the three enum values are copied.
		/// </summary>
		public HeadEnd Clone()
		{
			return new HeadEnd() { length = length, type = type, width = width };
		}

		public override string ToString()
		{
			string text = "";
			if (type != LineEndType.None)
			{
				text = text + jv.vtr(87175) + hb.lmd(type) + jv.vtr(24950);
			}

			if (width != LineEndWidth.None)
			{
				text = text + jv.vtr(139992) + hb.lmf(width) + jv.vtr(24950);
			}

			if (length != LineEndLength.None)
			{
				text = text + jv.vtr(136923) + hb.lmh(length) + jv.vtr(24950);
			}

			return jv.vtr(136924) + text + jv.vtr(24870);
		}

		public LineEndLength Length
		{
			get
			{
				return length;
			}

			set
			{
				length = value;
			}
		}
		public LineEndType Type
		{
			get
			{
				return type;
			}

			set
			{
				type = value;
			}
		}
		public LineEndWidth Width
		{
			get
			{
				return width;
			}

			set
			{
				width = value;
			}
		}
	}
}
