/*
 * Represents an ODF style of the table column family. Parse reads the style:style element's common
 * attributes, a table-column-properties child, map entries and any other child elements from an
 * InternalXmlReader, and ToString writes them back through the base ToString(string). The column
 * attributes are exposed on this class as pass-through properties over a single ColumnProperties
 * object, so values set here and values parsed from the document end up in the same place. Clone
 * rebuilds the style field by field, cloning the properties object and each style mapping.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ColumnStyle : BaseStyle
	{
		/// <summary>
		/// Starts as an empty instance so the pass-through properties work before any parsing.
		/// Parse replaces it when a table-column-properties child is found, and a later child
		/// replaces an earlier one.
		/// </summary>
		private ColumnProperties columnProperties = new ColumnProperties();
		/// <summary>
		/// Holds the serialized XML of unrecognized children, replayed in order ahead of the column
		/// properties.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();

		public ColumnStyle() 
		{
			this.family = StyleFamily.Column;
		}

		public ColumnStyle(string name) 
		{
			this.Name = name;
			this.family = StyleFamily.Column;
		}

		/// <summary>
		/// Chains to the parameterless constructor so the column family is set before Parse runs.
		/// </summary>
		internal ColumnStyle(InternalXmlReader reader) : this()
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string styleElement = "style";
			string styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			this.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			this.ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			this.Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			string enableAutoUpdateString = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string outlineNumberingLevelString = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// Optional attributes are parsed only when non-empty; otherwise the base-class values
			// stay.
			if (enableAutoUpdateString != null && enableAutoUpdateString.Length > 0)
			{
				this.EnableAutoUpdate = Util.ParseBoolean(enableAutoUpdateString);
			}

			if (outlineNumberingLevelString != null && outlineNumberingLevelString.Length > 0)
			{
				this.OutlineNumberingLevel = Util.ParseInteger(outlineNumberingLevelString);
			}

			// Walks forward node by node until the style element's end tag, or stops at once if
			// the style element itself is empty. When the column properties parser returns, the
			// reader is on the end of table-column-properties. That node fails the stop test, so
			// Read moves on to the next node.
			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-column-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					this.columnProperties = new ColumnProperties(reader);
				}
				 
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					StyleMapping styleMapper = new StyleMapping(reader);
					this.styleMappings.Add(styleMapper);
				}			   
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
				{
					// Keeps the style element's own start tag out of the verbatim list.
					if (reader.XmlReader.LocalName != styleElement || reader.XmlReader.NamespaceURI != styleNamespace)
					{
						verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
					}
				}

				if (reader.XmlReader.LocalName == styleElement && reader.XmlReader.NamespaceURI == styleNamespace  && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Strings in verbatimChildren are shared, which is harmless because strings are immutable.
		/// </summary>
		public ColumnStyle Clone()
		{
			ColumnStyle cloned = new ColumnStyle();

			cloned.columnProperties = this.columnProperties.Clone();

			cloned.className = this.className;		
			cloned.dataStyle = this.dataStyle;
			cloned.displayName = this.displayName;
			cloned.enableAutoUpdate = this.enableAutoUpdate;
			cloned.family = this.family;
			cloned.listStyle = this.listStyle;
			cloned.masterPageName = this.masterPageName;
			cloned.name = this.name;
			cloned.nextStyle = this.nextStyle;
			cloned.outlineNumberingLevel = this.outlineNumberingLevel;
			cloned.parentStyle = this.parentStyle;

			foreach (StyleMapping item in this.styleMappings)
			{
				cloned.styleMappings.Add(item.Clone());
			}

			foreach (string item in this.verbatimChildren)
			{
				cloned.verbatimChildren.Add(item);
			}

			return cloned;
		}

		internal override Style CloneStyle()
		{
			return this.Clone();
		}

		internal override BaseStyle CloneBaseStyle()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string tmp = "";

			for (int i = 0; i < verbatimChildren.Count; i++)
			{
				tmp = tmp + verbatimChildren[i];
			}

			string columnPropertiesString = columnProperties.ToString();

			// The block is written when it was parsed from the document, even with no attributes,
			// or when any attribute was set through this class. For example, a new ColumnStyle
			// with only Width set still emits the block, even though present is false.
			if (columnProperties.present || !ColumnProperties.IsEmpty(columnPropertiesString))
			{
				tmp = tmp + columnPropertiesString;
			}

			return ToString(tmp);
		}

		/// <summary>
		/// Reads and writes go straight to columnProperties; the style keeps no separate copy.
		/// </summary>
		public Size Width
		{
			get
			{
				return columnProperties.Width;
			}

			set
			{
				columnProperties.Width = value;
			}
		}

		public int RelativeWidth
		{
			get
			{
				return columnProperties.RelativeWidth;
			}

			set
			{
				columnProperties.RelativeWidth = value;
			}
		}

		public bool UseOptimalWidth
		{
			get
			{
				return columnProperties.UseOptimalWidth;
			}

			set
			{
				columnProperties.UseOptimalWidth = value;
			}
		}

		/// <summary>
		/// Clearing this drops use-optimal-column-width from the output without changing
		/// UseOptimalWidth.
		/// </summary>
		public bool UseOptimalWidthSpecified
		{
			get
			{
				return columnProperties.UseOptimalWidthSpecified;
			}

			set
			{
				columnProperties.UseOptimalWidthSpecified = value;
			}
		}

		public Break BreakBefore
		{
			get
			{
				return columnProperties.BreakBefore;
			}

			set
			{
				columnProperties.BreakBefore = value;
			}
		}

		public Break BreakAfter
		{
			get
			{
				return columnProperties.BreakAfter;
			}

			set
			{
				columnProperties.BreakAfter = value;
			}
		}
	}
}
