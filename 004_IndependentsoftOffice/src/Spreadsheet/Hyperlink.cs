namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// A hyperlink
	/// </summary>
	public class Hyperlink
	{
        #region Properties
		private string display;
		
		/// <summary>
		/// The display string for the hyperlink
		/// </summary>
		public string Display
		{
			get
			{
				return display;
			}
			set
			{
				display = value;
			}
		}

		private string location;
		
		/// <summary>
		/// The internal target for the hyperlink
		/// </summary>
		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		/// <summary>
		/// The id is filled only from the file and is never set from the public API; ToString
		/// writes it only for external links.
		/// </summary>
		internal string relationshipID;

		private string reference;
		
		/// <summary>
		/// A cell reference specifying the location where this hyperlink will be applied
		/// </summary>
		public string Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		private string toolTip;
		
		/// <summary>
		/// The display string for the tooltip for the first level of the table
		/// </summary>
		public string ToolTip
		{
			get
			{
				return toolTip;
			}
			set
			{
				toolTip = value;
			}
		}

		/// <summary>
		/// Defaults to true for new objects; Parse clears it when the link has no relationship id
		/// or no relationship is given.
		/// </summary>
		private bool isExternal = true;

		/// <summary>
		/// Gets / sets whether to use an external or an internal target for the hyperlink
		/// </summary>
		public bool IsExternal
		{
			get
			{
				return isExternal;
			}
			set
			{
				isExternal = value;
			}
		}

		#endregion

		#region Constructors

        /// <summary>
        /// Creates new hyperlink 
        /// </summary>
		public Hyperlink()
		{
		}

        /// <summary>
        /// Creates new hyperlink with specified location
        /// </summary>
        /// <param name="location">Hyperlink location</param>
        public Hyperlink(string location)
        {
            this.location = location;
		}
		#endregion

		#region Internal Methods

		internal Hyperlink(InternalXmlReader reader, Relationship relationship)
		{
			Parse(reader, relationship);
		}
  
		/// <summary>
		/// Both the location attribute and the relationship target can supply the location; the
		/// target is applied later and wins.
		/// </summary>
		private void Parse(InternalXmlReader reader, Relationship relationship)
		{
			string elementName = "hyperlink";

			string display = reader.XmlReader.GetAttribute("display");
			string location = reader.XmlReader.GetAttribute("location");
			string relationshipId = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			string reference = reader.XmlReader.GetAttribute("ref");
			string toolTip = reader.XmlReader.GetAttribute("tooltip");
		
			if (display != null)
			{
				this.display = display;
			}
		
			if (location != null)
			{
				this.location = location;
			}
		
			if (relationshipId != null)
			{
				this.relationshipID = relationshipId;
			}
		
			if (reference != null)
			{
				this.reference = reference;
			}
		
			if (toolTip != null)
			{
				this.toolTip = toolTip;
			}
			if (relationship != null && relationshipId != null)
			{
				// The indexer on Items is assumed to return null for an unknown id, given the null
				// check below.
				RelationshipItem relationshipItem = relationship.Items[relationshipId];

				if (relationshipItem != null)
				{
					// For an external link, Location holds the relationship target instead of the
					// location attribute.
					this.location = relationshipItem.Target;
				}
			}
			else
			{
				// A link with no relationship id is treated as internal, so its location attribute
				// is written back.
				this.isExternal = false;
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		#endregion

		public Hyperlink Clone()
		{
			Hyperlink filter = new Hyperlink();
			filter.display = display;
			filter.location = location;
			filter.relationshipID = relationshipID;
			filter.reference = reference;
			filter.toolTip = toolTip;
			filter.isExternal = isExternal;
			return filter;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string attributes = "";
		
			if (reference != null)
			{
				attributes +=  " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
			}
		
			// Exactly one of r:id and location is written, chosen by isExternal. An external link
			// built in code has no relationship id, so neither attribute is written for it.
			if (isExternal && relationshipID != null)
			{
				attributes +=  " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
			}
            
            if (!isExternal && location != null)
			{
				attributes +=  " location=\"" + Util.EncodeEscapeCharacters(location) + "\"";
			}
		
			if (toolTip != null)
			{
				attributes +=  " tooltip=\"" + Util.EncodeEscapeCharacters(toolTip) + "\"";
			}
		
			if (display != null)
			{
				attributes +=  " display=\"" + Util.EncodeEscapeCharacters(display) + "\"";
			}

			return "<hyperlink" + attributes + "/>";
		}
	}
}
