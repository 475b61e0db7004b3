/*
 * Represents a text:sender-email field holding a text value and an optional fixed flag. Both are
 * set by the constructor or the properties, and ToString emits the element with text:fixed only
 * when the flag was assigned.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderEmail : Field
	{
		/// <summary>
		/// Null means unassigned, and then the fixed attribute is omitted from the output.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderEmail()
		{

		}

		public SenderEmail(string email)
		{
			val = email;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderEmail Clone()
		{
			SenderEmail clone = new SenderEmail();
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

			string xml = "<text:sender-email" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-email>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// False while unset; once assigned, either value is written as an attribute.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
