using System;
using System.Text;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Provides information about the values for the conditional formatting color scale or data bar or icon set.
	/// </summary>
	public class ConditionalFormatValueObject
	{
		/// <summary>
		/// Only gte="1" is emitted, so a false value and a missing attribute produce the same XML.
		/// </summary>
		private bool isGreaterThanOrEqual;
		private ConditionalFormatValueObjectType type = ConditionalFormatValueObjectType.None;
		private string val;

		/// <summary>
		/// Initializes a new instance of the ConditionalFormatValueObject class.
		/// </summary>
		public ConditionalFormatValueObject()
		{
		}

		/// <summary>
		/// Copies all three fields; val is a string, so sharing the reference is enough.
		/// </summary>
		public ConditionalFormatValueObject Clone()
		{
			return new ConditionalFormatValueObject { isGreaterThanOrEqual = this.isGreaterThanOrEqual, type = this.type, val = this.val };
		}

		/// <summary>
		/// Produces a self-closing cfvo element with no children. Attributes with the None type or
		/// a null val are omitted.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			if (type != ConditionalFormatValueObjectType.None)
			{
				xml = xml + " type=\"" + Util.GetString(type) + "\"";
			}

			if (val != null)
			{
				xml = xml + " val=\"" + StringHelper.EncodeXml(val) + "\"";
			}

			if (isGreaterThanOrEqual)
			{
				xml += " gte=\"1\"";
			}

			return "<cfvo" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets if the icon in this set gets displayed at this value.
		/// </summary>
		public bool IsGreaterThanOrEqual
		{
			get { return isGreaterThanOrEqual; }
			set { isGreaterThanOrEqual = value; }
		}

		/// <summary>
		/// Gets or sets an enumeration representing the value object 
		/// </summary>
		public ConditionalFormatValueObjectType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Gets or sets the value of this color scale element
		/// </summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
