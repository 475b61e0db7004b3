/*
 * Holds one mail-merge field mapping and converts it between WordprocessingML markup and an
 * object. The internal constructor reads the children of a w:fieldMapping element from an
 * InternalXmlReader into six fields, and ToString writes those fields back as a w:fieldMapping
 * fragment. Each field starts at a default that means "absent" (column -1, null strings, type
 * None, dynamic address False), and ToString skips any element whose field still holds that
 * default. A parsed mapping therefore writes back only the elements that were present, in
 * ToString's fixed order. Clone copies every field, and the properties read and write the same
 * fields without checks.
 */
using System;
using System.Security;

namespace Independentsoft.Office.Word.MailMerge
{
	public class FieldMappingData
	{
		/// <summary>
		/// -1 marks "no column"; ToString writes w:column only for values above -1, so 0 is written
		/// and any negative value is dropped.
		/// </summary>
		private long columnIndex                      = -1;
		/// <summary>
		/// Three states: False means the element is absent and is not written, True writes a bare
		/// element, and Off writes the element with w:val="off".
		/// </summary>
		private ExtendedBoolean dynamicAddress        = ExtendedBoolean.False;
		private string languageId                     = null;
	    private string mappedName                    = null;
	    private string columnName                 = null;
	    /// <summary>
	    /// None means no w:type element; ToString omits it in that case.
	    /// </summary>
	    private MergeFieldMappingType type       = MergeFieldMappingType.None;
		
		public FieldMappingData()
		{	
		}

		/// <summary>
		/// Expects the reader to be positioned on the w:fieldMapping start element; Parse advances
		/// it from there.
		/// </summary>
		internal FieldMappingData(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // Visits every node up to the matching end tag; children may arrive in any order, and
            // each known child element overwrites its field, so for a duplicated child the last
            // one wins.
            while (!(reader.XmlReader.LocalName == "fieldMapping" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // An absent or empty w:val leaves columnIndex at -1, so ToString omits the
                    // column again.
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null && prefixedValue.Length > 0)
                    {
                        // Int64.Parse throws on non-numeric or out-of-range text, and that
                        // exception leaves Parse with the remaining children unread.
                        columnIndex = Int64.Parse(prefixedValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "dynamicAddress" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // A bare element with no w:val counts as on; an explicit value becomes True or
                    // Off depending on Util.ParseBoolean, so an explicit false survives the round
                    // trip as w:val="off" rather than disappearing.
                    if (prefixedValue != null)
                    {
                        if (Util.ParseBoolean(prefixedValue))
                        {
                            dynamicAddress = ExtendedBoolean.True;
                        }
                        else
                        {
                            dynamicAddress = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        dynamicAddress = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "lid" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // Stored as given; a missing attribute leaves null, and ToString then writes
                    // no w:lid.
                    languageId = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "mappedName" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    mappedName = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    columnName = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "type" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null && prefixedValue.Length > 0)
                    {
                        // Only a non-empty w:val is converted, so an empty one keeps type at None.
                        type = Utils.GetMergeFieldMappingType(prefixedValue);
                    }
                }

                // The empty-element test stops a self-closing w:fieldMapping at once; without it
                // the loop would keep reading past it. The reader is left on the end or empty tag,
                // not after it.
                if (reader.XmlReader.LocalName == "fieldMapping" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node per pass; the checks above look only at the current node.
                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Field-by-field copy; every field is a string, number or enum value, so the copy and the
		/// original can be changed independently through the setters.
		/// </summary>
		public FieldMappingData Clone()
		{
			return new FieldMappingData{columnIndex = this.columnIndex,
				                              columnName = this.columnName,
                                              dynamicAddress = this.dynamicAddress,
                                              languageId = this.languageId,
                                              mappedName = this.mappedName,
                                              type = this.type
		                                   };
		}

		public override string ToString()
		{
			// Output order is fixed (type, name, mappedName, column, lid, dynamicAddress)
			// regardless of the order Parse read them in.
			string str ="<w:fieldMapping>";

			if (type != MergeFieldMappingType.None)
			{
				str += "<w:type w:val=\"" + Utils.GetMergeFieldMappingTypeString(type)  +"\" />";
			}

			if (columnName != null)
			{
				// SecurityElement.Escape replaces <, >, &, " and ' with entities so the value
				// cannot close the attribute. For example, a name of A&B is written as
				// w:val="A&amp;B".
				str += "<w:name w:val=\"" + SecurityElement.Escape(columnName) + "\" />";
			}
			if (mappedName != null)
			{
				str += "<w:mappedName w:val=\"" + SecurityElement.Escape(mappedName) + "\" />";
			}
			if (columnIndex > -1)
			{
				str += "<w:column w:val=\"" + columnIndex.ToString() + "\" />";
			}
			if (languageId != null)
			{
				str += "<w:lid w:val=\"" + SecurityElement.Escape(languageId) + "\" />";
			}
			// False writes nothing; True writes a bare element and Off writes w:val="off",
			// matching the three states Parse produces.
			if (dynamicAddress != ExtendedBoolean.False)
			{
				if (dynamicAddress == ExtendedBoolean.True)
				{
					str += "<w:dynamicAddress />";
				}
				else
				{
					str += "<w:dynamicAddress w:val=\"off\" />";
				}
			}

			str += "</w:fieldMapping>";

			return str;
		}

        internal static bool IsOk(string str)
        {
            if ("iso-8859-2" == str)
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// Setting any value below 0 makes ToString omit the column element.
		/// </summary>
		public long ColumnIndex
		{
            get { return columnIndex; }
            set { columnIndex = value; }
		}

		public ExtendedBoolean DynamicAddress
		{
            get { return dynamicAddress; }
            set { dynamicAddress = value; }
		}

		public string Language
		{
            get { return languageId; }
            set { languageId = value; }
		}

		public string MappedName
		{
            get { return mappedName; }
            set { mappedName = value; }
		}

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

		public MergeFieldMappingType Type
		{
            get { return type; }
            set { type = value; }
		}
	}
}
