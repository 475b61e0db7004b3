using System;
using System.Xml;
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
/// <summary>
    /// Represents boolean Values.
    /// </summary>
public	class BooleanValue : ItemValue
	{
		string caption;
		int count = -1;
		bool hasCalculatedValue;
		bool isUnusedItem;
		bool value;
		/// <summary>
		/// Int32.MinValue marks "no index". That leaves -1 and every other value free to be written
		/// as x v="...".
		/// </summary>
		int index = Int32.MinValue;
    /// <summary>
		/// Creates boolean value.
		/// </summary>
public		BooleanValue()
		{

		}
     /// <summary>
		/// Creates boolean value.
		/// </summary>
		/// <param name="value">Value.</param>
public		BooleanValue(bool value)
		{
this.value = value;
}
	
			internal BooleanValue(XmlReader reader)
			{
				Parse(reader);
			}private void Parse(XmlReader reader)
{
string caption = reader.GetAttribute("c");
string countText = reader.GetAttribute("in");
string hasCalculatedValueText = reader.GetAttribute("s");
string isUnusedItemText = reader.GetAttribute("u");
// A missing or empty v keeps the default of false.
string valueText = reader.GetAttribute("v");
 this.caption = caption;			if (countText != null && countText.Length > 0)
{
count = Int32.Parse(countText);
}
if (hasCalculatedValueText != null && hasCalculatedValueText.Length > 0)
{
hasCalculatedValue = OpenXmlUtils.ParseBool(hasCalculatedValueText);
}
if (isUnusedItemText != null && isUnusedItemText.Length > 0)
{
isUnusedItem = OpenXmlUtils.ParseBool(isUnusedItemText);
}
if (valueText != null && valueText.Length > 0)
{
value = OpenXmlUtils.ParseBool(valueText);
}

// Reads the optional x child for the index, then stops on the b end tag or on b itself when it is
// empty.
while (true)
{
if (reader.IsStartElement())
{
if (reader.LocalName == "x" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
string indexText = reader.GetAttribute("v");
if (indexText != null && indexText.Length > 0)
{
// When more than one x child is present, the last one read wins.
index = Int32.Parse(indexText);
}
}
}
if (reader.LocalName == "b" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
{break;
}
}
reader.Read();}
}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance</returns>
		public BooleanValue Clone()
		{
			// Every field is a value or a string, so the copy is independent.
			return new BooleanValue(){caption = caption, count = count, hasCalculatedValue = hasCalculatedValue, isUnusedItem = isUnusedItem, value=value, index = index};
		}

		internal override ItemValue CloneItemValue()
		{
			return Clone();
		}


		 /// <summary>
		/// Returns a string that represents the current object.
            /// </summary>
		public override string ToString()
		{
			string xml = "";

			// v is always written, as "1" or "0", because the value has no "not set" state.
			if (value)
			{
				xml += " v=\"1\"";
			}
			else
			{
				xml += " v=\"0\"";
			}
			if (isUnusedItem)
			{
				xml += " u=\"1\"";
			}
			if (hasCalculatedValue)
			{
				xml += " s=\"1\"";
			}
			if(caption != null)
			{
				xml += " c=\"" + OpenXmlUtils.Encode(caption) + "\"";
			}
			// -1 means "not set". A count of 0 is still written as in="0".
			if(count > -1)
			{
				xml += " in=\"" + count + "\"";
			}

			string childXml = "";

			if (index > Int32.MinValue)
			{
				childXml += "<x v=\"" + index + "\"/>";
			}

			// The b element is always written with an explicit end tag, even when it has no x
			// child.
			return "<b" + xml + ">" + childXml + "</b>";
		}

		/// <summary>
		/// Specifies the caption of this value.
		/// </summary>
public		string Caption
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

		/// <summary>
		/// Specifies the number of items in the list.
		/// </summary>
public		int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}
		
		/// <summary>
		/// Specifies whether value is a calculated item field.
		/// </summary>
public		bool HasCalculatedValue
		{
			get
			{
				return hasCalculatedValue;
			}
			set
			{
				hasCalculatedValue = value;
			}
		}
	
		/// <summary>
		/// Specifies whether value has been used.
		/// </summary>
public		bool IsUnusedItem
		{
			get
			{
				return isUnusedItem;
			}
			set
			{
				isUnusedItem = value;
			}
		}
		
		public bool Value
		{
			set
			{
				this.value = value;
			}
			get
			{
				return value;
			}

		}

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
