/*
 * Models a worksheet autoFilter element: an optional range reference, an optional sort state and
 * an ordered list of filter columns. The reading constructor expects the reader to sit on the
 * autoFilter start tag. It walks forward, handing each filterColumn or sortState start tag to that
 * type's own constructor, and stops at the closing tag or at once for a self-closing element.
 * Clone makes a deep copy and ToString writes the element back as XML text.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class AutoFilter
	{
		private string reference;

		private SortState sortState;

		/// <summary>
		/// Created with the object, so FilterColumns is never null and callers add columns straight
		/// into this list.
		/// </summary>
		private IList<FilterColumn> filterColumnList = new List<FilterColumn>();

		public string Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		public SortState SortState
		{
			get
			{
				return sortState;
			}
			set
			{
				sortState = value;
			}
		}

		public IList<FilterColumn> FilterColumns => filterColumnList;

		public AutoFilter()
		{
		}

		public AutoFilter(string reference)
		{
			this.reference = reference;
		}

		internal AutoFilter(InternalXmlReader er)
		{
			string localName = "autoFilter";
			string attribute = er.XmlReader.GetAttribute("ref");
			// An empty ref counts as absent, so reference stays null and ToString then writes no
			// ref attribute.
			if (attribute != null && attribute.Length > 0)
			{
				reference = attribute;
			}
			// The current node is checked before Read, so the first pass looks at the autoFilter
			// start tag itself; for <autoFilter/> IsEmptyElement ends the loop there.
			while (true)
			{
				if (er.XmlReader.IsStartElement() && er.XmlReader.LocalName == "filterColumn" && er.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/spreadsheetml/2006/main")
				{
					FilterColumn item = new FilterColumn(er);
					filterColumnList.Add(item);
				}
				else if (er.XmlReader.IsStartElement() && er.XmlReader.LocalName == "sortState" && er.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/spreadsheetml/2006/main")
				{
					// If more than one sortState appears, the last one read replaces the earlier
					// ones.
					sortState = new SortState(er);
				}
				if (er.XmlReader.LocalName == localName && er.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/spreadsheetml/2006/main")
				{
					if (er.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (er.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
				er.XmlReader.Read();
			}
		}

		public AutoFilter Clone()
		{
			AutoFilter autoFilter = new AutoFilter();
			if (reference != null)
			{
				autoFilter.reference = reference;
			}
			if (sortState != null)
			{
				autoFilter.sortState = sortState.Clone();
			}
			// Each column is copied through its own Clone, in the same order, so edits to the
			// copy's list leave this one unchanged.
			foreach (FilterColumn filterColumn in filterColumnList)
			{
				autoFilter.filterColumnList.Add(filterColumn.Clone());
			}
			return autoFilter;
		}

		public override string ToString()
		{
			string text = "";
			if (reference != null)
			{
				text = text + " ref=\"" + Util.GetXmlEncoded(reference) + "\"";
			}
			// The filter columns are written before the sort state, as the schema orders them,
			// whatever order they had when read.
			string text2 = "<autoFilter" + text + ">";
			for (int i = 0; i < filterColumnList.Count; i++)
			{
				text2 += filterColumnList[i].ToString();
			}
			if (sortState != null)
			{
				text2 += sortState.ToString();
			}
			text2 += "</autoFilter>";
			return text2;
		}
	}
}
