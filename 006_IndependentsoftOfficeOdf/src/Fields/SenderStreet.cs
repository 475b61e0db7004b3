/*
 * Models a sender-street field as an optional fixed flag plus the street text, and writes it as a
 * text:sender-street element. Clone copies both values, and CloneField returns that copy through
 * the Field base type. The class has no constructor that takes a reader, so its text comes only
 * from the string constructor or the Value property.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderStreet : Field
	{
		/// <summary>
		/// Null leaves text:fixed out of the output. The IsFixed getter returns false in that case,
		/// so reading IsFixed cannot tell an unset flag from false.
		/// </summary>
		private bool? isFixed;
		private string val;

		public SenderStreet()
		{
		}

		public SenderStreet(string street)
		{
			this.val = street;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderStreet Clone()
		{
			SenderStreet senderStreet = new SenderStreet();
			senderStreet.isFixed = isFixed;
			senderStreet.val = val;

			return senderStreet;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			if (isFixed.HasValue == true)
			{
				attributes += " text:fixed=\"" + (isFixed.Value == true ? "true" : "false") + "\"";
			}

			String element = "<text:sender-street" + attributes + ">";
			
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:sender-street>";

			return element;
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

		public bool IsFixed
		{
			get
			{
				if (isFixed.HasValue)
				{
					return isFixed.Value;
				}
				else
				{
					return default(bool);
				}
			}
			set { isFixed = value; }
		}

	}
}
