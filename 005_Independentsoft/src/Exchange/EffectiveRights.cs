using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the rights granted to the user.
	/// See http://msdn.microsoft.com/en-us/library/aa565877(v=exchg.140).aspx for more information.
	/// </summary>
	public class EffectiveRights
	{
		private bool createAssociated;
		private bool createContents;
		private bool createHierarchy;
		private bool delete;
		private bool modify;
		private bool read;

		/// <summary>
		/// Gets the value that indicates if rights are granted for the user to create associated items. An associated item is a special kind of item located in the Folder Associated Information (FAI) folder of a mailbox.
		/// </summary>
		public bool CreateAssociated
		{
			get { return createAssociated; }
		}

		/// <summary>
		/// Gets the value that indicates if rights are granted for the user to create items.
		/// </summary>
		public bool CreateContents
		{
			get { return createContents; }
		}

		/// <summary>
		/// Gets the value that indicates if rights are granted for the user to create subfolders.
		/// </summary>
		public bool CreateHierarchy
		{
			get { return createHierarchy; }
		}

		/// <summary>
		/// Gets the value that indicates if rights are granted for the user to delete items.
		/// </summary>
		public bool Delete
		{
			get { return delete; }
		}

		/// <summary>
		/// Gets the value that indicates if rights are granted for the user to modify the properties of items.
		/// </summary>
		public bool Modify
		{
			get { return modify; }
		}

		/// <summary>
		/// Gets the value that indicates if rights are granted for the user to read items.
		/// </summary>
		public bool Read
		{
			get { return read; }
		}

		public EffectiveRights()
		{
		}

		internal EffectiveRights(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Walks the reader from the opening EffectiveRights element to its matching end or empty
		/// tag, picking up each right by local name in the types namespace. Unknown children are
		/// stepped over, and any right not present stays false.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "CreateAssociated" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					// An empty element yields an empty string, so the right keeps its default of
					// false rather than reaching Boolean.Parse, which would throw on "". Text
					// other than "true" or "false" (any case, spaces allowed) still throws
					// FormatException.
					if (stringValue != null && stringValue.Length > 0)
					{
						createAssociated = Boolean.Parse(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "CreateContents" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
						createContents = Boolean.Parse(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "CreateHierarchy" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
						createHierarchy = Boolean.Parse(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Delete" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
						delete = Boolean.Parse(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Modify" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
						modify = Boolean.Parse(stringValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Read" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
						read = Boolean.Parse(stringValue);
					}
				}

				// The end test runs after the field checks so that, once ReadString has advanced
				// the reader, a closing EffectiveRights tag is still seen on this pass. An empty
				// <EffectiveRights/> ends the loop at once with every right false.
				if (reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Util.TYPE_NAMESPACE && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Reached only when the end tag has not been found. If the stream ends first, Read
				// returns false and the loop never exits.
				reader.Read();
			}
		}
	}
}
