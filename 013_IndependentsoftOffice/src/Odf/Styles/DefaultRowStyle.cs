/*
 * Represents a default row style whose public properties all forward to one RowProperties object,
 * so getting or setting Height, BreakBefore and the rest reads or writes that object directly. The
 * reader constructor replaces the object when the matching child element appears, and ToString
 * serializes it through the base class Format.
 */
using Independentsoft.Office;
using System;
using System.Xml;
namespace Independentsoft.Office.Odf.Styles
{
	public class DefaultRowStyle : DefaultStyle
	{
		/// <summary>
		/// Parsing replaces this object rather than updating it, so values set on the earlier
		/// object are dropped.
		/// </summary>
		private RowProperties rowProperties = new RowProperties();
		
		public Size Height
		{
			get
			{
				return rowProperties.Height;
			}
			set
			{
				rowProperties.Height = value;
			}
		}
		
		public Size MinHeight
		{
			get
			{
				return rowProperties.MinHeight;
			}
			set
			{
				rowProperties.MinHeight = value;
			}
		}
		
		public bool UseOptimalHeight
		{
			get
			{
				return rowProperties.UseOptimalHeight;
			}
			set
			{
				rowProperties.UseOptimalHeight = value;
			}
		}
		
		public string BackgroundColor
		{
			get
			{
				return rowProperties.BackgroundColor;
			}
			set
			{
				rowProperties.BackgroundColor = value;
			}
		}
		
		public Break BreakBefore
		{
			get
			{
				return rowProperties.BreakBefore;
			}
			set
			{
				rowProperties.BreakBefore = value;
			}
		}
		
		public Break BreakAfter
		{
			get
			{
				return rowProperties.BreakAfter;
			}
			set
			{
				rowProperties.BreakAfter = value;
			}
		}
		
		public KeepTogether KeepTogether
		{
			get
			{
				return rowProperties.KeepTogether;
			}
			set
			{
				rowProperties.KeepTogether = value;
			}
		}
		
		public DefaultRowStyle() : base()
		{
			// Family defaults to Row but stays writable through the base Family setter, and Clone
			// carries over whatever value it holds.
			family = StyleFamily.Row;
		}
		
		internal DefaultRowStyle(ii reader) : this()
		{
			Parse(reader);
		}
		
		private void Parse(ii reader)
		{
			while (true)
			{
				if (reader.wmn.IsStartElement() && jv.vtr(217614).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI))
				{
					rowProperties = new RowProperties(reader);
				}
				
				if (jv.vtr(219260).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI) && (reader.wmn.NodeType == XmlNodeType.EndElement || reader.wmn.IsEmptyElement))
				{
					break;
				}
				
				reader.wmn.Read();
			}
		}
		
		public DefaultRowStyle Clone()
		{
			return new DefaultRowStyle()
			{
				family = family,
				rowProperties = rowProperties.Clone()
			};
		}
		
		public override string ToString()
		{
			string content = "";
			// When RowProperties.shf returns true for the serialized text, the output is the
			// wrapper with empty content.
			if (!RowProperties.shf(rowProperties.ToString()))
			{
				content = rowProperties.ToString();
			}
			
			return Format(content);
		}
	}
}
