/*
 * Models an ODF form grid control. It reads the grid's form attributes, properties, event
 * listeners and columns from an OdfReader, keeps them in fields and lists, and writes them back as
 * a form:grid XML string. Parse runs only from the internal constructor; the public constructor
 * leaves every field at its default, with tabIndex at -1. Clone deep-copies the three child lists
 * and copies the scalar fields, and CloneControl returns that copy through the Control base.
 * ToString rebuilds the element from the current state and writes optional attributes only when
 * they hold a non-default value.
 */
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Text;

namespace Independentsoft.Office.Odf.Forms
{
    /// <summary>
    /// Represents a grid. 
    /// </summary>
    public class Grid : Control
    {
		/// <summary>
		/// Each scalar field maps to one attribute in the form namespace. String fields stay null
		/// when their attribute is absent, and ToString then leaves that attribute out.
		/// </summary>
		private string name;
		private string controlImplementation;
		private string id;
		private string defaultValue;
		private bool isDisabled;
		private bool isPrintable;
		/// <summary>
		/// -1 means no tab index. Parse overwrites it only when tab-index is present and non-empty,
		/// and ToString writes it only for values above -1. So tab-index="3" round-trips as 3,
		/// while an absent attribute stays -1 and is not written.
		/// </summary>
		private int tabIndex = -1;
		private string title;
		/// <summary>
		/// Read from and written as the form:tab-cycle attribute.
		/// </summary>
		private bool enableTabbingNavigation;
		
		/// <summary>
		/// Holds the columns in document order. It is created up front, so Columns never returns
		/// null and Clone and ToString can iterate it without a null check.
		/// </summary>
		private IList<FormColumn> columns = new List<FormColumn>();

		/// <summary>
		/// Initializes a new instance of the Grid class.
		/// </summary>
		public Grid()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on the form:grid start element, because Parse reads
		/// attributes from the current node before walking the children.
		/// </summary>
		internal Grid(OdfReader reader)
		{
			Parse(reader);
		}

