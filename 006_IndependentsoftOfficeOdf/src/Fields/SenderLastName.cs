/*
 * Represents a text:sender-lastname field as a text value plus an optional fixed flag. Both are
 * set through the constructor or the properties. ToString writes the element and includes
 * text:fixed only when the flag has a value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderLastName : Field
	{
		/// <summary>
		/// Null means unassigned, which keeps text:fixed out of the output.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public SenderLastName()
		{
		}

		public SenderLastName(string lastName)
		{
			val = lastName;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderLastName Clone()
		{
			SenderLastName clone = new SenderLastName();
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

			string xml = "<text:sender-lastname" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-lastname>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// False while unset; assigning false still causes fixed="false" to be written.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
