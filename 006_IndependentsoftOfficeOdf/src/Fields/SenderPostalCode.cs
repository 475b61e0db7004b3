/*
 * Represents a text:sender-postal-code field with a text value and an optional fixed flag. The
 * constructor or the properties supply them, and ToString writes the element, adding text:fixed
 * only when the flag holds a value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderPostalCode : Field
	{
		/// <summary>
		/// Null while never assigned, in which case ToString writes no fixed attribute.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderPostalCode()
		{

		}

		public SenderPostalCode(string postalCode)
		{
			val = postalCode;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderPostalCode Clone()
		{
			SenderPostalCode clone = new SenderPostalCode();
			clone.isFixed = isFixed;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string values = "";
			
			if (isFixed.HasValue)
			{
				values += " text:fixed=\"" + (isFixed.Value ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower()) + "\"";
			}

			string xml = "<text:sender-postal-code" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-postal-code>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Reads false while unset. Once assigned, even to false, the attribute is written.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