		private void Parse(OdfReader reader)
		{
			name = reader.XmlReader.GetAttribute("name", OdfSchema.Form.OpenDocument); ;
			controlImplementation = reader.XmlReader.GetAttribute("control-implementation", OdfSchema.Form.OpenDocument);
			id = reader.XmlReader.GetAttribute("id", OdfSchema.Form.OpenDocument);
			defaultValue = reader.XmlReader.GetAttribute("value", OdfSchema.Form.OpenDocument);
			title = reader.XmlReader.GetAttribute("title", OdfSchema.Form.OpenDocument);

			// Boolean and integer attributes are fetched as strings first. An absent or empty
			// value then leaves the field at its default (false, or -1 for the tab index) and is
			// never passed to OdfConvert.
			string currentIsDisabled = reader.XmlReader.GetAttribute("disabled", OdfSchema.Form.OpenDocument);
			string tempIsPrintable = reader.XmlReader.GetAttribute("printable", OdfSchema.Form.OpenDocument);
			string tempTabIndex = reader.XmlReader.GetAttribute("tab-index", OdfSchema.Form.OpenDocument);
			string tempEnableTabbingNavigation = reader.XmlReader.GetAttribute("tab-cycle", OdfSchema.Form.OpenDocument);

			if (currentIsDisabled != null && currentIsDisabled.Length > 0)
			{
				this.isDisabled = OdfConvert.ToBoolean(currentIsDisabled);
			}

			if (tempIsPrintable != null && tempIsPrintable.Length > 0)
			{
				this.isPrintable = OdfConvert.ToBoolean(tempIsPrintable);
			}

			if (tempTabIndex != null && tempTabIndex.Length > 0)
			{
				this.tabIndex = OdfConvert.ToInt(tempTabIndex);
			}

			if (tempEnableTabbingNavigation != null && tempEnableTabbingNavigation.Length > 0)
			{
				this.enableTabbingNavigation = OdfConvert.ToBoolean(tempEnableTabbingNavigation);
			}

			// Walks forward node by node until the grid's end tag, or stops on the start tag
			// itself when the grid is self-closing. Recognised children go to their parsers; any
			// other node is stepped over by the Read at the bottom.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument)
				{
					// Collects every form:property inside form:properties. The inner loop stops on
					// the properties end tag or on an empty properties element, and the outer Read
					// then moves past it.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument)
						{
							FormProperty property = new FormProperty(reader);
							Properties.Add(property);
						}

						if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument)
				{
					// FormColumn reads the column from the reader. The end-of-grid check below
					// then tests whatever node the reader is on when the constructor returns.
					FormColumn column = new FormColumn(reader);
					this.columns.Add(column);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfSchema.Office.OpenDocument)
				{
					// Same pattern as the properties loop, except that the wrapper is matched in
					// the office namespace and each listener in the script namespace.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == OdfSchema.Script.OpenDocument)
						{
							ScriptEventListener pair = new ScriptEventListener(reader);
							this.eventListeners.Add(pair);
						}

						if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == OdfSchema.Office.OpenDocument && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				// Checked after every branch, so an empty grid element ends the loop on its first
				// pass without reading past it.
				if (reader.XmlReader.LocalName == "grid" && reader.XmlReader.NamespaceURI == OdfSchema.Form.OpenDocument && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Gets content elements.
        /// </summary>
        /// <returns>Content elements list.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // A grid exposes no content elements; each call returns a new empty list.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets a copy of the current element.
        /// </summary>
        /// <returns>Copy of the current element. </returns>
        public Grid Clone()
        {
            // Child collections are cloned item by item, so edits to the copy's columns, listeners
            // or properties do not reach this instance. Strings are immutable and can be shared.
            Grid copy = new Grid();

            foreach (FormColumn formComlumn in columns)
            {
                copy.columns.Add(formComlumn.Clone());
            }

            copy.controlImplementation = controlImplementation;
            copy.defaultValue = defaultValue;
            copy.enableTabbingNavigation = enableTabbingNavigation;

            foreach (IEventListener listener in eventListeners)
            {
                copy.eventListeners.Add(listener.Clone());
            }

            copy.id = id;
            copy.isDisabled = isDisabled;
            copy.isPrintable = isPrintable;
            copy.name = name;

            foreach (FormProperty formProperty in Properties)
            {
                copy.Properties.Add(formProperty.Clone());
            }

            copy.tabIndex = tabIndex;
            copy.title = title;

            return copy;
        }

        /// <summary>
        /// Gets a copy of the current element.
        /// </summary>
        /// <returns>Copy of the current element. </returns>
        internal override Forms.Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns information about current element in text form.
        /// </summary>
        /// <returns>The string that summarizes information about current element.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order. Booleans are written only when true, so a
            // parsed disabled="false" is written back with no attribute at all.
            StringBuilder builder = new StringBuilder();

            if (name != null)
            {
                builder.Append(" " + "form:name" + "=" + "\"" + OdfConvert.EscapeAttributeValue(name) + "\"");
            }

            if (controlImplementation != null)
            {
                builder.Append(" " + "form:control-implementation" + "=" + "\"" + OdfConvert.EscapeAttributeValue(controlImplementation) + "\"");
            }

            if (id != null)
            {
                builder.Append(" " + "form:id" + "=" + "\"" + OdfConvert.EscapeAttributeValue(id) + "\"");
            }

            if (defaultValue != null)
            {
                builder.Append(" " + "form:value" + "=" + "\"" + OdfConvert.EscapeAttributeValue(defaultValue) + "\"");
            }

            if (isDisabled)
            {
               builder.Append(" " + "form:disabled" + "=" + "\"true\"");
            }

            if (isPrintable)
            {
                builder.Append(" " + "form:printable" + "=" + "\"true\"");
            }

            if (tabIndex > -1)
            {
                builder.Append(" " + "form:tab-index" + "=" + "\"" + tabIndex.ToString() + "\"");
            }

            if (title != null)
            {
                builder.Append(" " + "form:title" + "=" + "\"" + OdfConvert.EscapeAttributeValue(title) + "\"");
            }

            if (enableTabbingNavigation)
            {
                builder.Append(" " + "form:tab-cycle" + "=" + "\"true\"");
            }


            // The start tag is never self-closed, so even a grid with no children is written as an
            // open and close tag pair.
            string xml = "<form:grid" + builder.ToString() + ">";



            if (Properties.Count > 0)
            {
                xml += "<form:properties>";

                for (int i = 0; i < Properties.Count; i++)
                {
                    xml += Properties[i].ToString();
                }

                xml += "</form:properties>";
            }

            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            // Columns are written after properties and event listeners, whatever order they had in
            // the source.
            for (int i = 0; i < columns.Count; i++)
            {
                xml += columns[i].ToString();
            }

            xml += "</form:grid>";

            return xml;
        }

        /// <summary>
        /// Gets a grid column collection. 
        /// </summary>
        public IList<FormColumn> Columns
        {
            get
            {
                // Returns the live list, so callers add or remove columns through it directly.
                return columns;
            }
        }

		/// <summary>
		/// Gets or sets a name of the element.
		/// </summary>
		public string Name
		{
			get 
			{ 
				return name; 
			}
			set 
			{ 
				name = value; 
			}
		}

		/// <summary>
		/// Gets or sets a control implementation name. 
		/// </summary>
		public string ControlImplementation
		{
			get 
			{ 
				return controlImplementation; 
			}
			set 
			{ 
				controlImplementation = value; 
			}
		}

		/// <summary>
		/// Gets or sets a form id.
		/// </summary>
		public string ID
		{
			get 
			{ 
				return id; 
			}
			set 
			{ 
				id = value; 
			}
		}

        /// <summary>
        /// Gets or sets a default value for the grid.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }
		
		/// <summary>
		/// Gets or sets a disabled state.
		/// </summary>	
		public bool IsDisabled
		{
			get 
			{ 
				return isDisabled; 
			}
			set 
			{ 
				isDisabled = value; 
			}
		}

		/// <summary>
		/// Gets or sets a printable state.
		/// </summary>	
		public bool IsPrintable
		{
			get 
			{ 
				return isPrintable; 
			}
			set 
			{ 
				isPrintable = value; 
			}
		}

		/// <summary>
		/// Gets or sets a control tab index.
		/// </summary>	
		public int TabIndex
		{
			get 
			{ 
				return tabIndex; 
			}
			set 
			{ 
				tabIndex = value; 
			}
		}

		/// <summary>
		/// Gets or sets a control title.
		/// </summary>	
		public string Title
		{
			get 
			{ 
				return title; 
			}
			set 
			{ 
				title = value; 
			}
		}

		/// <summary>
		/// Gets or sets a tabbing navigation state.
		/// </summary>	
		public bool EnableTabbingNavigation
		{
			get 
			{ 
				return enableTabbingNavigation; 
			}
			set 
			{ 
				enableTabbingNavigation = value; 
			}
		}
    }
}
