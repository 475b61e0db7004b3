using System;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents a user defined property. 
	/// </summary>
	public class CustomProperty
	{
		private string name;
        private string relationshipID;

        /// <summary>
        /// Default constructor. 
        /// </summary>
		public CustomProperty()
		{
		}

        internal CustomProperty(OoxmlReader xmlTextReader)
		{
			Parse(xmlTextReader);
		}

		/// <summary>
		/// Reads the name and the relationship id, taken from the relationships namespace, from the
		/// customPr start tag, then advances to its end or stops at once on an empty element.
		/// </summary>
		private void Parse(OoxmlReader xmlTextReader)
		{
			string startTagName = "customPr";

			name = xmlTextReader.GetAttribute("name");
            relationshipID = xmlTextReader.GetAttribute("id", OoxmlNamespaces.Relationship);

			// Child content of customPr is skipped; only the two attributes are kept.
			while (true)
			{
				string localName = xmlTextReader.GetLocalName();

				if (localName == startTagName && xmlTextReader.IsNamespaceUri(OpenXmlNamespaces.SpreadsheetML))
				{
					if (xmlTextReader.IsEndElement(startTagName))
					{
						break;
					}

					if (xmlTextReader.IsEmptyElement())
					{
						break;
					}
				}

				xmlTextReader.Read();
			}
		}

		public CustomProperty Clone()
		{
			CustomProperty customProperty = new CustomProperty();
			customProperty.name = name;
            customProperty.relationshipID = relationshipID;

            return customProperty;
		}
       
        public override string ToString()
        {
            string attributes = "";
			
			// A null field omits its attribute, while an empty string is written as an empty
			// value.
			if(name != null)
			{
				attributes = attributes + " name=\"" + Utils.Escape(name) + "\"";
			}
			if(relationshipID != null)
			{
				// Uses the r prefix, so the enclosing markup has to declare r for the
				// relationships namespace.
				attributes = attributes + " r:id=\"" + Utils.Escape(relationshipID) + "\"";
			}
			
			return "<customPr" + attributes + "/>";
        }

        /// <summary>
        /// Name of property. Maximum length is 255 bytes when encoded in UTF-8. 
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        ///<summary>
        /// String representing a value of the relationship id attribute which points to a body of text with this custom property value.
        ///</summary>
        public string RelationshipID
        {
            get
            {
                return relationshipID;
            }
            set
            {
                relationshipID = value;
            }
        }

    }
}
