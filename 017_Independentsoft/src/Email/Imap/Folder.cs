/*
 * Models an IMAP mailbox folder with read-only properties over internal fields and converts
 * mailbox names between plain text and IMAP's modified UTF-7 form. EncodeFolderName turns the wire
 * form into text and removes quoting backslashes, and DencodeFolderName does the reverse. The path
 * constructor runs its input through EncodeFolderName and takes the name from the last path
 * segment.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;

namespace Independentsoft.Email.Imap
{
	public class Folder
	{
		internal string name;
		internal string path;
		internal string delimiter;
		/// <summary>
		/// Flags start as unmarked, selectable and allowing children; with no setters, only code in
		/// this assembly can change them.
		/// </summary>
		internal bool isMarked = false;
		internal bool isSelectable = true;
		internal bool areChildrenAllowed = true;
		internal ArrayList attributes = new ArrayList();

		public	string Name
		{
            get
            {
                return name;
            }
		}

        public string Path
        {
			get
			{
				return path;
			}
		}

		public string Delimiter
        {
			get
			{
				return delimiter;
			}
		}

		public bool IsMarked
        {
			get
			{
				return isMarked;
			}
		}

        public bool IsSelectable
        {
			get
			{
				return isSelectable;
			}
		}

        public bool AreChildrenAllowed
        {
			get
			{
				return areChildrenAllowed;
			}
		}

        public string[] Attributes
        {
			get
			{
				// Each call builds a new array, so changing the result leaves the folder's list
				// untouched.
				string[] attributeList = new string[attributes.Count];

				for(int i = 0; i < attributes.Count;i ++)
				{
					attributeList[i] = (string)attributes[i];
				}
				
				return attributeList;
            }
		}
		
		public Folder()
		{

		}

		public Folder(string name)
        {
			if(name == null)
			{
				throw new ImapException("111");
			}

			this.name = name;
		}

        public Folder(string path, string delimiter)
        {
			if(path == null)
			{
				throw new ImapException("The path parameter cannot be null.");
			}

			if(delimiter == null)
			{
				throw new ImapException("The delimiter parameter cannot be null.");
			}

			// An empty path leaves name, path and delimiter all null.
			if(path.Length == 0)
			{
				return;
			}

			path = EncodeFolderName(path);

			this.path = path;
			this.delimiter = delimiter;

			// The trailing delimiter is removed only for finding the name; this.path keeps it, so
			// "INBOX/Sent/" with "/" gives path "INBOX/Sent/" and name "Sent".
			if(path.EndsWith(delimiter))
			{
				path = path.Substring(0, path.Length - 1);
			}

			int index = path.LastIndexOf(delimiter);

			if(index > -1)
			{
				this.name = path.Substring(index + 1);
			}
			else
			{
				this.name = path;
			}
		}

        internal static string DencodeFolderName(string mailboxName)
		{
			string decodedName = string.Empty;

			if(mailboxName == null)
			{
				return null;
			}

			for(int i = 0; i < mailboxName.Length; i++)
			{
				// Printable ASCII except '&' is copied as is, with a backslash before '"' and '\'.
				if( (mailboxName[i] >= 0x20 && mailboxName[i] <= 0x25) || (mailboxName[i] >= 0x27 && mailboxName[i] <= 0x7E) )
				{
					if(mailboxName[i] == '"' || mailboxName[i] == '\\')
					{
						decodedName += '\\';
					}

					decodedName += mailboxName[i];
				}
				else if(mailboxName[i] == '&')
				{
					decodedName += "&-";
				}
				else
				{
					int start = i;
					// Collects the run of characters below 0x20 or from 0x7F up, so each run
					// becomes one UTF-7 shift sequence.
					while(i + 1 < mailboxName.Length && (mailboxName[i + 1] < 0x20 || mailboxName[i + 1] >= 0x7F))
					{
						i++;
					}

					string base64 = mailboxName.Substring(start, i - start + 1);

					byte[] bytes = Encoding.UTF7.GetBytes(base64);

					string utf7 = Encoding.ASCII.GetString(bytes);

					// Swaps UTF-7's leading '+' for '&' and '/' for ',' to match IMAP's form.
					utf7 = "&" + utf7.Substring(1);
					utf7 = utf7.Replace("/", ",");

					decodedName += utf7;
					continue;
				}
			}

			return decodedName;
		}

		internal static string EncodeFolderName(string mailboxName)
		{
			string encodedName = string.Empty;

			if(mailboxName == null)
			{
				return null;
			}

			for(int i = 0; i < mailboxName.Length; i++)
			{
				if(mailboxName[i] == '&')
				{
					if(i + 1 >= mailboxName.Length)
					{
						encodedName += mailboxName[i];
					}
					else if(mailboxName[i+1] == '-')
					{
						encodedName += '&';
						i++;
					}
					else
					{
						string unencoded = "+";
						i++;

						// The loop stops on the closing '-', and the for loop's i++ then skips it;
						// a missing '-' uses the rest of the string.
						while(i < mailboxName.Length && mailboxName[i] != '-')
						{
							if(mailboxName[i] == ',')
							{
								unencoded += '/';
								i++;
							}
							else
							{
								unencoded += mailboxName[i];
								i++;
							}
						}

						unencoded = Encoding.UTF7.GetString(Encoding.ASCII.GetBytes(unencoded));
						encodedName += unencoded;
					}
				}
				else if(mailboxName[i] == '\\' && i + 1 < mailboxName.Length)
				{
					if(mailboxName[i+1] == '"' || mailboxName[i+1] == '\\')
					{
						i++;
					}

					encodedName += mailboxName[i];
				}
				else
				{
					encodedName += mailboxName[i];
				}
			}

			return encodedName;
		}
	}
}
