/*
 * Parses and writes an AUTHOR field code: the internal constructor splits the text into a value
 * and case switches, and ToString rebuilds a field code from the same fields. Parse fills
 * authorValue and the four case flags, and Clone and ToString read them back.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
	public class Author : Field
	{
		/// <summary>
		/// Stays null when the text has no space after the field name, and becomes an empty string
		/// when a switch directly follows the name, as in AUTHOR \* Upper.
		/// </summary>
		private string authorValue = null;
		/// <summary>
		/// Parse can set several case flags at once, but ToString writes only the first one set, in
		/// the order Caps, FirstCap, Lower, Upper.
		/// </summary>
		private bool isCaps = false;
		private bool isFirstCap = false;
		private bool isLower = false;
		private bool isUpper = false;

		private const string fieldName = "AUTHOR";

		public Author()

		{
		}

		internal Author(string text)
		{
			Parse(text);
		}

		private void Parse(string text)
		{
			string originalText = text;

			if (originalText == null || text.Length <= 0)
			{
				return;
			}

			text = text.Trim();

			int switchIndex = text.IndexOf(" \\");

			if (switchIndex > -1)
			{
				int textIndex = text.IndexOf(" ");

				if (textIndex > -1)
				{
					// For AUTHOR "John Smith" \* Upper, the first space is at 6 and the switch at
					// 19, so this takes the 13 characters ' "John Smith"', which the cleanup below
					// reduces to John Smith.
					authorValue = text.Substring(textIndex, switchIndex - textIndex);
				}

				// The split yields an empty first piece, which the length check skips, and "*
				// Upper" is reduced to upper.
				string[] arguments = text.Substring(switchIndex).Split(new string[] { " \\" }, StringSplitOptions.None);

				for (int j = 0; j < arguments.Length; ++j)
				{
					string argument = arguments[j];
					argument = argument.Trim().TrimStart('*').Trim().ToLowerInvariant();

					if (argument.Length > 0)
					{
						if (argument != " \\")
						{
							// Case switches are compared without the leading asterisk and in
							// lower case, so "* Caps" matches caps.
							if (argument == "caps")
							{
								isCaps = true;
							}
							else if (argument == "firstcap")
							{
								isFirstCap = true;
							}
							else if (argument == "lower")
							{
								isLower = true;
							}
							else if (argument == "upper")
							{
								isUpper = true;
							}
						}
					}
				}
			}
			else
			{
				int textIndex = text.IndexOf(" ");

				if (textIndex > -1)
				{
					// With no switch, everything after the first space is the value.
					authorValue = text.Substring(textIndex);
				}
			}

			if (authorValue != null && authorValue.Length > 0)
			{
				authorValue = authorValue.Trim();
				// Quotes are stripped only after trimming, so spaces outside the quotes don't
				// block their removal.
				authorValue = authorValue.Trim(new char[] { '"' });
				authorValue = authorValue.Replace("\\\"", "\"");
				authorValue = authorValue.Replace("&quot;", "\"");
			}
		}

		public Author Clone()
		{
			return new Author() { IsCaps = isCaps, IsFirstCap = isFirstCap, IsLower = isLower, IsUpper = isUpper, authorValue = authorValue };
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string text = fieldName;

			if (authorValue != null)
			{
				string quotedString = authorValue;
				quotedString = quotedString.Replace("\"", "\\\"");
				quotedString = quotedString.Replace("\"", "&quot;");

				// A value containing a space is quoted so that it reads back as one value.
				if (quotedString.IndexOf(" ") > -1)
				{
					quotedString = "\"" + quotedString + "\"";
				}

				text = text + " " + quotedString;
			}

			if (isCaps)
			{
				text += " \\* Caps";
			}
			else if (isFirstCap)
			{
				text += " \\* FirstCap";
			}
			else if (isLower)
			{
				text += " \\* Lower";
			}
			else if (isUpper)
			{
				text += " \\* Upper";
			}

			return text;
		}

		public string Value
		{
			get { return authorValue; }
			set { authorValue = value; }
		}

		public bool IsCaps
		{
			get { return isCaps; }
			set { isCaps = value; }
		}

		public bool IsFirstCap
		{
			get { return isFirstCap; }
			set { isFirstCap = value; }
		}

		public bool IsLower
		{
			get { return isLower; }
			set { isLower = value; }
		}

		public bool IsUpper
		{
			get { return isUpper; }
			set { isUpper = value; }
		}
	}
}
