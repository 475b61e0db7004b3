/*
 * Models an OpenDocument section style. The attributes shared with other styles live in BaseStyle,
 * while section settings such as margins, columns and background sit in one SectionProperties
 * object that the public properties below read and write through. An instance is built empty, from
 * a name, or from an XML reader on a style element, in which case Parse fills it. Clone makes a
 * deep copy, and ToString serializes the properties block and passes it to rak to form the element
 * text.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	public class SectionStyle : BaseStyle
	{
		/// <summary>
		/// Starts as an empty SectionProperties so the delegating properties work before any
		/// parsing; Parse replaces it when the XML holds a style:section-properties child.
		/// </summary>
		private SectionProperties sip = new SectionProperties();

		public SectionStyle()
		{
			qzx = StyleFamily.Section;
		}

		public SectionStyle(string name)
		{
			this.Name = name;
			qzx = StyleFamily.Section;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the family is already Section when
		/// Parse reads the attributes.
		/// </summary>
		internal SectionStyle(CustomXmlReader b)
			: this()
		{
			Parse(b);
		}

		/// <summary>
		/// Reads the attributes of the current element, then walks forward to the closing
		/// style:style tag. Because the loop tests before each Read, a self-closing element stops
		/// it at once.
		/// </summary>
		private void Parse(CustomXmlReader b)
		{
			Name = b.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DisplayName = b.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ParentStyle = b.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			NextStyle = b.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			ListStyle = b.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			MasterPageName = b.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			DataStyle = b.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			Class = b.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			string enableAutoUpdate = b.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string outlineNumberingLevel = b.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// These two attributes are converted only when present and non-empty, so a missing one
			// leaves EnableAutoUpdate or OutlineNumberingLevel as it was.
			if (enableAutoUpdate != null && enableAutoUpdate.Length > 0)
			{
				EnableAutoUpdate = Conversion.ToBoolean(enableAutoUpdate);
			}

			if (outlineNumberingLevel != null && outlineNumberingLevel.Length > 0)
			{
				OutlineNumberingLevel = Conversion.ToInt(outlineNumberingLevel);
			}

			while (!(b.XmlReader.LocalName == "style" && b.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0"
			         && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement)))
			{
				if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "section-properties" &&
				         b.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// A later section-properties element replaces an earlier one, so only the last
					// is kept.
					sip = new SectionProperties(b);
				}
				else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "map" && b.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// Each style:map child is appended in document order, and duplicates are kept.
					StyleMapping mapping = new StyleMapping(b);
					qzw.Add(mapping);
				}

				b.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies the base fields directly and rebuilds the mapping list and the properties with
		/// their own Clone calls, so editing the copy's mappings or section settings leaves this
		/// instance unchanged.
		/// </summary>
		public SectionStyle Clone()
		{
			SectionStyle clone = new SectionStyle();
			clone.rae = this.rae;
			clone.rad = this.rad;
			clone.displayName = this.displayName;
			clone.rac = this.rac;
			clone.qzx = this.qzx;
			clone.raa = this.raa;
			clone.rab = this.rab;
			clone.name = this.name;
			clone.qzz = this.qzz;
			clone.raf = this.raf;
			clone.qzy = this.qzy;

			foreach (StyleMapping item in qzw)
			{
				clone.qzw.Add(item.Clone());
			}

			clone.sip = sip.Clone();
			return clone;
		}

		/// <summary>
		/// Both copy hooks return the same deep Clone, so callers holding a Style or a BaseStyle
		/// get an equivalent copy.
		/// </summary>
		internal override Style rai()
		{
			return Clone();
		}

		internal override BaseStyle raj()
		{
			return Clone();
		}

		public override string ToString()
		{
			string properties = "";
			string temp = sip.ToString();

			// The properties text is added only when SectionProperties.sio returns false for it;
			// otherwise rak receives an empty string.
			if (!SectionProperties.sio(temp))
			{
				properties += temp;
			}

			return rak(properties);
		}

		public string BackgroundColor
		{
			get { return sip.BackgroundColor; }
			set { sip.BackgroundColor = value; }
		}

		public Size LeftMargin
		{
			get { return sip.LeftMargin; }
			set { sip.LeftMargin = value; }
		}

		public Size RightMargin
		{
			get { return sip.RightMargin; }
			set { sip.RightMargin = value; }
		}

		public ColumnSeparator Separator
		{
			get { return sip.Separator; }
			set { sip.Separator = value; }
		}

		public Size ColumnGap
		{
			get { return sip.ColumnGap; }
			set { sip.ColumnGap = value; }
		}

		/// <summary>
		/// There is no setter, so callers change the columns by editing the list SectionProperties
		/// exposes through this getter.
		/// </summary>
		public IList<SectionColumn> Columns
		{
			get { return sip.Columns; }
		}

		public bool Protect
		{
			get { return sip.Protect; }
			set { sip.Protect = value; }
		}

		public bool DontBalanceTextColumns
		{
			get { return sip.DontBalanceTextColumns; }
			set { sip.DontBalanceTextColumns = value; }
		}

		public WritingMode WritingMode
		{
			get { return sip.WritingMode; }
			set { sip.WritingMode = value; }
		}
	}
}
