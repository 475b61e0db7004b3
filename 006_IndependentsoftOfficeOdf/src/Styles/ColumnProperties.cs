/*
 * Holds the attributes of a style:table-column-properties element: column width, relative width,
 * optimal-width use, break-before and break-after. Parse reads them from the reader's current
 * element and then moves past the element's content. ToString writes them back as a self-closing
 * element that carries only the attributes that are set. IsEmpty lets the owning style drop a
 * block with nothing in it, while the present flag keeps a block that came from a document even
 * when it has no attributes.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ColumnProperties
	{
		private Size width;
		/// <summary>
		/// -1 marks the relative width as unset; ToString writes any value above -1, including 0.
		/// </summary>
		private int relativeWidth = -1;
		private bool useOptimalWidth;
		/// <summary>
		/// Records whether use-optimal-column-width should be written, since the bool alone cannot
		/// tell false from unset.
		/// </summary>
		private bool useOptimalWidthSet;
		private Break breakBefore;
		private Break breakAfter;

		/// <summary>
		/// True only for instances built from a reader, or cloned from one; an instance created
		/// with the public constructor leaves it false.
		/// </summary>
		internal bool present;

		public ColumnProperties()
		{
		}

		internal ColumnProperties(InternalXmlReader reader)
		{
			this.present = true;
			
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "table-column-properties";
			string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			string width = reader.XmlReader.GetAttribute("column-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string relativeWidth = reader.XmlReader.GetAttribute("rel-column-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string useOptimalWidth = reader.XmlReader.GetAttribute("use-optimal-column-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			// The break attributes live in the XSL-FO compatible namespace, unlike the others.
			string breakBefore = reader.XmlReader.GetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string breakAfter = reader.XmlReader.GetAttribute("break-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			if (width != null && width.Length > 0)
			{
				this.width = new Size(width);
			}

			if (relativeWidth != null && relativeWidth.Length > 0)
			{
				// Relative widths carry a trailing asterisk. For example, "3*" trims to "3", is
				// stored as 3, and ToString re-appends the asterisk as rel-column-width="3*".
				relativeWidth = relativeWidth.Trim('*');
				this.relativeWidth = Util.ParseInteger(relativeWidth);
			}

			if (useOptimalWidth != null && useOptimalWidth.Length > 0)
			{
				this.useOptimalWidth = Util.ParseBoolean(useOptimalWidth);
				this.useOptimalWidthSet = true;
			}

			if (breakBefore != null && breakBefore.Length > 0)
			{
				this.breakBefore = EnumUtil.ParseBreak(breakBefore);
			}

			if (breakAfter != null && breakAfter.Length > 0)
			{
				this.breakAfter = EnumUtil.ParseBreak(breakAfter);
			}

			// Child content is skipped. The loop stops on this element's end tag, or at once when
			// the element is empty, and leaves the reader there for the caller.
			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ColumnProperties Clone()
		{
			ColumnProperties cloned = new ColumnProperties();

			cloned.breakAfter = this.breakAfter;
			cloned.breakBefore = this.breakBefore;
			cloned.relativeWidth = this.relativeWidth;
			cloned.useOptimalWidth = this.useOptimalWidth;
			cloned.useOptimalWidthSet = this.useOptimalWidthSet;

			if (this.width != null)
			{
				cloned.width = this.width.Clone();
			}

			cloned.present = this.present;

			return cloned;
		}

		public override string ToString()
		{
			string tmp = "";

			if (width != null)
			{
				tmp = tmp + " style:column-width=\"" + width.ToString() + "\"";
			}

			if (relativeWidth > -1)
			{
				tmp = tmp + " style:rel-column-width=\"" + relativeWidth.ToString() + "*\"";
			}

			if (useOptimalWidthSet)
			{
				tmp = tmp + " style:use-optimal-column-width=\"" + (useOptimalWidth ? "true" : "false") + "\"";
			}

			if (breakBefore != Break.NotSet)
			{
				tmp = tmp + " fo:break-before=\"" + EnumUtil.ParseBreak(breakBefore) + "\"";
			}

			if (breakAfter != Break.NotSet)
			{
				tmp = tmp + " fo:break-after=\"" + EnumUtil.ParseBreak(breakAfter) + "\"";
			}

			return "<style:table-column-properties" + tmp + "/>";
		}

		/// <summary>
		/// Matches only the exact string ToString produces when no attribute is set.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "<style:table-column-properties/>")
			{
				return true;
			}

			return false;
		}

		public Size Width
		{
			get
			{
				return width;
			}

			set
			{
				this.width = value;
			}
		}

		public int RelativeWidth
		{
			get
			{
				return relativeWidth;
			}

			set
			{
				this.relativeWidth = value;
			}
		}

		public bool UseOptimalWidth
		{
			get
			{
				return useOptimalWidth;
			}

			// Assigning a value also marks it as set, so the attribute will be written.
			set
			{
				this.useOptimalWidth = value;
				useOptimalWidthSet = true;
			}
		}

		public bool UseOptimalWidthSpecified
		{
			get
			{
				return useOptimalWidthSet;
			}

			// Setting this to false suppresses the attribute while keeping the stored value.
			set
			{
				this.useOptimalWidthSet = value;
			}
		}

		public Break BreakBefore
		{
			get
			{
				return breakBefore;
			}

			set
			{
				this.breakBefore = value;
			}
		}

		public Break BreakAfter
		{
			get
			{
				return breakAfter;
			}

			set
			{
				this.breakAfter = value;
			}
		}
	}
}
