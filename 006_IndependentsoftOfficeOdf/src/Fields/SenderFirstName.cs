/*
 * Represents a text:sender-firstname field made of a text value and an optional fixed flag. The
 * constructor or the properties set them, and ToString emits the XML element, including text:fixed
 * only when the flag carries a value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderFirstName : Field
	{
		/// <summary>
		/// Null until assigned, which keeps the fixed attribute out of ToString output.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public SenderFirstName()
		{
		}

		public SenderFirstName(string firstName)
		{
			val = firstName;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderFirstName Clone()
		{
			SenderFirstName clone = new SenderFirstName();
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

			string xml = "<text:sender-firstname" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-firstname>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// False while unset; any assignment, false included, puts text:fixed into the output.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
