/*
 * Holds the text and optional fixed flag of a text:sender-company field. Values come from the
 * constructor or the properties, and ToString turns them into XML, including text:fixed only when
 * the flag has been assigned.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderCompany : Field
	{
		/// <summary>
		/// Stays null until IsFixed is set, and while null, no fixed attribute is written.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public SenderCompany()
		{
		}

		public SenderCompany(string companyName)
		{
			val = companyName;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderCompany Clone()
		{
			SenderCompany clone = new SenderCompany();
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

			string xml = "<text:sender-company" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-company>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Returns false when unset. Any assignment, even false, makes ToString write the
			// attribute.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
