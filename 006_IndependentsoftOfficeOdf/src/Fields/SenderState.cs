/*
 * Represents a sender state field, written as a text:sender-state-or-province element, with a text
 * value and an optional fixed flag. Both are set through the constructor or the properties, and
 * ToString emits text:fixed only when the flag has a value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderState : Field
	{
		/// <summary>
		/// Null until assigned, which keeps the fixed attribute out of ToString output.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public SenderState()
		{
		}

		public SenderState(string state)
		{
			val = state;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderState Clone()
		{
			SenderState clone = new SenderState();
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

			string xml = "<text:sender-state-or-province" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:sender-state-or-province>";

			return xml;
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Reads false when unset. Setting false still causes fixed="false" to be written.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
