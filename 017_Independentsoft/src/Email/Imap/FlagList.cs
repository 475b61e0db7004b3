/*
 * Splits an IMAP flag string into bare flag names, dropping the leading backslash of system flags.
 */
using System;
using System.Collections;

namespace Independentsoft.Email.Imap
{
	public class FlagList
	{
		private ArrayList flags = new ArrayList();

		public string[] Flags
		{
			get
			{
				string[] flagNames = new string[flags.Count];

				for(int i = 0; i < flagNames.Length; i++)
				{
					flagNames[i] = (string)flags[i];
				}

				return flagNames;
			}
		}

		public FlagList(string flags)
		{
			// Split() breaks on whitespace, so \Seen Custom gives Seen and Custom.
			string[] items = flags.Split();

			for(int i = 0; i < items.Length; i++)
			{
				if(items[i].StartsWith("\\"))
				{
					this.flags.Add(items[i].Substring(1));
				}
				else
				{
					this.flags.Add(items[i]);
				}
			}
		}
	}
}
