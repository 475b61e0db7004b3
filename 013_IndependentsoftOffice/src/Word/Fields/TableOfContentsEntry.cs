/*
 * Models a TC field code made of a type after \f, a level after \l and a flag written as \n.
 * Parsing reads back only the \n flag, so type stays null and level stays -1 unless they are set
 * through the properties. ToString writes each part only when it is set.
 */
using System;
namespace Independentsoft.Office.Word.Fields
{
	public class TableOfContentsEntry : Field
	{
		const string _NAME = "TC";
		private string type;
		private int level = -1;
		private bool omitPageNumber = false;
	



		public TableOfContentsEntry()
		{
		}

		internal TableOfContentsEntry(string fieldCode)
		{
			ParseFieldString(fieldCode);
		}

		private void ParseFieldString(string fieldCode)
		{
			if (fieldCode != null)
			{
				int length = fieldCode.Length;

				for (int i = 0; i < length; i++)
				{
					string temp = fieldCode.Trim();

					if (temp != fieldCode)
					{
						fieldCode = temp;
					}
					else
					{
						break;
					}
				}

				// A backslash followed by n anywhere in the trimmed code sets the flag.
				int n = fieldCode.IndexOf("\\n");

				if (n > -1)
				{
					omitPageNumber = true;
				}
			}
		}

		public TableOfContentsEntry Clone()
		{
			TableOfContentsEntry tableOfContentsEntryToReturn = new TableOfContentsEntry();
			tableOfContentsEntryToReturn.level = level;
			tableOfContentsEntryToReturn.omitPageNumber = omitPageNumber;
			tableOfContentsEntryToReturn.type = type;

			return tableOfContentsEntryToReturn;
		}


		internal override Field CloneField()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string returnValue = _NAME;

			if (type != null)
			{
				returnValue = returnValue + " \\f " + type;
			}

			// -1 marks the level as unset. Type C, Level 2 and OmitPageNumber give TC \f C \l 2
			// \n, ending in a trailing space.
			if (level > -1)
			{
				returnValue = returnValue + " \\l " + level.ToString();
			}

			if (omitPageNumber)
			{
				returnValue = returnValue + " \\n ";
			}

			return returnValue;
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				this.type = value;
			}
		}

		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				this.level = value;
			}
		}

		public bool OmitPageNumber
		{
			get
			{
				return omitPageNumber;
			}
			set
			{
				this.omitPageNumber = value;
			}
		}               
	}
}
