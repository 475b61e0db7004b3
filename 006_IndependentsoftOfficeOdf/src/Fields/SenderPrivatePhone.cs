/*
 * Represents a private sender phone field, written as a text:sender-phone-private element, holding
 * text and an optional fixed flag. The constructor or the properties set them, and ToString adds
 * text:fixed only when the flag was assigned.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SenderPrivatePhone : Field
    {
		/// <summary>
		/// Null means unassigned, and then no fixed attribute is written.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderPrivatePhone()
		{

		}
		
		public SenderPrivatePhone(string phone)
		{
			val = phone;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderPrivatePhone Clone()
		{
			SenderPrivatePhone clone = new SenderPrivatePhone();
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

			// The element is written as sender-phone-private.
			string xml = "<text:sender-phone-private" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-phone-private>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// False while unset; any assignment puts the attribute into the output.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
