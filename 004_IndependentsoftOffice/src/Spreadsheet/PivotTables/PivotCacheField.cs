/*
 * Represents one cacheField entry of a pivot cache definition: its attributes plus an optional
 * SharedItems child. The internal constructor reads from a reader positioned on the cacheField
 * start tag. It leaves the reader on that element's end tag, or on the element itself when it is
 * empty, which the field loop in PivotCache relies on. ToString writes the element back, and Clone
 * copies it together with a cloned SharedItems. Unset integers are -1 and unset strings null, and
 * neither is written.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotCacheField
    {	
		private SharedItems sharedItems = null;
		private string caption = null; 
		/// <summary>
		/// Defaults to true, matching an absent databaseField attribute, so ToString writes
		/// databaseField="0" only when this is false.
		/// </summary>
		private bool isDatabaseField = true; 
		private string calculatedFieldFormula = null;
		private int hierarchy = -1;
		private int hierarchyLevel = -1;
		private int mappingCount = -1;
		private bool isMemberPropertyField = false;
		private string name = null;
		private int numberFormatID = -1;
		private string propertyName = null;
		private bool isServerBasedField = false;
		/// <summary>
		/// SqlDataType.None marks an absent sqlType attribute and keeps it out of the output.
		/// </summary>
		private SqlDataType sqlDataType = SqlDataType.None;
		private bool hasUniqueList = false; 

        public PivotCacheField()
        { 
        }

		public PivotCacheField(string name)
        {
			this.name = name;
        }
        
        internal PivotCacheField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first, while the reader still stands on the cacheField start tag,
        /// before the loop below moves it on.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
			string elementName = "cacheField";

			caption = reader.XmlReader.GetAttribute("caption");
			calculatedFieldFormula = reader.XmlReader.GetAttribute("formula");
			name = reader.XmlReader.GetAttribute("name");
			propertyName = reader.XmlReader.GetAttribute("propertyName");

			string databaseField = reader.XmlReader.GetAttribute("databaseField");
			string hierarchyValue = reader.XmlReader.GetAttribute("hierarchy");
			string levelValue = reader.XmlReader.GetAttribute("level");
			string mappingCountValue = reader.XmlReader.GetAttribute("mappingCount");
			string memberPropertyFieldValue = reader.XmlReader.GetAttribute("memberPropertyField");
			string numFmtIdValue = reader.XmlReader.GetAttribute("numFmtId");
			string serverFieldValue = reader.XmlReader.GetAttribute("serverField");
			string sqlTypeValue = reader.XmlReader.GetAttribute("sqlType");
			string uniqueListValue = reader.XmlReader.GetAttribute("uniqueList");

			// Only present, non-empty attributes override the defaults; integer attributes go
			// through int.Parse, which throws FormatException on non-numeric text.
			if (databaseField != null && databaseField.Length > 0)
			{
				isDatabaseField = SpreadsheetEnumUtil.ParseBoolean(databaseField);
			}

			if (hierarchyValue != null && hierarchyValue.Length > 0)
			{
				hierarchy = int.Parse(hierarchyValue);
			}

			if (levelValue != null && levelValue.Length > 0)
			{
				hierarchyLevel = int.Parse(levelValue);
			}

			if (mappingCountValue != null && mappingCountValue.Length > 0)
			{
				mappingCount = int.Parse(mappingCountValue);
			}

			if (memberPropertyFieldValue != null && memberPropertyFieldValue.Length > 0)
			{
				isMemberPropertyField = SpreadsheetEnumUtil.ParseBoolean(memberPropertyFieldValue);
			}

			if (numFmtIdValue != null && numFmtIdValue.Length > 0)
			{
				numberFormatID = int.Parse(numFmtIdValue);
			}

			if (serverFieldValue != null && serverFieldValue.Length > 0)
			{
				isServerBasedField = SpreadsheetEnumUtil.ParseBoolean(serverFieldValue);
			}

			if (sqlTypeValue != null && sqlTypeValue.Length > 0)
			{
				sqlDataType = SpreadsheetEnumUtil.ParseSqlDataType(sqlTypeValue);
			}

			if (uniqueListValue != null && uniqueListValue.Length > 0)
			{
				hasUniqueList = SpreadsheetEnumUtil.ParseBoolean(uniqueListValue);
			}

			// Moves forward through the element's content, and SharedItems consumes its own
			// subtree. The loop ends on </cacheField>, or immediately when cacheField is an empty
			// element, leaving the reader there for the caller.
			while(true)
			{
				// When several sharedItems elements occur, each replaces the previous one, so the
				// last one is kept.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sharedItems" && reader.XmlReader.NamespaceURI == Util.S)
				{
					sharedItems = new SharedItems(reader); 
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}			
        }		

		public PivotCacheField Clone()
        {
			// Starts from the parameterless constructor, and every field is then overwritten
			// below, so no defaults survive in the copy.
			PivotCacheField cloned = new PivotCacheField();

			if(sharedItems != null)
			{
				cloned.sharedItems = sharedItems.Clone();
			}

			cloned.caption = caption;
			cloned.isDatabaseField = isDatabaseField;
			cloned.calculatedFieldFormula = calculatedFieldFormula;
			cloned.hierarchy = hierarchy;
			cloned.hierarchyLevel = hierarchyLevel;
			cloned.mappingCount = mappingCount;
			cloned.isMemberPropertyField = isMemberPropertyField;
			cloned.name = name;
			cloned.numberFormatID = numberFormatID;
			cloned.propertyName = propertyName;
			cloned.isServerBasedField = isServerBasedField;			
			cloned.sqlDataType = sqlDataType;
			cloned.hasUniqueList = hasUniqueList;

			return cloned; 
        }

		public SharedItems SharedItems 
		{
			get
			{
				return sharedItems;
			}
			set
			{
				sharedItems = value;
			}
		}

		public string Caption 
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
			}
		}

		public bool IsDatabaseField 
		{
			get
			{
				return isDatabaseField;
			}
			set
			{
				isDatabaseField = value;
			}
		}

		public string CalculatedFieldFormula 
		{
			get
			{
				return calculatedFieldFormula;
			}
			set
			{
				calculatedFieldFormula = value;
			}
		}

		public int Hierarchy 
		{
			get
			{
				return hierarchy;
			}
			set
			{
				hierarchy = value;
			}
		}

		public int HierarchyLevel 
		{
			get
			{
				return hierarchyLevel;
			}
			set
			{
				hierarchyLevel = value;
			}
		}

		public int MappingCount 
		{
			get
			{
				return mappingCount;
			}
			set
			{
				mappingCount = value;
			}
		}

		public bool IsMemberPropertyField 
		{
			get
			{
				return isMemberPropertyField;
			}
			set
			{
				isMemberPropertyField = value;
			}
		}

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

		public int NumberFormatID 
		{
			get
			{
				return numberFormatID;
			}
			set
			{
				numberFormatID = value;
			}
		}

		public string PropertyName 
		{
			get
			{
				return propertyName;
			}
			set
			{
				propertyName = value;
			}
		}

		public bool IsServerBasedField 
		{
			get
			{
				return isServerBasedField;
			}
			set
			{
				isServerBasedField = value;
			}
		}

		public SqlDataType SqlDataType 
		{
			get
			{
				return sqlDataType;
			}
			set
			{
				sqlDataType = value;
			}
		}

		public bool HasUniqueList 
		{
			get
			{
				return hasUniqueList;
			}
			set
			{
				hasUniqueList = value;
			}
		}

		/// <summary>
		/// Attributes are written in a fixed order, and text values pass through
		/// Util.EncodeEscapeCharacters. The element always gets explicit open and close tags, even
		/// when it has no SharedItems, and an integer is written only when above -1.
		/// </summary>
		public override string ToString()
		{       
			string xml = "";

			if (name != null)
			{
				xml = xml + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (caption != null)
			{
				xml = xml + " caption=\"" + Util.EncodeEscapeCharacters(caption) + "\"";
			}

			if (propertyName != null)
			{
				xml = xml + " propertyName=\"" + Util.EncodeEscapeCharacters(propertyName) + "\"";
			}

			if (isServerBasedField)
			{
				xml += " serverField=\"1\"";
			}

			if (hasUniqueList)
			{
				xml += " uniqueList=\"1\"";
			}

			if (numberFormatID > -1)
			{
				xml = xml + " numFmtId=\"" + numberFormatID.ToString() + "\"";
			}

			if (calculatedFieldFormula != null)
			{
				xml = xml + " formula=\"" + Util.EncodeEscapeCharacters(calculatedFieldFormula) + "\"";
			}

			// Turns the enum back into its attribute text through the ParseSqlDataType overload
			// that takes the enum value.
			if (sqlDataType != SqlDataType.None)
			{
				xml = xml + " sqlType=\"" + SpreadsheetEnumUtil.ParseSqlDataType(sqlDataType) + "\"";
			}

			if (hierarchy > -1)
			{
				xml = xml + " hierarchy=\"" + hierarchy.ToString() + "\"";
			}

			if (hierarchyLevel > -1)
			{
				xml = xml + " level=\"" + hierarchyLevel.ToString() + "\"";
			}

			if (!isDatabaseField)
			{
				xml += " databaseField=\"0\"";
			}

			if (mappingCount > -1)
			{
				xml = xml + " mappingCount=\"" + mappingCount.ToString() + "\"";
			}

			if (isMemberPropertyField)
			{
				xml += " memberPropertyField=\"1\"";
			}

			string value = "<cacheField" + xml + ">";

			if (sharedItems != null)
			{
				value = value + sharedItems.ToString();
			}
        
			value = value + "</cacheField>";

			return value;  
		}
    }
}
