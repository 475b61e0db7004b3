/*
 * Holds a list of calendar permissions and a list of string entries, filled either by callers
 * through the returned lists or by parsing XML. Parsing moves the reader node by node: inside one
 * container element each matching child builds a CalendarPermission from the shared reader, and
 * inside another each child's text is added to the entries. Parsing ends at the closing or empty
 * outer element, and ToString writes both lists back out as XML text.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class CalendarPermissionSet
	{
		private IList<CalendarPermission> permissions = new List<CalendarPermission>();
		private IList<string> entries = new List<string>();

		public CalendarPermissionSet()
		{
		}

		/// <summary>
		/// The reader is advanced past the outer element's end, so callers continue reading after
		/// this set.
		/// </summary>
		internal CalendarPermissionSet(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == Res.ecv(25306) && reader.NamespaceURI == Res.ecv(16557))
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Res.ecv(27926) && reader.NamespaceURI == Res.ecv(16557))
						{
							CalendarPermission permission = new CalendarPermission(reader);
							permissions.Add(permission);
						}

						// The end check follows the child check so that an empty container ends
						// its loop at once.
						if (reader.LocalName == Res.ecv(25306) && reader.NamespaceURI == Res.ecv(16557) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Res.ecv(25390) && reader.NamespaceURI == Res.ecv(16557))
				{
					// A fresh list replaces earlier entries, so a repeated container keeps only
					// its own items.
					entries = new List<string>();
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Res.ecv(25405) && reader.NamespaceURI == Res.ecv(16557))
						{
							string entry = reader.ReadString();
							entries.Add(entry);
						}

						if (reader.LocalName == Res.ecv(25390) && reader.NamespaceURI == Res.ecv(16557) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				// Returning here leaves the reader on the outer element's end node.
				if (reader.LocalName == Res.ecv(28425) && reader.NamespaceURI == Res.ecv(16557) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					return;
				}

				reader.Read();
			}
		}

		#region public

		public override string ToString()
		{
			string retVal = Res.ecv(25354);

			// Each section is written only when its list is non-empty, and null items are skipped.
			if (permissions != null && permissions.Count > 0)
			{
				retVal += Res.ecv(25372);

				int i = 0;
				while (i < permissions.Count)
				{
					if (permissions[i] != null)
					{
						retVal += permissions[i].ToString();
					}
					
					i++;
				}

				retVal += Res.ecv(25444);
			}

			if (entries != null && entries.Count > 0)
			{
				retVal += Res.ecv(25421);
				int i = 0;
				while (i < entries.Count)
				{
					if (entries[i] != null)
					{
						// Entry text is XML-escaped so characters such as < or & cannot break the
						// output markup.
						retVal = retVal + Res.ecv(25424) + System.Security.SecurityElement.Escape(Utility.ConvertNullToEmpty(entries[i])) + Res.ecv(25505);
					}
					
					i++;
				}

				retVal += Res.ecv(25523);
			}

			retVal += Res.ecv(25479);

			return retVal;
		}

		/// <summary>
		/// The live list is returned, so changes made through it change this set and its ToString
		/// output.
		/// </summary>
		public IList<CalendarPermission> Permissions
		{
			get
			{
				return this.permissions;
			}
		}

		public IList<string> Entries
		{
			get
			{
				return this.entries;
			}
		}
		#endregion
	}
}
