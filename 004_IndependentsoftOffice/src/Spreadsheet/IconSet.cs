/*
 * Represents an icon set conditional formatting rule that is read from an "iconSet" element
 * through the internal reader constructor, copied by Clone, and written back as XML by ToString.
 * Parse reads the element's attributes first. It then walks the child nodes, adding each "cfvo"
 * child to the value object list and keeping any "extLst" child as raw XML, and stops at the
 * element's end. The nullable isPercent and showValue fields record whether each attribute was
 * present. ToString writes them only when they were set, while their getters report true when they
 * are absent.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies an icon set conditional formatting rule for a cell value
	/// </summary>
	public class IconSet
	{
        #region Properties
		/// <summary>
		/// The property exposes no setter, but the list itself can be changed. Parse and Clone add
		/// to it, and ToString writes its entries in list order.
		/// </summary>
		private IList<ConditionalFormatValueObject> conditionalFormatValueObjects = new List<ConditionalFormatValueObject>();
		
		/// <summary>
		/// Value objects in this icon set
		/// </summary>
		public IList<ConditionalFormatValueObject> ConditionalFormatValueObjects
		{
			get
			{
				return conditionalFormatValueObjects;
			}
		}

		private IconSetType type = IconSetType.None;

		/// <summary>
		/// Type of icon set with which to categorize values
		/// </summary>
		public IconSetType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Null means the attribute was never given. In that case the getter reports true and
		/// ToString leaves percent out.
		/// </summary>
		private bool? isPercent = null;

		/// <summary>
		/// Specifies whether the thresholds of the value objects are percentages
		/// </summary>
		public bool IsPercent
		{
			get
			{
				return isPercent.GetValueOrDefault(true);
			}
			set
			{
				isPercent = value;
			}
		}

		private bool isReverse = false;

		/// <summary>
		/// Specifies whether the icon order is reversed
		/// </summary>
		public bool IsReverse
		{
			get
			{
				return isReverse;
			}
			set
			{
				isReverse = value;
			}
		}

		private bool? showValue = null;

		/// <summary>
		/// Specifies whether to display the values of the cells that have this conditional formatting
		/// </summary>
		public bool ShowValue
		{
			get
			{
				return showValue.GetValueOrDefault(true);
			}
			set
			{
				showValue = value;
			}
		}

		/// <summary>
		/// Holds the raw outer XML of an extLst child. ToString appends it unchanged after the
		/// value objects.
		/// </summary>
		internal string extensionListXml = null;
		#endregion

		/// <summary>
		/// Creates new icon set
		/// </summary>
		public IconSet()
		{
		}

		internal IconSet(InternalXmlReader reader)
		{
			Parse(reader);
		}
  
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "iconSet";

			string iconSet = reader.XmlReader.GetAttribute("iconSet");
			string percent = reader.XmlReader.GetAttribute("percent");
			string reverse = reader.XmlReader.GetAttribute("reverse");
			string showValue = reader.XmlReader.GetAttribute("showValue");
		
			// A missing or empty attribute leaves the field's default in place; for example,
			// without reverse, isReverse stays false.
			if (iconSet != null && iconSet.Length > 0)
			{
				type = SpreadsheetEnumUtil.ParseIconSetType(iconSet);
			}
		
			if (percent != null && percent.Length > 0)
			{
				this.isPercent = SpreadsheetEnumUtil.ParseBoolean(percent);
			}
		
			if (reverse != null && reverse.Length > 0)
			{
				this.isReverse = SpreadsheetEnumUtil.ParseBoolean(reverse);
			}
		
			if (showValue != null && showValue.Length > 0)
			{
				this.showValue = SpreadsheetEnumUtil.ParseBoolean(showValue);
			}
			while (true)
			{
				// Each cfvo start element becomes a new value object. A missing gte or type keeps
				// that object's default, but an empty val is still stored.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cfvo" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string xgte = reader.XmlReader.GetAttribute("gte");
					string xval = reader.XmlReader.GetAttribute("val");
					string xtype = reader.XmlReader.GetAttribute("type");
					
					ConditionalFormatValueObject obj = new ConditionalFormatValueObject();
					
					if (xgte != null && xgte.Length > 0)
					{
						obj.IsGreaterThanOrEqual = SpreadsheetEnumUtil.ParseBoolean(xgte);
					}
		
					if (xtype != null && xtype.Length > 0)
					{
						obj.Type = SpreadsheetEnumUtil.ParseConditionalFormatValueObjectType(xtype);
					}
		
					if (xval != null)
					{
						obj.Value = xval;
					}
					
					conditionalFormatValueObjects.Add(obj);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
				{
					extensionListXml = reader.XmlReader.ReadOuterXml();
					// ReadOuterXml has already moved the reader past the extLst element. The
					// continue skips the Read below, which would otherwise step over the node that
					// follows.
					continue;
				}
				// Stops at the iconSet end tag, or right away when the element is self-closing and
				// has no children.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S  && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		public IconSet Clone()
		{
			IconSet iconSet = new IconSet();
			// Each value object is cloned, so the copy's list shares no entries with this one.
			foreach (ConditionalFormatValueObject value in conditionalFormatValueObjects)
			{
				iconSet.conditionalFormatValueObjects.Add(value.Clone());
			}
			iconSet.type = type;
			iconSet.isPercent = isPercent;
			iconSet.isReverse = isReverse;
			iconSet.showValue = showValue;
			iconSet.extensionListXml = extensionListXml;
			return iconSet;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string attributes = "";
		
			if (type != IconSetType.None)
			{
				attributes += " iconSet=\"" + SpreadsheetEnumUtil.ParseIconSetType(type) + "\"";
			}
		
			// Checks the nullable field rather than the property, so an unset value is not
			// written. A value explicitly set to false is written as percent="0".
			if (isPercent != null)
			{
				attributes += " percent=\"" + (isPercent.Value ? "1" : "0") + "\"";
			}
		
			if (isReverse)
			{
				attributes += " reverse=\"1\"";
			}
		
			if (showValue != null)
			{
				attributes += " showValue=\"" + (showValue.Value ? "1" : "0") + "\"";
			}
		
			string xml = "<iconSet" + attributes + ">";

			for (int i = 0; i < conditionalFormatValueObjects.Count; i++)
			{
				xml += conditionalFormatValueObjects[i].ToString();
			}

			if (extensionListXml != null && extensionListXml.Length > 0)
			{
				xml += extensionListXml;
			}

			xml += "</iconSet>";

			return xml;
		}
	}
}
