/*
 * Holds a TIME field's date-time picture. The internal constructor takes the text after the \@
 * switch out of raw field code, Format exposes it, and ToString builds field code from it again.
 * Clone copies the picture, and CloneField returns that copy typed as Field.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
	public class Time : Field
	{
		private const string datePart = "TIME";
		private string format;

		public Time()
		{
		}

		internal Time(string field)
		{
			Parse(field);
		}

		private void Parse(string field)
		{
			if (field != null && field.Length > 0)
			{
				field = field.Trim();

				// Everything from a \* switch onward is dropped, so only the \@ picture can be
				// read.
				int index = field.IndexOf("\\*");
				if (index > -1)
				{
					field = field.Substring(0, index - 1);
				}

				int index1 = field.IndexOf("\\@");

				if (index1 > -1)
				{
					format = field.Substring(index1 + 2);
					format = format.Trim();
					format = format.Trim(new char[] { '"' });
					// In field code ~q stands for an escaped quote and ~r for a bare quote;
					// ToString encodes them back in reverse order.
					format = format.Replace("~q", "\\\"");
					format = format.Replace("~r", "\"");
				}
			}
		}

		public Time Clone()
		{
			Time copy = new Time();
			copy.format = format;
			return copy;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string representation = datePart;

			if (format != null)
			{
				string tempFormat = format;

				tempFormat = tempFormat.Replace("\\\"", "~q");
				tempFormat = tempFormat.Replace("\"", "~r");

				// A picture with a space is quoted. For example, h:mm am/pm gives TIME \@ "h:mm
				// am/pm".
				if (tempFormat.IndexOf(" ") > -1)
				{
					tempFormat = "\"" + tempFormat + "\"";
				}

				representation += " \\@ " + tempFormat;
			}

			return representation;
		}

		public string Format
		{
			get 
			{
				return format; 
			}
			set 
			{
				format = value; 
			}
		}
	}
}
