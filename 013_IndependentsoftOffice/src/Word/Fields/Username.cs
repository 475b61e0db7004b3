/*
 * Models a USERNAME field as an optional text value plus Caps, FirstCap, Lower and Upper switch
 * flags. The internal constructor parses raw field code into these, the properties allow edits,
 * and ToString rebuilds field code from them. Clone copies every field, and CloneField hands back
 * that copy typed as Field. In field code, ~q marks an escaped quote and ~r a bare quote. Parse
 * decodes them and ToString encodes them again.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
	public class Username : Field
	{
		private const string datePart = "USERNAME";
		private string value;
		private bool isCaps = false;
		private bool isFirstCap = false;
		private bool isLower = false;
		private bool isUpper = false;

		public Username()
		{
		}

		internal Username(string field)
		{
			Parse(field);
		}

		private void Parse(string field)
		{
			// A null or empty input leaves no value and all flags false.
			if (field != null && field.Length > 0)
			{
				field = field.Trim();

				int index = field.IndexOf("\\");

				if (index > -1)
				{
					int index1 = field.IndexOf(" ");

					if (index1 > -1)
					{
						// The value is whatever lies between the first space and the first
						// backslash. For example, USERNAME "Ann Lee" \* Lower gives "Ann Lee"
						// before its quotes are stripped.
						value = field.Substring(index1, index - index1);
					}

					string[] pieces = field.Substring(index).Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);

					for (int j = 0; j < pieces.Length; j++)
					{
						string item = pieces[j];

						// Pieces like "* Lower" shrink to the switch name. Only exact,
						// case-sensitive names set a flag, and the rest are ignored.
						item = item.Trim().TrimStart('*').Trim();

						if (item.Length > 0)
						{
							if (item != "\\")
							{
								if (item == "Caps")
								{
									isCaps = true;
								}
								else if (item == "FirstCap")
								{
									isFirstCap = true;
								}
								else if (item == "Lower")
								{
									isLower = true;
								}
								else if (item == "Upper")
								{
									isUpper = true;
								}
							}
						}
					}
				}
				else
				{
					int index1 = field.IndexOf(" ");

					if (index1 > -1)
					{
						// With no backslash, the value is all text after the first space. Without
						// a space it stays null.
						value = field.Substring(index1);
					}
				}

				if (value != null && value.Length > 0)
				{
					value = value.Trim();
					value = value.Trim(new char[] { '"' });
					value = value.Replace("~q", "\\\"");
					value = value.Replace("~r", "\"");
				}
			}
		}

		public Username Clone()
		{
			Username copy = new Username();
			copy.isCaps = isCaps;
			copy.isFirstCap = isFirstCap;
			copy.isLower = isLower;
			copy.isUpper = isUpper;
			copy.value = value;

			return copy;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string representation = datePart;


			if (value != null)
			{
				string tempFormat = value;

				tempFormat = tempFormat.Replace("\\\"", "~q");
				tempFormat = tempFormat.Replace("\"", "~r");

				// Values containing a space are quoted so Parse reads them back whole.
				if (tempFormat.IndexOf(" ") > -1)
				{
					tempFormat = "\"" + tempFormat + "\"";
				}

				representation += " " + tempFormat;
			}


			// Just one switch is written, picked in the order Caps, FirstCap, Lower, Upper, even
			// if several flags are true.
			if (isCaps)
				representation += " \\* Caps";
			else if (isFirstCap)
				representation += " \\* FirstCap";
			else if (isLower)
				representation += " \\* Lower";
			else if (isUpper)
				representation += " \\* Upper";

			return representation;
		}

		public string Value
		{
			get 
			{
				return value; 
			}
			set 
			{
				this.value = value; 
			}
		}

		public bool IsCaps
		{
			get
			{
				return isCaps;
			}
			set
			{
				isCaps = value;
			}
		}

		public bool IsFirstCap
		{
			get
			{
				return isFirstCap;
			}
			set
			{
				isFirstCap = value;
			}
		}

		public bool IsLower
		{
			get
			{
				return isLower;
			}
			set
			{
				isLower = value;
			}
		}

		public bool IsUpper
		{
			get
			{
				return isUpper;
			}
			set
			{
				isUpper = value;
			}
		}
	}
}
