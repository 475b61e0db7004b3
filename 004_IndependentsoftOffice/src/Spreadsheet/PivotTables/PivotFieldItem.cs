/*
 * Models one pivot field item, read from and written back to an "item" XML element whose
 * single-letter attributes map onto the fields below. The internal constructor copies each
 * present, non-empty attribute into its field, then moves the reader to the item's end tag or to a
 * self-closing item element. ToString rebuilds the element, writing only the attributes whose
 * values differ from their defaults. Clone copies every field into a new instance.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public class PivotFieldItem
	{
		/// <summary>
		/// None means no t attribute is written by ToString.
		/// </summary>
		private PivotItemType type = PivotItemType.None;
		/// <summary>
		/// -1 marks "no x attribute". ToString writes x only for values above -1, so an index of 0
		/// is still written.
		/// </summary>
		private int index = -1;
		private bool hasChildItems;
		private bool expanded;
		private bool drillAcrossAttributes;
		private bool isCalculatedMember;
		private bool isHidden;
		private bool hasMissingValue;
		private string caption;
		private bool hasStringValue;
		private bool hideDetails;

		public PivotFieldItem()
		{

		}

		public PivotFieldItem(int index)
		{
			this.index = index;
		}

		public PivotFieldItem(PivotItemType type)
		{
			this.type = type;
		}

		/// <summary>
		/// Attributes are read from the reader's current node, so the reader must stand on the item
		/// start tag.
		/// </summary>
		internal PivotFieldItem(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string rootName = "item";

			caption = reader.XmlReader.GetAttribute("n");
		
			string childAttribute = reader.XmlReader.GetAttribute("c");
			string expandedAttribute = reader.XmlReader.GetAttribute("d");
			string drillAcrossAttribute = reader.XmlReader.GetAttribute("e");
			string calculatedAttribute = reader.XmlReader.GetAttribute("f");
			string hiddenAttribute = reader.XmlReader.GetAttribute("h");
			string missingAttribute = reader.XmlReader.GetAttribute("m");
			string stringAttribute = reader.XmlReader.GetAttribute("s");
			string minimalAttribute = reader.XmlReader.GetAttribute("sd");
			string typeAttribute = reader.XmlReader.GetAttribute("t");
			string indexAttribute = reader.XmlReader.GetAttribute("x");
			
			// A missing or empty attribute leaves the field at its default. This applies to every
			// attribute below.
			if (childAttribute != null && childAttribute.Length > 0)
			{
				hasChildItems = SpreadsheetEnumUtil.ParseBoolean(childAttribute);
			}
			
			if (expandedAttribute != null && expandedAttribute.Length > 0)
			{
				expanded = SpreadsheetEnumUtil.ParseBoolean(expandedAttribute);
			}
			
			if (drillAcrossAttribute != null && drillAcrossAttribute.Length > 0)
			{
				drillAcrossAttributes = SpreadsheetEnumUtil.ParseBoolean(drillAcrossAttribute);
			}
			
			if (calculatedAttribute != null && calculatedAttribute.Length > 0)
			{
				isCalculatedMember = SpreadsheetEnumUtil.ParseBoolean(calculatedAttribute);
			}
			
			if (hiddenAttribute != null && hiddenAttribute.Length > 0)
			{
				isHidden = SpreadsheetEnumUtil.ParseBoolean(hiddenAttribute);
			}
			
			if (missingAttribute != null && missingAttribute.Length > 0)
			{
				hasMissingValue = SpreadsheetEnumUtil.ParseBoolean(missingAttribute);
			}
			
			if (stringAttribute != null && stringAttribute.Length > 0)
			{
				hasStringValue = SpreadsheetEnumUtil.ParseBoolean(stringAttribute);
			}
			
			if (minimalAttribute != null && minimalAttribute.Length > 0)
			{
				// The sd flag is stored inverted. sd="0" sets hideDetails to true, and sd="1"
				// leaves it false. ToString writes sd="0" only when hideDetails is true, so the
				// value round-trips.
				hideDetails = !SpreadsheetEnumUtil.ParseBoolean(minimalAttribute);
			}

			if (typeAttribute != null && typeAttribute.Length > 0)
			{
				this.type = SpreadsheetEnumUtil.ParsePivotItemType(typeAttribute);
			}

			if (indexAttribute != null && indexAttribute.Length > 0)
			{
				// int.Parse throws if x is not a valid Int32, for example "abc" or "99999999999".
				index = int.Parse(indexAttribute);
			}

			// The check runs before each Read. A self-closing item therefore exits at once without
			// moving the reader. Otherwise the reader is advanced until it reaches the matching
			// item end tag in the Util.S namespace.
			while (true)
			{
				if (reader.XmlReader.LocalName == rootName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		public PivotFieldItem Clone()
		{ 
			// All eleven fields are copied here, including type and index, which the parameterless
			// constructor would otherwise leave at None and -1.
			PivotFieldItem clone = new PivotFieldItem();
			clone.hasChildItems = hasChildItems;
			clone.expanded = expanded;
			clone.drillAcrossAttributes = drillAcrossAttributes;
			clone.isCalculatedMember = isCalculatedMember;
			clone.isHidden = isHidden;
			clone.hasMissingValue = hasMissingValue;
			clone.caption = caption;
			clone.hasStringValue = hasStringValue;
			clone.hideDetails = hideDetails;
			clone.type = type;
			clone.index = index;

			return clone;
		}

		public override string ToString()
		{
			string xml = "";

			if (caption != null)
			{
				// An empty caption is still written, as n="". Only a null caption omits the
				// attribute.
				xml = xml + " n=\"" + Util.EncodeEscapeCharacters(caption) + "\"";
			}

			if (type != PivotItemType.None)
			{
				xml = xml + " t=\"" + SpreadsheetEnumUtil.ParsePivotItemType(type) + "\"";
			}

			if (isHidden)
			{
				xml = xml + " h=\"1\"";
			}

			if (hasStringValue)
			{
				xml = xml + " s=\"1\"";
			}

			if (hideDetails)
			{
				xml = xml + " sd=\"0\"";
			}
			
			if (isCalculatedMember)
			{
				xml = xml + " f=\"1\"";
			}

			if (hasMissingValue)
			{
				xml = xml + " m=\"1\"";
			}

			if (hasChildItems)
			{
				xml = xml + " c=\"1\"";
			}
			
			// For example, index 3 produces x="3", while the default -1 produces no x attribute.
			if (index > -1)
			{
				xml = xml + " x=\"" + index.ToString() + "\"";
			}
			
			if (expanded)
			{
				xml = xml + " d=\"1\"";
			}

			if (drillAcrossAttributes)
			{
				xml = xml + " e=\"1\"";
			}

			// The element is always self-closing, and its attributes appear in the fixed order
			// used above.
			return "<item" + xml + "/>";
		}

		public bool HasChildItems
		{
			get
			{
				return hasChildItems;
			}
			set
			{
				hasChildItems = value;
			}
		}

		public bool Expanded
		{
			get
			{
				return expanded;
			}
			set
			{
				expanded = value;
			}
		}

		public bool DrillAcrossAttributes
		{
			get
			{
				return drillAcrossAttributes;
			}
			set
			{
				drillAcrossAttributes = value;
			}
		}

		public bool IsCalculatedMember
		{
			get
			{
				return isCalculatedMember;
			}
			set
			{
				isCalculatedMember = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return isHidden;
			}
			set
			{
				isHidden = value;
			}
		}

		public bool HasMissingValue
		{
			get
			{
				return hasMissingValue;
			}
			set
			{
				hasMissingValue = value;
			}
		}

		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
			}
		}

		public bool HasStringValue
		{
			get
			{
				return hasStringValue;
			}
			set
			{
				hasStringValue = value;
			}
		}

		/// <summary>
		/// True is serialized as sd="0", and false omits sd altogether.
		/// </summary>
		public bool HideDetails
		{
			get
			{
				return hideDetails;
			}
			set
			{
				hideDetails = value;
			}
		}

		public PivotItemType Type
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
		/// Setting -1 removes the x attribute from ToString output.
		/// </summary>
		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}
	}
}
