/*
 * Represents a style of the table family: the naming and inheritance values held by BaseStyle,
 * plus one TableProperties object and any style:map entries. The internal constructor reads a
 * style:style element from the Reader and stops at that element's end. It hands the
 * table-properties child to TableProperties and each map child to StyleMapping. The table-level
 * settings are reached through pass-through properties that read and write the owned
 * TableProperties instance. ToString hands the rendered properties to the base class for wrapping,
 * and Clone, ToStyle and ToBaseStyle all return copies.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class TableStyle : BaseStyle
    {
		/// <summary>
		/// Created up front so the pass-through properties and ToString work on a style built in
		/// code. Parse replaces it when the source has a table-properties child.
		/// </summary>
		private TableProperties tableProperties = new TableProperties();
		
		public TableStyle(): base()
        {
			this.family = StyleFamily.Table;
        }

		/// <summary>
		/// This constructor does not chain to this(), so it sets the family itself after assigning
		/// the name.
		/// </summary>
		public TableStyle(string name)
        {
            Name = name;
			this.family = StyleFamily.Table;
        }

		/// <summary>
		/// Chaining to this() sets the family to Table before Parse runs.
		/// </summary>
		internal TableStyle(Reader reader): this()
        {
            Parse(reader);
        }

		/// <summary>
		/// Attributes are read while the reader is still on the style:style start element. The two
		/// values that need conversion are applied only when present and non-empty. The loop then
		/// scans the child nodes until the style:style end tag, or stops at once if the element is
		/// self-closing.
		/// </summary>
		private void Parse(Reader reader)
		{
			Name = reader.XmlReader.GetAttribute("name", Namespace.STYLE);
			DisplayName = reader.XmlReader.GetAttribute("display-name", Namespace.STYLE);
			ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", Namespace.STYLE);
			NextStyle = reader.XmlReader.GetAttribute("next-style-name", Namespace.STYLE);
			this.ListStyle = reader.XmlReader.GetAttribute("list-style-name", Namespace.STYLE);
			MasterPageName = reader.XmlReader.GetAttribute("master-page-name", Namespace.STYLE);
			DataStyle = reader.XmlReader.GetAttribute("data-style-name", Namespace.STYLE);
			Class = reader.XmlReader.GetAttribute("class", Namespace.STYLE);
			string styleAutoUpdate = reader.XmlReader.GetAttribute("auto-update", Namespace.STYLE);
			string styleOutlineLevel = reader.XmlReader.GetAttribute("default-outline-level", Namespace.STYLE);

			if (styleAutoUpdate != null && styleAutoUpdate.Length > 0)
			{
				EnableAutoUpdate = Conversion.ToBool(styleAutoUpdate);
			}

			if (styleOutlineLevel != null && styleOutlineLevel.Length > 0)
			{
				OutlineNumberingLevel = Conversion.ToInt(styleOutlineLevel);
			}

			while (true)
			{
				// The else branch keeps a table-properties start element from also being tested as
				// a map. When TableProperties returns, the reader is on its end tag, so the Read
				// below moves past it.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-properties" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					tableProperties = new TableProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "map")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.STYLE)
                        {
                            StyleMapping mapping = new StyleMapping(reader);
                            // Mappings are appended in document order.
                            styleMappings.Add(mapping);
                        }
                    }
                }

				// Any node named style in the style namespace that is an end tag or an empty
				// element ends the loop. The check runs on every node, including the first.
				if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}			
		}
		
        /// <summary>
        /// Copies the BaseStyle values one by one, clones each style mapping, and clones the table
        /// properties, so the copy shares no StyleMapping or TableProperties object with this
        /// style. family is copied as well, replacing the Table value set by the constructor with
        /// whatever this instance holds.
        /// </summary>
        public TableStyle Clone()
        {
            TableStyle tableStyle = new TableStyle();
            tableStyle.Name = this.Name;
            tableStyle.DisplayName = this.DisplayName;
            tableStyle.ParentStyle = this.ParentStyle;
            tableStyle.NextStyle = this.NextStyle;
            tableStyle.ListStyle = this.ListStyle;
            tableStyle.MasterPageName = this.MasterPageName;
            tableStyle.DataStyle = this.DataStyle;
            tableStyle.Class = this.Class;
            tableStyle.EnableAutoUpdate = this.EnableAutoUpdate;
            tableStyle.OutlineNumberingLevel = this.OutlineNumberingLevel;
            tableStyle.family = this.family;
			
			foreach (StyleMapping mapping in styleMappings)
			{
			    tableStyle.styleMappings.Add(mapping.Clone());
			}
			
            tableStyle.tableProperties = this.tableProperties.Clone();

            return tableStyle;
        }

        /// <summary>
        /// Both conversions return a new copy rather than this instance, so callers can change the
        /// result without affecting this style.
        /// </summary>
        internal override Style ToStyle()
        {
            return Clone();
        }

        internal override BaseStyle ToBaseStyle()
        {
            return Clone();
        }

        /// <summary>
        /// The rendered properties are passed to the base ToString(string) overload as the inner
        /// content. They are left out only when the text equals the value that IsSupportedStyle
        /// matches.
        /// </summary>
        public override string ToString()
        {
            string style = "";
            string text = tableProperties.ToString();

            if (!TableProperties.IsSupportedStyle(text))
            {
                style = style + text;
            }

            return ToString(style);
        }

        /// <summary>
        /// This and the following properties forward straight to the owned TableProperties. Setting
        /// them on the style changes that object and the next ToString output.
        /// </summary>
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
	}
}
