using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    ///<summary>
    ///Represents cache information for PivotTable fields.
    ///</summary>
    public class PivotCacheField
    {
        /// <summary>
        /// A null value means the field has no sharedItems element; ToString then writes an empty
        /// cacheField body.
        /// </summary>
        private SharedItems sharedItems;
        private string caption;
        private bool isDatabaseField = true;
        private string calculatedFieldFormula;
        /// <summary>
        /// A value of -1 means "not set" for every int here, and ToString omits it, while
        /// SqlDataType.None plays the same role for sqlDataType.
        /// </summary>
        private int hierarchy = -1;
        private int hierarchyLevel = -1;
        private int mappingCount = -1;
        private bool isMemberPropertyField;
        private string name;
        private int numberFormatID = -1;
        private string propertyName;
        private bool isServerBasedField;
        /// <summary>
        /// sqlDataType starts as None, and None is never written by ToString.
        /// </summary>
        private SqlDataType sqlDataType = SqlDataType.None;
        /// <summary>
        /// Every bool except isDatabaseField defaults to false and is written only when true, so a
        /// false value and a missing attribute both round-trip to nothing. isDatabaseField defaults
        /// to true and is written only when false.
        /// </summary>
        private bool hasUniqueList;
        
        ///<summary>
        ///Gets or sets a set of shared items in the PivotCacheField.
        ///</summary>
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

        ///<summary>
        ///Gets or sets a caption for the PivotCacheField.
        ///</summary>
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

        ///<summary>
        ///Gets or sets true if the field contains non-OLAP data; false if the field represents an OLAP dimension or measure.
        ///</summary>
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

        ///<summary>
        ///Gets or sets a formula for the MSOLAP provider.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the hierarchy index of a member property.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the level index of a member property.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the number of mapped items used for a cube.
        ///</summary>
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

        ///<summary>
        ///Gets or sets true if the field is a member property field; false otherwise.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the name of the field.
        ///</summary>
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
        ///Gets or sets a number format ID for displayed numeric values.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the XML element name of a member property.
        ///</summary>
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

        ///<summary>
        ///Gets or sets non-OLAP data based on an OLAP field; false if the field is not.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the SQL type for the data contained within the field.
        ///</summary>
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

        ///<summary>
        ///Gets or sets false when each cached item is unique.
        ///</summary>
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

        ///<summary>
        ///Creates a new PivotCacheField instance.
        ///</summary>
        public PivotCacheField()
        {
        }

        ///<summary>
        ///Creates a new PivotCacheField instance.
        ///</summary>
        ///<param name="name">The name of the field.</param>
        public PivotCacheField(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The reader must be positioned on a cacheField start element. On return it sits on that
        /// element's end tag, or on the element itself if it is self-closing.
        /// </summary>
        internal PivotCacheField(PartBase reader) 
        {
            Parse(reader);
        }

        private void Parse(PartBase reader)
        {
            // The string attributes are skipped only when absent, so an empty value is stored as
            // an empty string and written back as an empty attribute.
            if (reader.reader.GetAttribute(Constants.NameTag) != null)
            {
                name = reader.reader.GetAttribute(Constants.NameTag);
            }
            
            if (reader.reader.GetAttribute(Constants.CaptionTag) != null)
            {
                caption = reader.reader.GetAttribute(Constants.CaptionTag);
            }
            
            if (reader.reader.GetAttribute(Constants.PropertyNameTag) != null)
            {
                propertyName = reader.reader.GetAttribute(Constants.PropertyNameTag);
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.IsDatabaseFieldTag)))
            {
                isDatabaseField = Util.GetBoolean(reader.reader.GetAttribute(Constants.IsDatabaseFieldTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.HierarchyTag)))
            {
                // Bad or overflowing int text throws and aborts loading the cache instead of
                // leaving the -1 default.
                hierarchy = int.Parse(reader.reader.GetAttribute(Constants.HierarchyTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.HierarchyLevelTag)))
            {
                hierarchyLevel = int.Parse(reader.reader.GetAttribute(Constants.HierarchyLevelTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.MappingCountTag)))
            {
                mappingCount = int.Parse(reader.reader.GetAttribute(Constants.MappingCountTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.IsMemberPropertyFieldTag)))
            {
                isMemberPropertyField = Util.GetBoolean(reader.reader.GetAttribute(Constants.IsMemberPropertyFieldTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.NumberFormatIDTag)))
            {
                numberFormatID = int.Parse(reader.reader.GetAttribute(Constants.NumberFormatIDTag));
            }
            
            if (reader.reader.GetAttribute(Constants.CalculatedFieldFormulaTag) != null)
            {
                calculatedFieldFormula = reader.reader.GetAttribute(Constants.CalculatedFieldFormulaTag);
            }

            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.SqlDataTypeTag)))
            {
                // The mapping of the attribute text to a SqlDataType is left to
                // Util.GetSqlDataType.
                sqlDataType = Util.GetSqlDataType(reader.reader.GetAttribute(Constants.SqlDataTypeTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.IsServerBasedFieldTag)))
            {
                isServerBasedField = Util.GetBoolean(reader.reader.GetAttribute(Constants.IsServerBasedFieldTag));
            }
            
            if (!string.IsNullOrEmpty(reader.reader.GetAttribute(Constants.HasUniqueListTag)))
            {
                hasUniqueList = Util.GetBoolean(reader.reader.GetAttribute(Constants.HasUniqueListTag));
            }            

            // The loop starts on the cacheField element itself, so a self-closing cacheField
            // leaves at the first check without reading into the next sibling.
            while (true)
            {
                // If several sharedItems elements appear, the last one read wins.
                if (reader.reader.IsStartElement() && reader.reader.LocalName == Constants.SharedItems && reader.reader.NamespaceURI == XmlNamespace.Default)
                {
                    sharedItems = new SharedItems(reader);
                }

                // Stopping on this element's own end tag leaves the reader where the cacheFields
                // loop in PivotCache expects it.
                if (reader.reader.LocalName == Constants.CacheField && reader.reader.NamespaceURI == XmlNamespace.Default && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
                {                    
                    break;
                }

                reader.reader.Read();
            }
        }

        ///<summary>
        ///Returns a copy of this object
        ///</summary>
        public PivotCacheField Clone()
        {
            // The copy is deep for sharedItems, through their Clone, and by value for the rest,
            // since the other fields are strings, ints, bools or an enum.
            PivotCacheField cacheField = new PivotCacheField();

            if (sharedItems != null)
            {
                cacheField.sharedItems = sharedItems.Clone();
            }

            cacheField.caption = caption;
            cacheField.isDatabaseField = isDatabaseField;
            cacheField.calculatedFieldFormula = calculatedFieldFormula;
            cacheField.hierarchy = hierarchy;
            cacheField.hierarchyLevel = hierarchyLevel;
            cacheField.mappingCount = mappingCount;
            cacheField.isMemberPropertyField = isMemberPropertyField;
            cacheField.name = name;
            cacheField.numberFormatID = numberFormatID;
            cacheField.propertyName = propertyName;
            cacheField.isServerBasedField = isServerBasedField;
            cacheField.sqlDataType = sqlDataType;
            cacheField.hasUniqueList = hasUniqueList;

            return cacheField;
        }

        ///<summary>
        ///Converts the value of this instance to its equivalent string representation.
        ///</summary>
        ///<returns>A string that represents the value of this instance.</returns>
        public override string ToString()
        {
            string x = "";
            
            if (name != null)
            {
                x += " name=\"" + XmlUtil.Encode(name) + "\"";
            }
            
            if (caption != null)
            {
                x += " caption=\"" + XmlUtil.Encode(caption) + "\"";
            }

            if (propertyName != null)
            {
                x += " propertyName=\"" + XmlUtil.Encode(propertyName) + "\"";
            }              
            
            if (isServerBasedField)
            {
                x += " serverField=\"1\"";
            }
            
            if (hasUniqueList)
            {
                x += " hasUniqueList=\"1\"";
            }
            
            // Zero is a valid number format id and is written; only -1 or lower is omitted.
            if (numberFormatID > -1)
            {
                x += " numFmtId=\"" + numberFormatID.ToString() + "\"";
            }

            if (calculatedFieldFormula != null)
            {
                x += " formula=\"" + XmlUtil.Encode(calculatedFieldFormula) + "\"";
            }

            if (sqlDataType != SqlDataType.None)
            {
                x += " sqlType=\"" + Util.GetString(sqlDataType) + "\"";
            }
            
            if (hierarchy > -1)
            {
                x += " hierarchy=\"" + hierarchy.ToString() + "\"";
            }
            
            if (hierarchyLevel > -1)
            {
                x += " level=\"" + hierarchyLevel.ToString() + "\"";
            }
            
            if (!isDatabaseField)
            {
                x += " databaseField=\"0\"";
            }
            
            if (mappingCount > -1)
            {
                x += " mappingCount=\"" + mappingCount.ToString() + "\"";
            }
            
            if (isMemberPropertyField)
            {
                x += " memberPropertyField=\"1\"";
            }
            
            // An explicit end tag is always written, even when there are no shared items.
            string val = "<cacheField" + x + ">";

            if (sharedItems != null)
            {
                val += sharedItems.ToString();
            }

            val += "</cacheField>";

            return val;
        }
    }
}
