/*
 * Represents a text:sender-initials field holding text and an optional fixed flag, set by the
 * constructor or the properties. ToString writes the element and adds text:fixed only when the
 * flag was assigned.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SenderInitials : Field
    {
		/// <summary>
		/// Null while unassigned, so ToString writes no fixed attribute until this has a value.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderInitials()
		{
		}

		public SenderInitials(string initials)
		{
			val = initials;
		}

		public SenderInitials Clone()
		{
			SenderInitials clone = new SenderInitials();
			clone.isFixed = isFixed;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public override string ToString()
		{
			string values = "";
			
			if (isFixed.HasValue)
			{
				values += " text:fixed=\"" + (isFixed.Value ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower()) + "\"";
			}

			string xml = "<text:sender-initials" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-initials>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Reads false when unset. Setting either value causes the attribute to be written.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
