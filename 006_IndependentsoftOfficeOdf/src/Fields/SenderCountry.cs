/*
 * Represents a text:sender-country field as text plus an optional fixed flag, set through the
 * constructor or the properties. ToString produces the XML element and writes text:fixed only when
 * the flag holds a value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderCountry : Field
	{
		/// <summary>
		/// Null while unassigned, and ToString writes text:fixed only once this has a value.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderCountry()
		{

		}

		public SenderCountry(string country)
		{
			val = country;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderCountry Clone()
		{
			SenderCountry clone = new SenderCountry();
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

			string xml = "<text:sender-country" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-country>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Gives false when never set. Setting it to false still causes fixed="false" to be
			// written.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
