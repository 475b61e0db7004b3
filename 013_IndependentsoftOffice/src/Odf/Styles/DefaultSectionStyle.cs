/*
 * Represents a default section style that exposes background, margins, column layout, protection
 * and writing mode by forwarding each property to one SectionProperties object. The reader
 * constructor swaps in a parsed SectionProperties when the matching child element appears and
 * stops at the closing element it watches for. ToString serializes the object inside the base
 * Format wrapper.
 */
using Independentsoft.Office;
using System;
using System.Collections.Generic;
using System.Xml;
namespace Independentsoft.Office.Odf.Styles
{
	public class DefaultSectionStyle : DefaultStyle
	{
		private SectionProperties sectionProperties = new SectionProperties();
		
		public string BackgroundColor
		{
			get
			{
				return sectionProperties.BackgroundColor;
			}
			set
			{
				sectionProperties.BackgroundColor = value;
			}
		}
		
		public Size LeftMargin
		{
			get
			{
				return sectionProperties.LeftMargin;
			}
			set
			{
				sectionProperties.LeftMargin = value;
			}
		}
		
		public Size RightMargin
		{
			get
			{
				return sectionProperties.RightMargin;
			}
			set
			{
				sectionProperties.RightMargin = value;
			}
		}
		
		public ColumnSeparator Separator
		{
			get
			{
				return sectionProperties.Separator;
			}
			set
			{
				sectionProperties.Separator = value;
			}
		}
		
		public Size ColumnGap
		{
			get
			{
				return sectionProperties.ColumnGap;
			}
			set
			{
				sectionProperties.ColumnGap = value;
			}
		}
		
		/// <summary>
		/// This returns whatever SectionProperties.Columns gives, with no copy made here, and the
		/// list itself cannot be replaced through this style.
		/// </summary>
		public System.Collections.Generic.IList<SectionColumn> Columns
		{
			get
			{
				return sectionProperties.Columns;
			}
		}
		
		public bool Protect
		{
			get
			{
				return sectionProperties.Protect;
			}
			set
			{
				sectionProperties.Protect = value;
			}
		}
		
		public bool DontBalanceTextColumns
		{
			get
			{
				return sectionProperties.DontBalanceTextColumns;
			}
			set
			{
				sectionProperties.DontBalanceTextColumns = value;
			}
		}
		
		public WritingMode WritingMode
		{
			get
			{
				return sectionProperties.WritingMode;
			}
			set
			{
				sectionProperties.WritingMode = value;
			}
		}
		
		public DefaultSectionStyle() : base()
		{
			family = StyleFamily.Section;
		}
		
		internal DefaultSectionStyle(ii reader) : this()
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Parse is called only from the reader constructor, before callers can use the forwarding
		/// properties, so replacing sectionProperties here loses nothing a caller set.
		/// </summary>
		private void Parse(ii reader)
		{
			while (true)
			{
				if (reader.wmn.IsStartElement() && jv.vtr(218081).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI))
				{
					sectionProperties = new SectionProperties(reader);
				}
				
				// If the reader starts on a self-closing element of the watched name, the loop
				// ends at once and the empty default SectionProperties stays.
				if (jv.vtr(219260).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI) && (reader.wmn.NodeType == XmlNodeType.EndElement || reader.wmn.IsEmptyElement))
				{
					break;
				}
				
				reader.wmn.Read();
			}
		}
		
		public DefaultSectionStyle Clone()
		{
			return new DefaultSectionStyle()
			{
				family = family,
				sectionProperties = sectionProperties.Clone()
			};
		}
		
		public override string ToString()
		{
			string content = "";
			if (!SectionProperties.sio(sectionProperties.ToString()))
			{
				content = sectionProperties.ToString();
			}
			
			return Format(content);
		}
	}
}
