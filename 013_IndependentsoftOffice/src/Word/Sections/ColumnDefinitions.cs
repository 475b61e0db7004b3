/*
 * Holds a section's column layout and converts it to and from the w:cols markup element. The
 * internal constructor reads the attributes and each w:col child from a positioned reader,
 * ToString writes the same element back, and Clone makes a copy. Unset values are kept as markers
 * rather than nulls: -1 for the two numbers and ExtendedBoolean.False for the two flags. ToString
 * leaves out any attribute still at its marker, so a loaded element writes back only the
 * attributes it had.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
	public class ColumnDefinitions
	{
		/// <summary>
		/// Per-column entries in document order; ToString writes them in this same order inside
		/// w:cols.
		/// </summary>
		private IList<SingleColumn> columns = new List<SingleColumn>();
		/// <summary>
		/// False means the attribute is absent; True and Off are written as 1 and 0.
		/// </summary>
		private ExtendedBoolean equalWidth = ExtendedBoolean.False;
		/// <summary>
		/// -1 means no w:num attribute; ToString writes any value above -1, so a count of 0 is
		/// still written.
		/// </summary>
		private int columnCount = -1;
		private ExtendedBoolean drawLineSeparator = ExtendedBoolean.False;
		private int space = -1;

		public ColumnDefinitions() 
		{			
		}

		internal ColumnDefinitions(InternalXmlReader r)
		{
			Load(r);
		}

		private void Load(InternalXmlReader r)
		{
			string elementName = "cols";
			string value = r.XmlReader.GetAttribute("equalWidth", Namespace.W);

			// A present attribute that parses false becomes Off, not False, so it is written back
			// as 0 instead of being dropped.
			if (value != null) 
			{
				if (Util.ParseBoolean(value) == true) 
				{
					equalWidth = ExtendedBoolean.True;
				}
				else 
				{
					equalWidth = ExtendedBoolean.Off;
				}
			}

			string numberValue = r.XmlReader.GetAttribute("num", Namespace.W);

			if (numberValue != null && numberValue.Length > 0) 
			{
				columnCount = Util.ParseInt(numberValue);	
			}

			string separatorValue = r.XmlReader.GetAttribute("sep", Namespace.W);

			if (separatorValue != null) 
			{
				if (Util.ParseBoolean(separatorValue) == true) 
				{
					drawLineSeparator = ExtendedBoolean.True;
				}
				else 
				{
					drawLineSeparator = ExtendedBoolean.Off;
				}
			}

			string spaceValue = r.XmlReader.GetAttribute("space", Namespace.W);

			if (spaceValue != null && spaceValue.Length > 0) 
			{
				space = Util.ParseInt(spaceValue);	
			}

			// The first pass checks the node the reader already stands on, the w:cols start
			// element, before any Read, so a self-closing w:cols stops at once with no columns.
			for( ; ; r.XmlReader.Read() ) 
			{
				if (r.XmlReader.IsStartElement() && r.XmlReader.LocalName == "col" && r.XmlReader.NamespaceURI == Namespace.W) 
				{
					string width = r.XmlReader.GetAttribute("w", Namespace.W);
					// This local shadows the space field, so the per-column gap never changes the
					// section-level value.
					string space = r.XmlReader.GetAttribute("space", Namespace.W);

					SingleColumn column = new SingleColumn();

					if (width != null && width.Length > 0) 
					{
						column.Width = Util.ParseInt(width);
					}

					if (space != null && space.Length > 0) 
					{
						column.Space = Util.ParseInt(space);
					}

					columns.Add(column);
				}

				// Stops on the closing w:cols tag and leaves the reader there for the caller.
				if (r.XmlReader.LocalName == elementName && r.XmlReader.NamespaceURI == Namespace.W)
				{
					if (r.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (r.XmlReader.IsEmptyElement == true)
					{
						break;
					}
				}
			}


		}

		public ColumnDefinitions Clone()
		{
			ColumnDefinitions columnDefinitions = new ColumnDefinitions();

			// Each column gets its own Clone call, and the copy has its own list, so adding or
			// removing columns in the copy leaves this list unchanged.
			foreach (SingleColumn column in columns )
			{
				columnDefinitions.columns.Add(column.Clone());
			}

			columnDefinitions.drawLineSeparator = drawLineSeparator;
			columnDefinitions.equalWidth = equalWidth;
			columnDefinitions.columnCount = columnCount;
			columnDefinitions.space = space;

			return columnDefinitions;
		}

		public override string ToString()
		{
			string value = "";
					
			if (equalWidth != ExtendedBoolean.False) 
			{
				if (equalWidth == ExtendedBoolean.True) 
				{
					value = " w:equalWidth=\"1\"";
				}
				else
				{
					value = " w:equalWidth=\"0\"";			
				}
			}

			if (columnCount > -1)
			{
				value = value + " w:num=\"" + columnCount.ToString() + "\"";
			}

			if (drawLineSeparator != ExtendedBoolean.False) 
			{
				if (drawLineSeparator == ExtendedBoolean.True) 
				{
					value = value + " w:sep=\"1\"";
				}
				else 
				{
					value = value + " w:sep=\"0\"";
				}
			}

			if (space > -1)
			{
				value = value + " w:space=\"" + space.ToString() + "\"";
			}				

			// The element always has an open and a close tag, even with no columns; for example,
			// EqualWidth True, count 2, space 720 and no columns give <w:cols w:equalWidth="1"
			// w:num="2" w:space="720"></w:cols>.
			string xml = "<w:cols" + value + ">";

			for (int i = 0; i < columns.Count; i++ )
			{
				xml += columns[i].ToString();
			}

			xml += "</w:cols>";
			return xml;

		}

		/// <summary>
		/// Returns the live list, so callers add or remove columns through it; there is no setter.
		/// </summary>
		public IList<SingleColumn> Columns
		{
			get
			{
				return columns;
			}
		}

		public ExtendedBoolean EqualWidth
		{
			get
			{
				return equalWidth;
			}
			set
			{
				equalWidth = value;
			}
		}


		public int EqualWidthColumnsCount
		{
			get 
			{
				return columnCount;
			}
			set
			{
				columnCount = value;
			}
		}

		public ExtendedBoolean DrawLineBetweenColumns
		{
			get
			{
				return drawLineSeparator;
			}
			set
			{
				drawLineSeparator = value;
			}
		}

		public int Space
		{
			get  
			{
				return space;
			}
			set
			{
				space = value;
			}
		}
	}
}
