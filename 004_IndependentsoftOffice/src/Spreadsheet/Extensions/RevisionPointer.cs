/*
 * Models the xr:revisionPtr element, reading its attributes in one pass. revIDLastSave and
 * documentId in no namespace go to their own fields, namespace declarations are dropped, and every
 * other attribute is kept as a four-item array. ToString writes the two known attributes, then the
 * extra ones, then declarations for xr and for each distinct extra prefix, always as a
 * self-closing element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>  Represents an RevisionPointer element.
	/// </summary>
	public class RevisionPointer
	{
		/// <summary>  Represents an revisionIdLastSave of this RevisionPointer.
		/// </summary>
		public string RevisionIdLastSave
		{
			get{return revisionIdLastSave;}
			set{revisionIdLastSave = value;}
		}


		/// <summary>  Represents an documentId of this revision pointer.
		/// </summary>
		public string DocumentId
		{
			get{return documentId;}
			set{documentId = value;}
		}

		internal const string Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2014/revision";
		private string revisionIdLastSave = null;
		private string documentId = null;
		/// <summary>
		/// Each entry is { prefix, local name, namespace URI, value }; Clone copies each array so
		/// the copies share no entries.
		/// </summary>
		private IList<string[]> extraAttributes = new List<string[]>();

		/// <summary>  Default constructor.
		/// </summary>
		public RevisionPointer() : base()
		{
		}

		internal RevisionPointer(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Only attributes are read; MoveToElement returns the reader to the element itself and
			// it is not advanced past it.
			if (reader.XmlReader.HasAttributes)
			{
				while (reader.XmlReader.MoveToNextAttribute())
				{
					// Both prefixed declarations and the default xmlns are skipped, because
					// ToString rebuilds the declarations it needs.
					if (reader.XmlReader.Prefix == "xmlns" || reader.XmlReader.LocalName == "xmlns")
					{						
						continue;
					}
					else if (reader.XmlReader.NamespaceURI.Length == 0 && reader.XmlReader.LocalName == "revIDLastSave")
					{
						revisionIdLastSave = reader.XmlReader.Value;
					}
					else if (reader.XmlReader.NamespaceURI.Length == 0 && reader.XmlReader.LocalName == "documentId")
					{
						documentId = reader.XmlReader.Value;
					}
					else
					{
						extraAttributes.Add(new string[] { reader.XmlReader.Prefix, reader.XmlReader.LocalName, reader.XmlReader.NamespaceURI, reader.XmlReader.Value });
					}
				}

				reader.XmlReader.MoveToElement();
			}
		}

		/// <summary>  Creates a new RevisionPointer which is copy of the current RevisionPointer.
		/// </summary>
		/// <returns>  Returns a new RevisionPointer.
		/// </returns>
		public RevisionPointer Clone()
		{
			RevisionPointer cloned = new RevisionPointer();
			cloned.revisionIdLastSave = this.revisionIdLastSave;
			cloned.documentId = this.documentId;

			foreach (string[] item in this.extraAttributes)
			{
				cloned.extraAttributes.Add(new string[] { item[0], item[1], item[2], item[3] });
			}

			return cloned;
		}
		
		public override string ToString()
		{	
			string start = "";

			if (revisionIdLastSave != null)
			{
				start += " revIDLastSave=\"" + Util.EncodeEscapeCharacters(revisionIdLastSave) + "\"";
			}

			if (documentId != null)
			{
				start += " documentId=\"" + Util.EncodeEscapeCharacters(documentId) + "\"";
			}

			IList<string> prefixList = new List<string>();
			string additionalNamespace = " xmlns:xr=\"" + Namespace + "\"";

			foreach (string[] item in extraAttributes)
			{
				// A prefix is declared once, on first use; xr is skipped because it is always
				// declared, and unprefixed attributes need none. For example two extra attributes
				// with prefix "x" produce a single xmlns:x.
				if (item[0].Length > 0 && item[0] != "xr" && !prefixList.Contains(item[0]))
				{
					prefixList.Add(item[0]);
					additionalNamespace += " xmlns:" + item[0] + "=\"" + item[2] + "\"";
				}

				string fullAttributeName = item[0].Length > 0 ? item[0] + ":" + item[1] : item[1];
				start += " " + fullAttributeName + "=\"" + Util.EncodeEscapeCharacters(item[3]) + "\"";
			}

			return "<xr:revisionPtr" + start + additionalNamespace + "/>";
		}
	};
}
