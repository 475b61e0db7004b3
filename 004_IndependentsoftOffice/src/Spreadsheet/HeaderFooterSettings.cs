namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// This element specifies the header and footer of the page worksheet when displayed or printed
	/// </summary>
	public class HeaderFooterSettings
	{
        #region Properties

		private string evenFooter;
		
		/// <summary>
		/// Specifies the footer contents to be displayed on the even (evenPage) pages of the document, if the evenHeader attribute is true
		/// </summary>
		public string EvenFooter
		{
			get
			{
				return evenFooter;
			}
			set
			{
				evenFooter = value;
			}
		}

		private string evenHeader;
		
		/// <summary>
		/// Specifies the header contents to be displayed on the even (evenPage) pages of the document, if the evenHeader attribute is true
		/// </summary>
		public string EvenHeader
		{
			get
			{
				return evenHeader;
			}
			set
			{
				evenHeader = value;
			}
		}

		private string firstFooter;
		
		/// <summary>
		/// Specifies the footer contents to be displayed on the first header page of the document, if the firstHeader attribute is true
		/// </summary>
		public string FirstFooter
		{
			get
			{
				return firstFooter;
			}
			set
			{
				firstFooter = value;
			}
		}

		private string firstHeader;
		
		/// <specifies>
		/// The header contents to be displayed on the first header page of the document, if the firstHeader attribute is true
		/// </specifies>
		public string FirstHeader
		{
			get
			{
				return firstHeader;
			}
			set
			{
				firstHeader = value;
			}
		}

		private string oddFooter;
		
		/// <specifies>
		/// The footer contents to be displayed on the odd (oddPage) pages of the document, if the oddHeader attribute is true
		/// </specifies>
		public string OddFooter
		{
			get
			{
				return oddFooter;
			}
			set
			{
				oddFooter = value;
			}
		}

		private string oddHeader;
		
		/// <specifies>
		/// The header contents to be displayed on the odd (oddPage) pages of the document, if the oddHeader attribute is true
		/// </specifies>
		public string OddHeader
		{
			get
			{
				return oddHeader;
			}
			set
			{
				oddHeader = value;
			}
		}

		/// <summary>
		/// The value goes together with alignMarginsSpecified; any set of the property, even to
		/// false, causes the attribute to be written.
		/// </summary>
		private bool alignMargins = false;


		/// <summary>
		/// Specifies whether the header/footer alignment is aligned with the page margin when true(true)
		/// </summary>
		public bool AlignMargins
		{
			get
			{
				return alignMargins;
			}
			set
			{
				alignMargins = value;
				// Setting the property marks it as given, so false is written as
				// alignWithMargins="0" instead of being left out.
				alignMarginsSpecified = true;
			}
		}


		#region alignWithMarginsSpecified

		/// <summary>
		/// Records whether alignWithMargins was read from the file or set in code; ToString writes
		/// the attribute only when this is true.
		/// </summary>
		private bool alignMarginsSpecified = false;

		#endregion

		private bool differentFirstPage = false;
		
		/// <summary>
		/// Specifies whether to use a different header and footer for the first page
		/// </summary>
		public bool DifferentFirstPage
		{
			get
			{
				return differentFirstPage;
			}
			set
			{
				differentFirstPage = value;
			}
		}

		private bool differentOddEven = false;
		
		/// <summary>
		/// Specifies whether to use a different header and footer for each odd/even page 
		/// </summary>

		public bool DifferentOddEven
		{
			get
			{
				return differentOddEven;
			}
			set
			{
				differentOddEven = value;
			}
		}

		private bool scaleWithDocument = true;
		
		/// <summary>
		/// Specifies whether to scale the header and footer with the scale of the document
		/// </summary>
		public bool ScaleWithDocument
		{
			get
			{
				return scaleWithDocument;
			}
			set
			{
				scaleWithDocument = value;
			}
		}
        #endregion

        #region Constructors

        /// <summary>
        /// Creates new header footer 
        /// </summary>
        public HeaderFooterSettings()
        {
        }

        #endregion

		#region Internal methods

		internal HeaderFooterSettings(InternalXmlReader reader)
		{
			Parse(reader);
		}
  
		/// <summary>
		/// Reads the attributes, then walks the child elements until the end of headerFooter. Child
		/// elements with other names are skipped.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "headerFooter";

			string alignWithMargins = reader.XmlReader.GetAttribute("alignWithMargins");
			string differentFirst = reader.XmlReader.GetAttribute("differentFirst");
			string differentOddEven = reader.XmlReader.GetAttribute("differentOddEven");
			string scaleWithDoc = reader.XmlReader.GetAttribute("scaleWithDoc");
		
			if (alignWithMargins != null && alignWithMargins.Length > 0)
			{
				alignMargins = SpreadsheetEnumUtil.ParseBoolean(alignWithMargins);
				// Marks the value as given so that an explicit "0" from the file is written back.
				alignMarginsSpecified = true;
			}
		
			if (differentFirst != null && differentFirst.Length > 0)
			{
				this.differentFirstPage = SpreadsheetEnumUtil.ParseBoolean(differentFirst);
			}
		
			if (differentOddEven != null && differentOddEven.Length > 0)
			{
				this.differentOddEven = SpreadsheetEnumUtil.ParseBoolean(differentOddEven);
			}
		
			if (scaleWithDoc != null && scaleWithDoc.Length > 0)
			{
				this.scaleWithDocument = SpreadsheetEnumUtil.ParseBoolean(scaleWithDoc);
			}
		
			while (true)
			{
				// The branches below are checked in the same pass as the end test, so text for
				// each of the six child elements is taken wherever it appears.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "evenFooter" && reader.XmlReader.NamespaceURI == Util.S)
				{
					evenFooter = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "evenHeader" && reader.XmlReader.NamespaceURI == Util.S)
				{
					evenHeader = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "firstFooter" && reader.XmlReader.NamespaceURI == Util.S)
				{
					firstFooter = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "firstHeader" && reader.XmlReader.NamespaceURI == Util.S)
				{
					firstHeader = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oddFooter" && reader.XmlReader.NamespaceURI == Util.S)
				{
					oddFooter = reader.ReadString();
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oddHeader" && reader.XmlReader.NamespaceURI == Util.S)
				{
					oddHeader = reader.ReadString();
				}
				// An empty headerFooter element stops here at once, leaving all six texts null.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		#endregion

		public HeaderFooterSettings Clone()
		{
			HeaderFooterSettings headerFooter = new HeaderFooterSettings();
			headerFooter.evenFooter = evenFooter;
			headerFooter.evenHeader = evenHeader;
			headerFooter.firstFooter = firstFooter;
			headerFooter.firstHeader = firstHeader;
			headerFooter.oddFooter = oddFooter;
			headerFooter.oddHeader = oddHeader;
			headerFooter.alignMargins = alignMargins;
			headerFooter.alignMarginsSpecified = alignMarginsSpecified;
			headerFooter.differentFirstPage = differentFirstPage;
			headerFooter.differentOddEven = differentOddEven;
			headerFooter.scaleWithDocument = scaleWithDocument;
			return headerFooter;
		}

		/// <summary>
		/// The children are written in the order odd, even, first, header before footer. This is
		/// not the order of the properties, and it should be kept when elements are added.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (alignMarginsSpecified)
			{
				attributes += " alignWithMargins=\"" + (alignMargins ? "1" : "0") + "\"";
			}

			if (differentFirstPage)
			{
				attributes += " differentFirst=\"1\"";
			}

			if (differentOddEven)
			{
				attributes += " differentOddEven=\"1\"";
			}

			if (!scaleWithDocument)
			{
				attributes += " scaleWithDoc=\"0\"";
			}

			string xml = "<headerFooter" + attributes + ">"; 

			if (oddHeader != null)
			{
				xml += "<oddHeader>" + Util.EncodeEscapeCharacters(oddHeader) + "</oddHeader>";
			}

			if (oddFooter != null)
			{
				xml += "<oddFooter>" + Util.EncodeEscapeCharacters(oddFooter) + "</oddFooter>";
			}

			if (evenHeader != null)
			{
				xml += "<evenHeader>" + Util.EncodeEscapeCharacters(evenHeader) + "</evenHeader>";
			}

			if (evenFooter != null)
			{
				xml += "<evenFooter>" + Util.EncodeEscapeCharacters(evenFooter) + "</evenFooter>";
			}

			if (firstHeader != null)
			{
				xml += "<firstHeader>" + Util.EncodeEscapeCharacters(firstHeader) + "</firstHeader>";
			}

			if (firstFooter != null)
			{
				xml += "<firstFooter>" + Util.EncodeEscapeCharacters(firstFooter) + "</firstFooter>";
			}

			xml += "</headerFooter>";

			return xml;
		}

		/// <summary>
		/// Matches only the exact output of ToString when no attributes and no children are
		/// present, so it must change with any change to that output.
		/// </summary>
		internal static bool IsEmpty(string value)
        {
			if (value == "<headerFooter></headerFooter>")
            {
				return true;
            }

			return false;
        }
	}
}
