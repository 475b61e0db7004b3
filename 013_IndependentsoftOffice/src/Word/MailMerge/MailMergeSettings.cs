/*
 * Holds a Word document's mail merge settings and converts them to and from a w:mailMerge element.
 * An instance starts with every field at an unset marker, or is filled by Parse from an
 * InternalXmlReader, which walks the element's children until the closing tag. ToString writes the
 * fields back as markup in a fixed order and leaves out each field still at its unset marker. When
 * a data source path is set, ToString also stores a new external relationship in SharedObjects.
 * Clone copies every field and clones the nested ODSO settings through their own Clone.
 */
using System;
using System.Security;

namespace Independentsoft.Office.Word.MailMerge
{
	/// <summary>
	/// Mutable holder of w:mailMerge settings; each scalar field has a value meaning "unset" that
	/// ToString skips.
	/// </summary>
	public class MailMergeSettings
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// The reference markup comes from a fresh instance, whose data source path is null, so
			// building it never touches SharedObjects.
			return xml == null || xml.Length == 0 || xml == new MailMergeSettings().ToString();
		}

	    /// <summary>
	    /// -1 marks this field and checkErrors as unset; ToString writes them only when greater
	    /// than -1, so any negative value is left out.
	    /// </summary>
	    private long activeRecord                         = -1;
	    private string addressFieldName                = null;
	    private long checkErrors                          = -1;
		private string dataSourceConnectionString      = null;
		private string dataSourceFilePath              = null;	
	    private string dataSourceType                  = null;
	    private string destination                     = null;
		/// <summary>
		/// The ExtendedBoolean fields use three states: False means absent and is not written, True
		/// is written as a bare element, and Off is written with val="off".
		/// </summary>
		private ExtendedBoolean removeBlankLines       = ExtendedBoolean.False;
		private string headerSource                    = null;
		private ExtendedBoolean linkToQuery            = ExtendedBoolean.False;
		private ExtendedBoolean mailAsAttachment       = ExtendedBoolean.False;
		private string mailSubject                     = null;
		private MailMergeDocumentType documentType     = MailMergeDocumentType.None;
		/// <summary>
		/// Starts as an empty instance rather than null, and the property has no setter, so
		/// ToString can call its ToString without a null check; Parse replaces it when a w:odso
		/// child is read.
		/// </summary>
		private OfficeDataSourceObjectSettings officeDataSourceObjectSettings = new OfficeDataSourceObjectSettings();
		private string query                           = null;
	    private ExtendedBoolean viewMergedData         = ExtendedBoolean.False;
		
		public MailMergeSettings()
		{	
		}

		/// <summary>
		/// The reader should be on the w:mailMerge start element or inside it; Parse advances it to
		/// that element's end tag, or stops on it if it is empty.
		/// </summary>
		internal MailMergeSettings(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // Loops over reader nodes until the w:mailMerge end element; nodes that match no
            // branch below are skipped by the Read at the bottom.
            while (!(reader.XmlReader.LocalName == "mailMerge" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                // Each branch needs the local name, the W namespace and a start element to match,
                // so end tags and elements in other namespaces with the same local name fall
                // through.
                if (reader.XmlReader.LocalName == "activeRecord" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null && prefixedValue.Length > 0)
                    {
                        // Int64.Parse throws on text that is not numeric or is out of range, and a
                        // missing or empty val keeps -1.
                        activeRecord = Int64.Parse(prefixedValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "addressFieldName" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The string fields store the val attribute as it is, so a missing attribute
                    // gives null and ToString then leaves the element out.
                    addressFieldName = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "checkErrors" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null && prefixedValue.Length > 0)
                    {
                        checkErrors = Int64.Parse(prefixedValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "connectString" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    dataSourceConnectionString = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "dataSource" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The data source is stored as a relationship id in the r namespace rather
                    // than as a path, so the id is resolved through the reader's relationship
                    // items to get the target path.
                    string prefixedValue = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                    if (prefixedValue != null && prefixedValue.Length > 0)
                    {
                        RelationshipItem reference = reader.Relationship.Items[prefixedValue];
                        dataSourceFilePath = reference.Target;
                    }
                }
                else if (reader.XmlReader.LocalName == "dataType" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    dataSourceType = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "destination" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    destination = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "doNotSuppressBlankLines" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // For each on/off element, a missing val means on, a val the helper parses as
                    // true gives True, and any other val gives Off; reading never gives False, so
                    // an element found in the input is always written back.
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null)
                    {
                        if (Util.ParseBoolean(prefixedValue))
                        {
                            removeBlankLines = ExtendedBoolean.True;
                        }
                        else
                        {
                            removeBlankLines = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        removeBlankLines = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "headerSource" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    headerSource = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "linkToQuery" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null)
                    {
                        if (Util.ParseBoolean(prefixedValue))
                        {
                            linkToQuery = ExtendedBoolean.True;
                        }
                        else
                        {
                            linkToQuery = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        linkToQuery = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "mailAsAttachment" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null)
                    {
                        if (Util.ParseBoolean(prefixedValue))
                        {
                            mailAsAttachment = ExtendedBoolean.True;
                        }
                        else
                        {
                            mailAsAttachment = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        mailAsAttachment = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "mailSubject" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    mailSubject = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "mainDocumentType" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

					if (prefixedValue != null && prefixedValue.Length > 0)
					{
						// Only a non-empty val is mapped, so a missing attribute leaves the type
						// at None, and ToString then writes no w:mainDocumentType.
						documentType = Utils.GetMailMergeDocumentType(prefixedValue);
					}
                }
                else if (reader.XmlReader.LocalName == "odso" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // The nested constructor reads the w:odso subtree from the same reader; the
                    // Read at the bottom of this loop then moves past where it stopped.
                    officeDataSourceObjectSettings = new OfficeDataSourceObjectSettings(reader);
                }
                else if (reader.XmlReader.LocalName == "query" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    query = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.LocalName == "viewMergedData" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    string prefixedValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if (prefixedValue != null)
                    {
                        if (Util.ParseBoolean(prefixedValue))
                        {
                            viewMergedData = ExtendedBoolean.True;
                        }
                        else
                        {
                            viewMergedData = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        viewMergedData = ExtendedBoolean.True;
                    }
				}

                // A self-closing <w:mailMerge/> has no end element, so the loop must also break
                // here when the node is empty; without this the reader would run on into sibling
                // elements.
                if (reader.XmlReader.LocalName == "mailMerge" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Each pass moves forward one node; branches that read only attributes rely on
                // this to reach the next child.
                reader.XmlReader.Read();
            }
        }

		public MailMergeSettings Clone()
		{
			return new MailMergeSettings{activeRecord = this.activeRecord,
				addressFieldName = this.addressFieldName,
				                            checkErrors = this.checkErrors, 
                                            dataSourceConnectionString = this.dataSourceConnectionString,
				                            dataSourceFilePath = this.dataSourceFilePath, 
			                                dataSourceType = this.dataSourceType,
			                                destination = this.destination,
			                                headerSource = this.headerSource,
			                                linkToQuery = this.linkToQuery,
			                                mailAsAttachment = this.mailAsAttachment,
			                                mailSubject = this.mailSubject,
			                                documentType = this.documentType, 
			                                officeDataSourceObjectSettings = this.officeDataSourceObjectSettings.Clone(), 
			                                query = this.query, 
			                                removeBlankLines = this.removeBlankLines, 
			                                viewMergedData = this.viewMergedData
		                                   };
		}

		public override string ToString()
		{
			// Built by string concatenation with the w and r prefixes left undeclared, so the
			// markup is only well-formed inside a parent that declares both.
			string str ="<w:mailMerge >";

			// Each listed type writes its converted name; None, or any value not listed, writes no
			// w:mainDocumentType element.
			switch(documentType)
			{
                case MailMergeDocumentType.Catalog:
                    str += "<w:mainDocumentType w:val=\"" + global::WordEnumConverter.FormatMailMergeDocumentType(documentType) + "\" />";
					break;
                case MailMergeDocumentType.Envelope:
                    str += "<w:mainDocumentType w:val=\"" + global::WordEnumConverter.FormatMailMergeDocumentType(documentType) + "\" />";
					break;
                case MailMergeDocumentType.Email:
					str += "<w:mainDocumentType w:val=\"" + global::WordEnumConverter.FormatMailMergeDocumentType(documentType) + "\" />";
					break;
                case MailMergeDocumentType.Fax:
					str += "<w:mainDocumentType w:val=\"" + global::WordEnumConverter.FormatMailMergeDocumentType(documentType) + "\" />";
					break;
				case MailMergeDocumentType.FormLetter:
					str += "<w:mainDocumentType w:val=\"" + global::WordEnumConverter.FormatMailMergeDocumentType(documentType) + "\" />";
                    break;
                case MailMergeDocumentType.MailingLabel:
                    str += "<w:mainDocumentType w:val=\"" + global::WordEnumConverter.FormatMailMergeDocumentType(documentType) + "\" />";
                    break;
			}

			// From here the children follow the schema's sequence for mailMerge, from linkToQuery
			// through checkErrors and then odso; keep that order when adding elements.
			if (linkToQuery != ExtendedBoolean.False)
			{
				if (linkToQuery == ExtendedBoolean.True)
				{
					str += "<w:linkToQuery />";
				}
				else
				{
					str += "<w:linkToQuery w:val=\"off\" />";
				}
			}

			if (dataSourceType != null)
			{
				// SecurityElement.Escape turns &, <, >, " and ' into entities, so a value holding
				// a quote cannot end the attribute early.
				str += "<w:dataType w:val=\"" + SecurityElement.Escape(dataSourceType) + "\" />";
			}

			if (dataSourceConnectionString != null)
			{
				str += "<w:connectString w:val=\"" + SecurityElement.Escape(dataSourceConnectionString) + "\" />";
			}

			if (query != null)
			{
				str += "<w:query w:val=\"" + SecurityElement.Escape(query) + "\" />";
			}

			if (dataSourceFilePath != null)
			{
				// The path is not written inline: a new external mailMergeSource relationship
				// carries it, and only the relationship id goes into the markup.
				SharedObjects context = SharedObjects.GetInstance();
				RelationshipItem reference = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/mailMergeSource", dataSourceFilePath, "External");
				// The id is "rId" plus the item's hash code, so a hash of 12345 gives rId12345;
				// each call builds a new item, so two calls can give different ids.
				reference.ID = "rId" + reference.GetHashCode().ToString();
				// Each call replaces the item stored in the shared context, so the stored
				// relationship matches the markup from the latest ToString call.
				context.DataSourceFilePathRelationshipItem = reference;
				str += "<w:dataSource r:id=\"" + SecurityElement.Escape(reference.ID) + "\" />";
			}

			if (headerSource != null)
			{
				str += "<w:headerSource w:val=\"" + SecurityElement.Escape(headerSource) + "\" />";
			}

			// This field is written as w:doNotSuppressBlankLines: True writes it bare, Off writes
			// val="off", and False leaves it out.
			if (removeBlankLines != ExtendedBoolean.False)
			{
				if (removeBlankLines == ExtendedBoolean.True)
				{
					str += "<w:doNotSuppressBlankLines />";
				}
				else
				{
					str += "<w:doNotSuppressBlankLines w:val=\"off\" />";
				}
			}

			if (destination != null)
			{
				str += "<w:destination w:val=\"" + SecurityElement.Escape(destination) + "\" />";
			}

			if (addressFieldName != null)
			{
				str += "<w:addressFieldName w:val=\"" + SecurityElement.Escape(addressFieldName) + "\" />";
			}

			if (mailSubject != null)
			{
				str += "<w:mailSubject w:val=\"" + SecurityElement.Escape(mailSubject) + "\" />";
			}

			if (mailAsAttachment != ExtendedBoolean.False)
			{
				if (mailAsAttachment == ExtendedBoolean.True)
				{
					str += "<w:mailAsAttachment />";
				}
				else
				{
					str += "<w:mailAsAttachment w:val=\"off\" />";
				}
			}

			if (viewMergedData != ExtendedBoolean.False)
			{
				if (viewMergedData == ExtendedBoolean.True)
				{
					str += "<w:viewMergedData />";
				}
				else
				{
					str += "<w:viewMergedData w:val=\"off\" />";
				}
			}

			// A value of 0 is written as val="0"; only negative values are left out.
			if (activeRecord > -1)
			{
				str += "<w:activeRecord w:val=\"" + activeRecord.ToString() + "\" />";
			}

			if (checkErrors > -1)
			{
				str += "<w:checkErrors w:val=\"" + checkErrors.ToString() + "\" />";
			}
			
			// The ODSO markup is added only when its own IsEmpty check says it holds more than
			// defaults, so default settings add no w:odso child.
			string osdoSettings = officeDataSourceObjectSettings.ToString();

			if (!OfficeDataSourceObjectSettings.IsEmpty(osdoSettings))
			{
				str += osdoSettings;
			}

			str +="</w:mailMerge>";

			return str;
		}

        /// <summary>
        /// The comparison is exact and case-sensitive, so "ISO-8859-2" or any other spelling
        /// returns false.
        /// </summary>
        internal static bool IsOk(string str)
        {
            if ("iso-8859-2" == str)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set any negative value to leave w:activeRecord out of the written markup.
        /// </summary>
        public long ActiveRecord
		{
            get { return activeRecord; }
            set { activeRecord = value; }
		}

        public string AddressFieldName
		{
            get { return addressFieldName; }
            set { addressFieldName = value; }
		}

        /// <summary>
        /// As with ActiveRecord, a negative value leaves w:checkErrors out.
        /// </summary>
        public long CheckErrors
		{
            get { return checkErrors; }
            set { checkErrors = value; }
		}

		public string DataSourceConnectionString
		{
            get { return dataSourceConnectionString; }
            set { dataSourceConnectionString = value; }
		}

		/// <summary>
		/// Written as the target of an external relationship stored in SharedObjects, not as an
		/// attribute; null means no w:dataSource element.
		/// </summary>
		public string DataSourceFilePath
		{
            get { return dataSourceFilePath; }
            set { dataSourceFilePath = value; }
		}

		public string DataSourceType
		{
            get { return dataSourceType; }
            set { dataSourceType = value; }
		}

        public string Destination
		{
            get { return destination; }
            set { destination = value; }
		}

		/// <summary>
		/// Controls the w:doNotSuppressBlankLines element; set False to leave it out or Off to
		/// write it with val="off".
		/// </summary>
		public ExtendedBoolean RemoveBlankLines
		{
            get { return removeBlankLines; }
            set { removeBlankLines = value; }
		}

		public string HeaderSource
		{
            get { return headerSource; }
            set { headerSource = value; }
		}

		/// <summary>
		/// True writes a bare w:linkToQuery, Off writes val="off", and False leaves the element
		/// out.
		/// </summary>
		public ExtendedBoolean LinkToQuery
		{
            get { return linkToQuery; }
            set { linkToQuery = value; }
		}

		public ExtendedBoolean MailAsAttachment
		{
            get { return mailAsAttachment; }
            set { mailAsAttachment = value; }
		}

		public string MailSubject
		{
            get { return mailSubject; }
            set { mailSubject = value; }
		}

		/// <summary>
		/// None leaves w:mainDocumentType out of the markup.
		/// </summary>
		public MailMergeDocumentType MainDocumentType
		{
            get { return documentType; }
            set { documentType = value; }
		}
		/// <summary>
		/// Specifies the Office Data Source Object (ODSO) settings for the mail merge document.
		/// </summary>
		public OfficeDataSourceObjectSettings OfficeDataSourceObjectSettings
		{
			// There is no setter, so callers change the ODSO settings on the returned instance;
			// Parse and Clone are the only places that replace it.
			get
			{
				return officeDataSourceObjectSettings;
			}
		}

		public string Query
		{
            get { return query; }
            set { query = value; }
		}

		/// <summary>
		/// Like the other ExtendedBoolean properties, False leaves w:viewMergedData out of the
		/// markup entirely.
		/// </summary>
		public ExtendedBoolean ViewMergedData
		{
            get { return viewMergedData; }
            set { viewMergedData = value; }
		}
	}
}
