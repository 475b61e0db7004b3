/*
 * Holds a text:sender-city field's text and an optional fixed flag, which can be set through the
 * constructor or the properties. ToString writes the element and adds text:fixed only when the
 * flag has a value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SenderCity : Field
    {
		/// <summary>
		/// Null means the flag was never assigned, so ToString leaves the attribute out.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderCity()
		{

		}

		public SenderCity(string city)
		{
			val = city;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderCity Clone()
		{
			SenderCity clone = new SenderCity();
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

			string xml = "<text:sender-city" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-city>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Reads false while unset; assigning false still makes the attribute appear.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
