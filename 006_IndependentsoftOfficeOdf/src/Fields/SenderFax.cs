/*
 * Represents a text:sender-fax field with a text value and an optional fixed flag. Both can be
 * filled in through the constructor or the properties. ToString writes the element and adds
 * text:fixed only when the flag has been assigned.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderFax : Field
	{
		/// <summary>
		/// Unassigned means null, and in that case ToString writes no fixed attribute.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderFax()
		{

		}

		public SenderFax(string fax)
		{
			val = fax;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderFax Clone()
		{
			SenderFax clone = new SenderFax();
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

			string xml = "<text:sender-fax" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-fax>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
		
		public bool IsFixed
		{
			// Reads false while unset. Assigning false still makes the attribute appear.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
