/*
 * Represents a default table style whose alignment, width, margins, breaks, border model and other
 * public properties each forward to one TableProperties object, with no checks of their own.
 * Reading from XML replaces that object when the matching child element appears. On each node the
 * closing-element check runs after the child test. Clone copies the family and the properties.
 * ToString serializes the properties inside the base Format wrapper, or leaves the content empty
 * when TableProperties.ske returns true.
 */
using Independentsoft.Office;
using System;
using System.Xml;
namespace Independentsoft.Office.Odf.Styles
{
	public class DefaultTableStyle : DefaultStyle
	{
		/// <summary>
		/// The object is created empty so every forwarding property has something to read from even
		/// when no XML was parsed. Parse assigns a new object rather than updating this one.
		/// </summary>
		private TableProperties tableProperties = new TableProperties();
		
		public TableAlignment Alignment
		{
			get
			{
				return tableProperties.Alignment;
			}
			set
			{
				tableProperties.Alignment = value;
			}
		}
		
		public Size Width
		{
			get
			{
				return tableProperties.Width;
			}
			set
			{
				tableProperties.Width = value;
			}
		}
		
		public Size RelativeWidth
		{
			get
			{
				return tableProperties.RelativeWidth;
			}
			set
			{
				tableProperties.RelativeWidth = value;
			}
		}
		
		public string BackgroundColor
		{
			get
			{
				return tableProperties.BackgroundColor;
			}
			set
			{
				tableProperties.BackgroundColor = value;
			}
		}
		
		/// <summary>
		/// Margin and the four side margins are separate forwarded values, and setting one here
		/// does not touch the others in this class.
		/// </summary>
		public Size Margin
		{
			get
			{
				return tableProperties.Margin;
			}
			set
			{
				tableProperties.Margin = value;
			}
		}
		
		public Size LeftMargin
		{
			get
			{
				return tableProperties.LeftMargin;
			}
			set
			{
				tableProperties.LeftMargin = value;
			}
		}
		
		public Size RightMargin
		{
			get
			{
				return tableProperties.RightMargin;
			}
			set
			{
				tableProperties.RightMargin = value;
			}
		}
		
		public Size TopMargin
		{
			get
			{
				return tableProperties.TopMargin;
			}
			set
			{
				tableProperties.TopMargin = value;
			}
		}
		
		public Size BottomMargin
		{
			get
			{
				return tableProperties.BottomMargin;
			}
			set
			{
				tableProperties.BottomMargin = value;
			}
		}
		
		public bool Display
		{
			get
			{
				return tableProperties.Display;
			}
			set
			{
				tableProperties.Display = value;
			}
		}
		
		public WritingMode WritingMode
		{
			get
			{
				return tableProperties.WritingMode;
			}
			set
			{
				tableProperties.WritingMode = value;
			}
		}
		
		public BorderModel BorderModel
		{
			get
			{
				return tableProperties.BorderModel;
			}
			set
			{
				tableProperties.BorderModel = value;
			}
		}
		
		public bool EnableBreakBetweenRows
		{
			get
			{
				return tableProperties.EnableBreakBetweenRows;
			}
			set
			{
				tableProperties.EnableBreakBetweenRows = value;
			}
		}
		
		public KeepTogether KeepTogether
		{
			get
			{
				return tableProperties.KeepTogether;
			}
			set
			{
				tableProperties.KeepTogether = value;
			}
		}
		
		public string Shadow
		{
			get
			{
				return tableProperties.Shadow;
			}
			set
			{
				tableProperties.Shadow = value;
			}
		}
		
		public Break BreakBefore
		{
			get
			{
				return tableProperties.BreakBefore;
			}
			set
			{
				tableProperties.BreakBefore = value;
			}
		}
		
		public Break BreakAfter
		{
			get
			{
				return tableProperties.BreakAfter;
			}
			set
			{
				tableProperties.BreakAfter = value;
			}
		}
		
		public string PageNumber
		{
			get
			{
				return tableProperties.PageNumber;
			}
			set
			{
				tableProperties.PageNumber = value;
			}
		}

		public DefaultTableStyle() : base()
		{
			family = StyleFamily.Table;
		}
		
		/// <summary>
		/// The chained parameterless constructor sets Family to Table before Parse runs, and Parse
		/// leaves it unchanged.
		/// </summary>
		internal DefaultTableStyle(ii reader) : this()
		{
			Parse(reader);
		}
		
		private void Parse(ii reader)
		{
			while (true)
			{
				if (reader.wmn.IsStartElement() && jv.vtr(218018).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI))
				{
					tableProperties = new TableProperties(reader);
				}
				
				// The end check runs after the child check on the same node, and Read is skipped
				// once it matches, so the reader stays on the closing or self-closing element.
				if (jv.vtr(219260).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI) && (reader.wmn.NodeType == XmlNodeType.EndElement || reader.wmn.IsEmptyElement))
				{
					break;
				}
				
				reader.wmn.Read();
			}
		}
		
		public DefaultTableStyle Clone()
		{
			return new DefaultTableStyle()
			{
				family = family,
				tableProperties = tableProperties.Clone()
			};
		}
		
		public override string ToString()
		{
			string content = "";
			if (!TableProperties.ske(tableProperties.ToString()))
			{
				content = tableProperties.ToString();
			}
			
			return Format(content);
		}
	}
}
