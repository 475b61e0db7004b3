/*
 * Holds a sender work-phone field as an optional fixed flag and the phone text, and writes them
 * out as markup. Clone copies both values, and CloneField hands out that copy as a Field. The text
 * comes from the constructor or the Value property, since no reader constructor exists.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderWorkPhone : Field
	{
		private bool? isFixed;
		private string val;

		public SenderWorkPhone()
		{
		}

		public SenderWorkPhone(string phone)
		{
			this.val = phone;
		}

		/// <summary>
		/// Returns a new empty list on every call, so adding items to it changes nothing in the
		/// field.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderWorkPhone Clone()
		{
			SenderWorkPhone senderWorkPhone = new SenderWorkPhone();
			senderWorkPhone.isFixed = isFixed;
			senderWorkPhone.val = val;

			return senderWorkPhone;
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

			// The element name written is text:sender-phone-work, which is not derived from the
			// class name.
			String element = "<text:sender-phone-work" + attributes + ">";
			
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:sender-phone-work>";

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
