/*
 * Models a run-level reference to a comment, identified by a numeric id. It parses w:id from the
 * reader, can be cloned through its own type or through IRunContent, and serialises to a
 * self-closing w:commentReference element.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public class CommentReference : IRunContent, IContentElement
	{
		/// <summary>
		/// -1 means no id is set, so ToString leaves out w:id while the value is negative.
		/// </summary>
		private long iD = -1;

		public CommentReference()
		{

		}

		public CommentReference(long id)
		{

			iD = id;
		}

		internal CommentReference(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "commentReference";

			string value = reader.XmlReader.GetAttribute("id", Namespace.W);
			if (value != null && value.Length > 0)
			{
				iD = Int64.Parse(value);
			}

			// The reader moves forward until it is on the closing w:commentReference tag, or until
			// it finds the tag is self-closing.
			while (true)
			{
				if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public CommentReference Clone()
		{
			CommentReference copy = new CommentReference();
			copy.iD = iD;

			return copy;
		}

		/// <summary>
		/// The interface version returns the typed copy, so a cloned run gets a separate
		/// CommentReference with the same id.
		/// </summary>
		IRunContent IRunContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string str = "";

			if (iD > -1)
			{
				str = str + " " + "w:id=\"" + iD.ToString() + "\"";
			}

			return "<w:commentReference" + str + "/>";
		}

		public long ID
		{
			get
			{
				return iD;
			}
			set
			{
				iD = value;
			}
		}
	}
}
