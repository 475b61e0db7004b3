/*
 * Holds a sender-title field as an optional fixed flag and its text, and writes them as a
 * text:sender-title element. Clone copies both values so that CloneField can return an independent
 * Field. No parsing constructor exists, so the text is set through the constructor or Value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	public class SenderTitle : Field
	{
		private bool? isFixed;
		private string val;

		public SenderTitle()
		{
		}

		public SenderTitle(string title)
		{
			this.val = title;
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SenderTitle Clone()
		{
			SenderTitle senderTitle = new SenderTitle();
			senderTitle.isFixed = isFixed;
			senderTitle.val = val;

			return senderTitle;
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

			// A null value still writes both tags with nothing between them. For example, with
			// IsFixed set to false the output is <text:sender-title
			// text:fixed="false"></text:sender-title>.
			String element = "<text:sender-title" + attributes + ">";
			
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:sender-title>";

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
