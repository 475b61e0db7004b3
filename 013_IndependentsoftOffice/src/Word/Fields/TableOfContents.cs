/*
 * Holds a TOC field's instruction text as a value plus four format flags, parsing them from a
 * field code and writing them back through ToString. The constructor that takes a field code fills
 * the fields through ParseFieldString. Clone copies all five fields into a new instance, and
 * CloneField returns that copy as a Field. Parsing can set several flags from one code, but
 * ToString writes at most one switch, so flags set together do not all come back out.
 */
using System;
namespace Independentsoft.Office.Word.Fields
{
	public class TableOfContents : Field
	{
		const string _NAME = "TOC";
		private string value;
		private bool isCaps = false;
		private bool isFirstCap = false;
		private bool isLower = false;
		private bool isUpper = false;

		
		public TableOfContents()
		{
		}

		internal TableOfContents(string fieldCode)
		{
			ParseFieldString(fieldCode);
		}

		/// <summary>
		/// Takes the value from the text between the first space and the first backslash, or from
		/// everything after the first space when there is no backslash. It then trims, strips
		/// surrounding quotes and unescapes. Example: TOC "a b" \* MERGEFORMAT gives the value a b
		/// and sets isCaps. A null fieldCode leaves every field at its default.
		/// </summary>
		private void ParseFieldString(string fieldCode)
		{
			if (fieldCode != null)
			{
				int length = fieldCode.Length;

				for (int i = 0; i < length; i++)
				{
					string temp = fieldCode.Trim();

					if(temp != fieldCode)
					{
						fieldCode = temp;
					}
					else
					{
						break;
					}
				}

				int index = fieldCode.IndexOf("\\");

				if(index > -1)
				{
					int valueIndex = fieldCode.IndexOf(" ");

					if (valueIndex > -1)
					{
						value = fieldCode.Substring(valueIndex, index - valueIndex);
					}

					// Splitting on backslash drops the backslashes, so an element is compared only
					// after trimming the text that follows each one and the asterisk of a format switch.
					string[] elements = fieldCode.Substring(index).Split('\\');
				
					for (int i = 0; i < elements.Length; i++)
					{
						string element = elements[i];
						element = element.Trim().TrimStart('*').Trim();

						if(element.Length > 0)
						{
							if(element != "\\")
							{
								// Each recognised switch word sets the flag mapped to it here.
								// Unknown words are ignored, and flags already set stay set.
								if(element == "MERGEFORMAT")
								{
									isCaps = true;
								}
								else if(element == "FirstCap")
								{
									isFirstCap = true;
								}
								else if(element == "CHARFORMAT")
								{
									isLower = true;
								}
								else if(element == "Caps")
								{
									isUpper = true;
								}
							}
						}
					}
				}
				else
				{
					index = fieldCode.IndexOf(" ");

					if(index > -1)
					{
						value = fieldCode.Substring(index);
					}
				}

				if (value != null  && value.Length > 0)
				{
					value = value.Trim();
					value = value.Trim(new char[] { '"' });
					// Backslash pairs are collapsed before escaped quotes are turned back into
					// quotes, the reverse of the escaping order in ToString.
					value = value.Replace(@"\\", @"\");
					value = value.Replace(@"\""", @"""");
				}
			}
		}

		public TableOfContents Clone ()
		{
			TableOfContents tableOfContentsToReturn = new TableOfContents ();
			tableOfContentsToReturn.isCaps = isCaps;
			tableOfContentsToReturn.isFirstCap = isFirstCap;
			tableOfContentsToReturn.isLower = isLower;
			tableOfContentsToReturn.isUpper = isUpper;
			tableOfContentsToReturn.value = value;

			return tableOfContentsToReturn;
		}

		internal override Field CloneField()
		{
			return Clone ();
		}
		
		/// <summary>
		/// Writes TOC, then the value escaped and quoted if it holds a space, then one switch
		/// chosen in the order isCaps, isFirstCap, isLower, isUpper. Example: value a b with isCaps
		/// gives TOC "a b" \* MERGEFORMAT.
		/// </summary>
		public override string ToString()
		{
			string returnValue = _NAME;
			
			if(value != null && value.Length > 0)
			{
				string tempValue = value;
				// Backslashes are doubled before quotes are escaped, because the other order would
				// also double the backslash just added in front of each quote.
				tempValue = tempValue.Replace(@"\", @"\\");
				tempValue = tempValue.Replace(@"""", @"\""");
				
				if(tempValue.IndexOf(" ") > -1)
				{
					tempValue = @"""" + tempValue + @"""";
				}
			
				returnValue = returnValue + " " + tempValue;
			}

			if(isCaps)
			{
				returnValue = returnValue + " \\* MERGEFORMAT";
			}
			else if(isFirstCap)
			{
				returnValue = returnValue + " \\* FirstCap";
			}
			else if(isLower)
			{
				returnValue = returnValue + " \\* CHARFORMAT";
			}
			else if(isUpper)
			{
				returnValue = returnValue + " \\* Caps";
			}

			
			return returnValue;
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
