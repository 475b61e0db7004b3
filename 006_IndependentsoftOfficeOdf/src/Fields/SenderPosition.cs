/*
 * Represents a text:sender-position field made of text and an optional fixed flag, filled in by
 * the constructor or the properties. ToString turns them into XML and writes text:fixed only once
 * the flag has been assigned.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderPosition : Field
	{
		/// <summary>
		/// Stays null until assigned, and while null, ToString omits the fixed attribute.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public SenderPosition()
		{
		}

		public SenderPosition(string position)
		{
			val = position;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderPosition Clone()
		{
			SenderPosition clone = new SenderPosition();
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

			string xml = "<text:sender-position" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-position>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Returns false when unset. Any assignment makes the attribute appear in the output.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
