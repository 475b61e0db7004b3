/*
 * A list of Header items with name-based lookup and removal that ignore case through ToLower. The
 * StandardHeader overloads first convert to a name through HeaderCodec, then reuse the string
 * versions.
 */
using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
	public class HeaderList : List<Header>
	{
		public void Remove(StandardHeader standardHeader)
		{
			string name = HeaderCodec.GetStandardHeaderName(standardHeader);
			Remove(name);
		}

		public void Remove(string name)
		{
			if (name == null)
			{
				return;
			}
			// Walks backwards so that RemoveAt does not shift items still to be visited. Every
			// matching header is removed, not only the first, and null entries or unnamed headers
			// are skipped.
			for (int i = Count - 1; i >= 0; i--)
			{
				if (this[i] != null && this[i].Name != null && this[i].Name.ToLower() == name.ToLower())
				{
					RemoveAt(i);
				}
			}
		}

		public Header this[StandardHeader name]
		{
			get
			{
				string name2 = HeaderCodec.GetStandardHeaderName(name);
				return this[name2];
			}
		}

		public Header this[string name]
		{
			get
			{
				if (name == null)
				{
					return null;
				}
				// Returns the first match in list order, or null when none matches.
				int i = 0;
				while (i < Count)
				{
					if (base[i] != null && base[i].Name != null && base[i].Name.ToLower() == name.ToLower())
					{
						return base[i];
					}
					i++;
				}
				return null;
			}
		}
	}
}
