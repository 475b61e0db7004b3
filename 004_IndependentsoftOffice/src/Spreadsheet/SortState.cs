/*
 * Reads and writes a sortState element, which holds sort options and an ordered list of
 * SortCondition children. The internal constructor reads the attributes, builds one SortCondition
 * for each sortCondition child, and stops on the sortState end tag. ToString writes the
 * attributes, then any extra attributes kept from parsing, then each condition in list order.
 * Clone copies the options and clones every condition.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents sort state.
	/// </summary>
	public class SortState
	{
		/// <summary>
		/// This is the live list behind Conditions and Condition, and its order is the order in
		/// which conditions are written.
		/// </summary>
		private IList<SortCondition> conditions = new List<SortCondition>();
		private bool caseSensitive;
		private bool columnSort;
		/// <summary>
		/// When null, no ref is written. An empty value from parsing is kept and written as ref="".
		/// </summary>
		private string sortRange;
		private SortMethod method = SortMethod.None;
		/// <summary>
		/// Starts empty, so a new instance adds nothing. After parsing it holds the text from
		/// Util.GetExtraNamespacedAttributes, which ToString appends unchanged after the known
		/// attributes.
		/// </summary>
		private string extraAttributes = "";

		/// <summary>
		/// Initializes a new instance of the SortState class.
		/// </summary>
		public SortState()
		{
		}

		internal SortState(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "sortState";

			string caseSensitiveStr = reader.XmlReader.GetAttribute("caseSensitive");
			string columnSortStr = reader.XmlReader.GetAttribute("columnSort");
			string sortRangeStr = reader.XmlReader.GetAttribute("ref");
			string sortMethodStr = reader.XmlReader.GetAttribute("sortMethod");
			extraAttributes = Util.GetExtraNamespacedAttributes(reader.XmlReader);

			if (caseSensitiveStr != null && caseSensitiveStr.Length > 0)
			{
				caseSensitive = SpreadsheetEnumUtil.ParseBoolean(caseSensitiveStr);
			}

			if (columnSortStr != null && columnSortStr.Length > 0)
			{
				columnSort = SpreadsheetEnumUtil.ParseBoolean(columnSortStr);
			}

			if (sortRangeStr != null)
			{
				sortRange = sortRangeStr;
			}

			if (sortMethodStr != null && sortMethodStr.Length > 0)
			{
				method = SpreadsheetEnumUtil.ParseSortMethod(sortMethodStr);
			}

			// Each pass checks first for a sortCondition start tag and then for the sortState end.
			// A self-closing sortState matches the end test on the first pass, so it yields no
			// conditions.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sortCondition" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string customListStr = reader.XmlReader.GetAttribute("customList");
					string descendingStr = reader.XmlReader.GetAttribute("descending");
					string dxfIDStr = reader.XmlReader.GetAttribute("dxfId");
					string iconIdStr = reader.XmlReader.GetAttribute("iconId");
					string iconSetStr = reader.XmlReader.GetAttribute("iconSet");
					string refStr = reader.XmlReader.GetAttribute("ref");
					string sortByStr = reader.XmlReader.GetAttribute("sortBy");

					SortCondition sortCondition = new SortCondition();
					// The condition is added before its properties are filled in. Because the list
					// holds the reference, the later assignments still show up in the list.
					conditions.Add(sortCondition);

					if (customListStr != null)
					{
						sortCondition.CustomList = customListStr;
					}

					if (descendingStr != null && descendingStr.Length > 0)
					{
						sortCondition.Descending = SpreadsheetEnumUtil.ParseBoolean(descendingStr);
					}

					if (dxfIDStr != null && dxfIDStr.Length > 0)
					{
						// int.Parse throws on a non-numeric dxfId or iconId, which aborts the
						// whole parse.
						sortCondition.FormatID = int.Parse(dxfIDStr);
					}

					if (iconIdStr != null && iconIdStr.Length > 0)
					{
						sortCondition.IconID = int.Parse(iconIdStr);
					}

					if (iconSetStr != null && iconSetStr.Length > 0)
					{
						sortCondition.IconSetType = SpreadsheetEnumUtil.ParseIconSetType(iconSetStr);
					}

					if (refStr != null)
					{
						sortCondition.Reference = refStr;
					}

					if (sortByStr != null && sortByStr.Length > 0)
					{
						sortCondition.SortBy = SpreadsheetEnumUtil.ParseSortBy(sortByStr);
					}
				}

				if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S) &&
						(reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates new cloned instance of the SortState object.
		/// </summary>
		public SortState Clone()
		{
			SortState sortState = new SortState();

			foreach (SortCondition item in conditions)
			{
				// Cloning each item means the copy's conditions can be edited without touching
				// this object's conditions.
				sortState.conditions.Add(item.Clone());
			}

			sortState.caseSensitive = caseSensitive;
			sortState.columnSort = columnSort;
			sortState.sortRange = sortRange;
			sortState.method = method;
			sortState.extraAttributes = extraAttributes;

			return sortState;
		}

		public override string ToString()
		{
			string attributes = "";

			if (caseSensitive)
			{
				attributes += " caseSensitive=\"1\"";
			}

			if (columnSort)
			{
				attributes += " columnSort=\"1\"";
			}

			if (sortRange != null)
			{
				attributes += " ref=\"" + Util.EncodeEscapeCharacters(sortRange) + "\"";
			}

			if (method != SortMethod.None)
			{
				attributes += " sortMethod=\"" + SpreadsheetEnumUtil.ParseSortMethod(method) + "\"";
			}

			attributes += extraAttributes;

			// The open and close tags are always written, so a state with no conditions gives
			// <sortState></sortState> rather than a self-closing tag.
			string str = "<sortState" + attributes + ">";

			// Example: caseSensitive true, ref "A1:B5" and one descending condition on "A1:A5"
			// produce <sortState caseSensitive="1" ref="A1:B5"><sortCondition descending="1"
			// ref="A1:A5"/></sortState>.
			for (int i = 0; i < conditions.Count; i++)
			{
				str += conditions[i].ToString();
			}

			str += "</sortState>";

			return str;
		}

		/// <summary>
		/// Gets or sets the first condition. Returns null if there are no conditions; setting null clears all conditions.
		/// </summary>
		public SortCondition Condition
		{
			get
			{
				if (conditions.Count > 0)
				{
					return conditions[0];
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (value == null)
				{
					conditions.Clear();
				}
				else
				{
					// Only the first slot is replaced and later conditions stay. The given
					// instance is stored, not a copy.
					if (conditions.Count > 0)
					{
						conditions[0] = value;
					}
					else
					{
						conditions.Add(value);
					}
				}
			}
		}

		/// <summary>
		/// Gets conditions.
		/// </summary>
		public IList<SortCondition> Conditions
		{
			// There is no setter, so callers edit this list in place, and their changes show up in
			// ToString and Clone.
			get { return conditions; }
		}

		/// <summary>
		/// Gets or sets whether the sort is case sensitive.
		/// </summary>
		public bool CaseSensitive
		{
			get { return caseSensitive; }
			set { caseSensitive = value; }
		}

		/// <summary>
		/// Gets or sets, if true sorting columns instead of sorting rows.
		/// </summary>
		public bool ColumnSort
		{
			get { return columnSort; }
			set { columnSort = value; }
		}

		/// <summary>
		/// Gets or sets sort range.
		/// </summary>
		public string SortRange
		{
			get { return sortRange; }
			set { sortRange = value; }
		}

		/// <summary>
		/// Gets or sets sort method.
		/// </summary>
		public SortMethod Method
		{
			get { return method; }
			set { method = value; }
		}
	}
}
