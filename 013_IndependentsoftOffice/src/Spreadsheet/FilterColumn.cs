/*
 * Reads one filterColumn element of a worksheet's autofilter into a column index, two button flags
 * and up to six optional child filters, and writes the same shape back as markup. The internal
 * constructor hands Parse an XmlReader positioned on the filterColumn start tag. Parse takes the
 * column's attributes first, then walks forward to the matching end tag. Along the way it builds
 * ColorFilter, DynamicFilter, IconFilter and Top from their attributes itself, and passes the
 * reader to CustomFilters and FilterCriteria. Clone copies the flags and clones each child that is
 * set, and ToString emits the children in a fixed order after the attributes.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class FilterColumn
    {
        /// <summary>
        /// -1 marks an unset column. Parse replaces it only when colId is present and non-empty,
        /// and ToString writes colId only for values above -1, so column 0 is still written.
        /// </summary>
        private int columnID = -1;
		private bool hideButton;
		/// <summary>
		/// Starts true to match the attribute's default, since ToString writes showButton only when
		/// it is false.
		/// </summary>
		private bool showButton = true;

		/// <summary>
		/// Each child filter stays null until Parse meets its element or a caller sets it; Clone
		/// and ToString skip null children.
		/// </summary>
		private ColorFilter colorFilter;
		private CustomFilters customFilters;
		private DynamicFilter dynamicFilter;
		private FilterCriteria filterCriteria;
		private IconFilter iconFilter;
		private Top top;

		/// <summary>
		/// Leaves every field at its default: no column, button shown, no child filters.
		/// </summary>
		public FilterColumn()
        {

        }

        /// <summary>
        /// Expects the reader on the filterColumn start element. On return the reader sits on that
        /// element's end tag, or on the element itself when it is self-closing.
        /// </summary>
        internal FilterColumn(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // These attributes must be read before the loop calls Read, because GetAttribute reads
            // the node the reader is on now; after moving to a child it would return that child's
            // attributes.
            string columnIDAttributeValue = reader.GetAttribute("colId");
            string hideButtonAttributeValue = reader.GetAttribute("hiddenButton");
            string showButtonAttributeValue = reader.GetAttribute("showButton");

            if (columnIDAttributeValue != null && columnIDAttributeValue.Length > 0)
            {
                // int.Parse throws FormatException for a non-numeric colId, and the exception
                // leaves Parse with the column half read.
                columnID = int.Parse(columnIDAttributeValue);
            }

            if (hideButtonAttributeValue != null && hideButtonAttributeValue.Length > 0)
            {
                hideButton = hideButtonAttributeValue.ToBoolean();
            }

            if (showButtonAttributeValue != null && showButtonAttributeValue.Length > 0)
            {
                showButton = showButtonAttributeValue.ToBoolean();
            }

            // Each pass tests the current node against the six child names in the main namespace,
            // then checks for the end condition, then advances one node. On the first pass the
            // reader is still on filterColumn itself, so a self-closing filterColumn stops here
            // with no children. A child that appears twice replaces the earlier one.
            while (true)
            {
                if (reader.IsStartElement() && string.Compare(reader.LocalName, "colorFilter", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    string cellColorAttributeValue = reader.GetAttribute("cellColor");
                    string formatIDAttributeValue = reader.GetAttribute("dxfId");

                    // A new object is made per element, so attributes that are missing keep
                    // whatever defaults ColorFilter has.
                    colorFilter = new ColorFilter();

                    if (cellColorAttributeValue != null && cellColorAttributeValue.Length > 0)
                    {
                        colorFilter.CellColor = cellColorAttributeValue.ToBoolean();
                    }

                    if (formatIDAttributeValue != null && formatIDAttributeValue.Length > 0)
                    {
                        colorFilter.FormatID = int.Parse(formatIDAttributeValue);
                    }
                }
                else if (reader.IsStartElement() && string.Compare(reader.LocalName, "customFilters", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    // CustomFilters takes the reader itself; the end check below then runs on
                    // whatever node the reader is on afterwards.
                    customFilters = new CustomFilters(reader);
                }
                else if (reader.IsStartElement() && string.Compare(reader.LocalName, "dynamicFilter", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    string typeAttributeValue = reader.GetAttribute("type");
					string valueAttributeValue = reader.GetAttribute("val");
					string maxValueAttributeValue = reader.GetAttribute("maxVal");

					dynamicFilter = new DynamicFilter();

					if (typeAttributeValue != null && typeAttributeValue.Length > 0)
                    {
						dynamicFilter.Type = typeAttributeValue.ToDynamicFilterType();
					}

                    if (valueAttributeValue != null && valueAttributeValue.Length > 0)
                    {
						// InvariantCulture makes a value such as 0.5 parse the same under any
						// thread culture, including one that uses a comma as decimal separator.
						dynamicFilter.Value = double.Parse(valueAttributeValue, CultureInfo.InvariantCulture);
					}

                    if (maxValueAttributeValue != null && maxValueAttributeValue.Length > 0)
                    {
						dynamicFilter.MaxValue = double.Parse(maxValueAttributeValue, CultureInfo.InvariantCulture);
					}
                }
                else if (reader.IsStartElement() && string.Compare(reader.LocalName, "filters", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    // The filters element is stored as FilterCriteria and written back through
                    // FilterCriteria's ToString.
                    filterCriteria = new FilterCriteria(reader);
                }
                else if (reader.IsStartElement() && string.Compare(reader.LocalName, "iconFilter", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    string iconSetAttributeValue = reader.GetAttribute("iconSet");
					string iconIDAttributeValue = reader.GetAttribute("iconId");

					iconFilter = new IconFilter();

					if (iconSetAttributeValue != null && iconSetAttributeValue.Length > 0)
                    {
						iconFilter.IconSetType = iconSetAttributeValue.ToIconSetType();
					}

                    if (iconIDAttributeValue != null && iconIDAttributeValue.Length > 0)
                    {
						iconFilter.IconID = int.Parse(iconIDAttributeValue);
					}
                }
                else if (reader.IsStartElement() && string.Compare(reader.LocalName, "top10", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    string filterValueAttributeValue = reader.GetAttribute("filterVal");
					string valueAttributeValue = reader.GetAttribute("val");
					string percentAttributeValue = reader.GetAttribute("percent");
					string topOrderAttributeValue = reader.GetAttribute("top");

					// The top10 element is held in Top: val and filterVal become doubles, while
					// percent and top become flags.
					top = new Top();

					if (filterValueAttributeValue != null && filterValueAttributeValue.Length > 0)
                    {
						top.FilterValue = double.Parse(filterValueAttributeValue, CultureInfo.InvariantCulture);
					}

                    if (valueAttributeValue != null && valueAttributeValue.Length > 0)
                    {
						top.Value = double.Parse(valueAttributeValue, CultureInfo.InvariantCulture);
					}

                    if (percentAttributeValue != null && percentAttributeValue.Length > 0)
                    {
						top.FilterByPercent = percentAttributeValue.ToBoolean();
					}

                    if (topOrderAttributeValue != null && topOrderAttributeValue.Length > 0)
                    {
						top.IsTopOrder = topOrderAttributeValue.ToBoolean();
					}
                }

                // Matching name and namespace as well as node type keeps a child's end tag, such
                // as that of filters, from stopping the loop early. IsEmptyElement covers a
                // self-closing filterColumn, which never produces an EndElement node.
                if (string.Compare(reader.LocalName, "filterColumn", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Advancing only after the end check means no child start tag is skipped: every
                // node, whitespace included, gets exactly one pass through the branches above.
                reader.Read();
            }
        }

		public FilterColumn Clone()
        {
            // The parameterless constructor's defaults are overwritten at once, so the copy keeps
            // this instance's values, including -1 for an unset column.
            FilterColumn copy = new FilterColumn();
			copy.columnID = this.columnID;
			copy.hideButton = this.hideButton;
			copy.showButton = this.showButton;

			// Each set child goes through its own Clone rather than copying the reference; unset
			// ones stay null in the copy.
			if (this.colorFilter != null)
            {
				copy.colorFilter = this.colorFilter.Clone();
			}

			if (this.customFilters != null)
            {
				copy.customFilters = this.customFilters.Clone();
			}

			if (this.dynamicFilter != null)
            {
				copy.dynamicFilter = this.dynamicFilter.Clone();
			}

			if (this.filterCriteria != null)
            {
				copy.filterCriteria = this.filterCriteria.Clone();
			}

			if (this.iconFilter != null)
            {
				copy.iconFilter = this.iconFilter.Clone();
			}

			if (this.top != null)
            {
				copy.top = this.top.Clone();
			}

			return copy;
        }

        /// <summary>
        /// Builds the markup by hand, and nothing here escapes it. hiddenButton is written only when
        /// true, as "1", and showButton only when false, as "0"; each default is left to the
        /// attribute's absence. For example, column 2 with a
        /// hidden button gives &lt;filterColumn colId="2"
        /// hiddenButton="1"&gt;&lt;/filterColumn&gt;.
        /// </summary>
        public override string ToString()
        {
            // Attributes are gathered first so they land inside the opening tag. For example,
            // column 0 with showButton false gives the tag filterColumn colId="0" showButton="0".
            string attributes = "";

            if(columnID > -1)
            {
                attributes = attributes + " colId=\"" + columnID.ToString() + "\"";
            }

            if(hideButton == true)
            {
                attributes = attributes + " hiddenButton=\"1\"";
            }

            if(showButton == false)
            {
                attributes = attributes + " showButton=\"0\"";
            }

            // The element is written with a separate end tag even when it has no children.
            string s = "<filterColumn" + attributes + ">";

            // Children are written in this fixed order, whatever order Parse met them in.
            if(colorFilter != null)
            {
                s = s + colorFilter.ToString();
            }

            if(customFilters != null)
            {
                s = s + customFilters.ToString();
            }

            if (dynamicFilter != null)
            {
                s = s + dynamicFilter.ToString();
            }

            if(filterCriteria != null)
            {
                s = s + filterCriteria.ToString();
            }

            if(iconFilter != null)
            {
                s = s + iconFilter.ToString();
            }

            if(top != null)
            {
                s = s + top.ToString();
            }

            s = s + "</filterColumn>";
            
            return s;
        }

        /// <summary>
        /// Any value below 0 keeps colId out of ToString's output; the setter accepts any int.
        /// </summary>
        public int ColumnID
        {
            get
            {
                return columnID;
            }
            set
            {
                columnID = value;
            }
        }
        public bool HideButton
        {
            get
            {
                return hideButton;
            }
            set
            {
                hideButton = value;
            }
        }
        /// <summary>
        /// Only false changes ToString's output, since true is left to the attribute's absence.
        /// </summary>
        public bool ShowButton
        {
            get
            {
                return showButton;
            }
            set
            {
                showButton = value;
            }
        }
        public ColorFilter ColorFilter
        {
            get
            {
                return colorFilter;
            }
            set
            {
                colorFilter = value;
            }
        }
        public CustomFilters CustomFilters
        {
            get
            {
                return customFilters;
            }
            set
            {
                customFilters = value;
            }
        }
        public DynamicFilter DynamicFilter
        {
            get
            {
                return dynamicFilter;
            }
            set
            {
                dynamicFilter = value;
            }
        }
        /// <summary>
        /// Holds the contents of the filters element.
        /// </summary>
        public FilterCriteria FilterCriteria
        {
            get
            {
                return filterCriteria;
            }
            set
            {
                filterCriteria = value;
            }
        }
        public IconFilter IconFilter
        {
            get
            {
                return iconFilter;
            }
            set
            {
                iconFilter = value;
            }
        }
        /// <summary>
        /// Holds the settings of the top10 element.
        /// </summary>
        public Top Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }
    }
}
