/*
 * Loads and writes the pivot cache definition part of a spreadsheet package. The part holds
 * cache-level attributes, one PivotCacheSource, an ordered list of PivotCacheField objects and
 * records kept in a separate part. The internal constructor stores the part's path. Parse then
 * reads the root attributes, follows the relationship id to the records part through the shared
 * workbook's input file table, and passes each cacheSource and cacheField element to its own
 * parser. ToString rebuilds the definition XML from current values, so edits made through the
 * properties, Fields and Records appear in the output. Numeric settings use -1 for "not set" and
 * flags default to false, and both are left out of the output in that state.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotCache
    {	
		/// <summary>
		/// Each field below mirrors one root attribute. Integers and the date start at -1 and
		/// strings at null, meaning the attribute was absent and will not be written.
		/// </summary>
		private bool backgroundQuery = false;
		private int createdVersion = -1;
		/// <summary>
		/// Relationship id written for the records part; when it is null, ToString builds one from
		/// the records object's hash code. Nothing in this class assigns it.
		/// </summary>
		internal string recordsReference = null;
		private bool enableRefresh = false;
		private bool isInvalid= false;
		private int minimumRefreshableVersion = -1;
		private int missingItemsLimit = -1;
		private bool optimizeMemory = false;
		private int recordCount = -1;
		private string lastRefreshedBy = null;
		/// <summary>
		/// Spreadsheet serial date number, parsed and written with the invariant culture so a value
		/// such as 42000.5 keeps its dot as the decimal separator in any locale.
		/// </summary>
		private double lastRefreshedDate = -1;		
		private int lastRefreshedVersion = -1;
		private bool refreshOnLoad = false;
		private bool saveData = false;		
		private bool supportAdvancedDrill = false;
		private bool supportSubquery = false;
		private bool storeCacheForOlapFunctions = false;
		private bool upgradeOnRefresh = false;
		/// <summary>
		/// Raw outer XML of the root-level extLst element, kept verbatim and appended unchanged by
		/// ToString.
		/// </summary>
		private string extensionList = null;

		private PivotCacheSource source = null;
		private IList<PivotCacheField> fields = new List<PivotCacheField>();
		/// <summary>
		/// Starts as an empty instance so Records and ToString work on a new cache; Parse replaces
		/// it only when the relationship leads to a part with data.
		/// </summary>
		internal PivotCacheRecords pivotCacheRecords = new PivotCacheRecords();

		internal int cacheID = 0;
		/// <summary>
		/// Package path of this definition part; everything before its last '/' is the base folder
		/// for resolving the records relationship target.
		/// </summary>
		internal string pivotCacheFilePath;

		public PivotCache()
		{
		}
        
        /// <summary>
        /// The path must be stored before Parse runs, because Parse uses it to locate the records
        /// part.
        /// </summary>
        internal PivotCache(byte[] buffer, Relationship relationship, string pivotCacheFilePath)
        {
            this.pivotCacheFilePath = pivotCacheFilePath;
            Parse(buffer, relationship);
        }

        /// <summary>
        /// All attributes are read before the first Read() call, so they come from the node the
        /// reader is on once InternalXmlReader is constructed. Booleans go through
        /// SpreadsheetEnumUtil.ParseBoolean, and integers use int.Parse, which throws
        /// FormatException on non-numeric text and ends the load.
        /// </summary>
        private void Parse(byte[] buffer, Relationship relationship)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream, relationship);

                lastRefreshedBy = reader.XmlReader.GetAttribute("refreshedBy");

                string backgroundQueryValue = reader.XmlReader.GetAttribute("backgroundQuery");
                string createdVersionValue = reader.XmlReader.GetAttribute("createdVersion");
                string enableRefreshValue = reader.XmlReader.GetAttribute("enableRefresh");
                string invalidValue = reader.XmlReader.GetAttribute("invalid");
                string minRefreshableVersionValue = reader.XmlReader.GetAttribute("minRefreshableVersion");
                string missingItemsLimitValue = reader.XmlReader.GetAttribute("missingItemsLimit");
                string optimizeMemoryValue = reader.XmlReader.GetAttribute("optimizeMemory");
                string recordCountValue = reader.XmlReader.GetAttribute("recordCount");
                string refreshedDateValue = reader.XmlReader.GetAttribute("refreshedDate");
                string refreshedVersionValue = reader.XmlReader.GetAttribute("refreshedVersion");
                string refreshOnLoadValue = reader.XmlReader.GetAttribute("refreshOnLoad");
                string saveDataValue = reader.XmlReader.GetAttribute("saveData");
                string supportAdvancedDrillValue = reader.XmlReader.GetAttribute("supportAdvancedDrill");
                string supportSubqueryValue = reader.XmlReader.GetAttribute("supportSubquery");
                string storeCacheForOlapFunctionsValue = reader.XmlReader.GetAttribute("tupleCache");
                string upgradeOnRefreshValue = reader.XmlReader.GetAttribute("upgradeOnRefresh");
                // The records link is an r:id attribute in the relationships namespace, not in the
                // main spreadsheet namespace.
                string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                // Each attribute overrides its field only when present and non-empty; otherwise
                // the default from the declaration stays.
                if (backgroundQueryValue != null && backgroundQueryValue.Length > 0)
                {
                    backgroundQuery = SpreadsheetEnumUtil.ParseBoolean(backgroundQueryValue);
                }

                if (createdVersionValue != null && createdVersionValue.Length > 0)
                {
                    createdVersion = int.Parse(createdVersionValue);
                }

                if (enableRefreshValue != null && enableRefreshValue.Length > 0)
                {
                    enableRefresh = SpreadsheetEnumUtil.ParseBoolean(enableRefreshValue);
                }

                if (invalidValue != null && invalidValue.Length > 0)
                {
                    isInvalid = SpreadsheetEnumUtil.ParseBoolean(invalidValue);
                }

                if (minRefreshableVersionValue != null && minRefreshableVersionValue.Length > 0)
                {
                    minimumRefreshableVersion = int.Parse(minRefreshableVersionValue);
                }

                if (missingItemsLimitValue != null && missingItemsLimitValue.Length > 0)
                {
                    missingItemsLimit = int.Parse(missingItemsLimitValue);
                }

                if (optimizeMemoryValue != null && optimizeMemoryValue.Length > 0)
                {
                    optimizeMemory = SpreadsheetEnumUtil.ParseBoolean(optimizeMemoryValue);
                }

                if (recordCountValue != null && recordCountValue.Length > 0)
                {
                    recordCount = int.Parse(recordCountValue);
                }

                if (refreshedDateValue != null && refreshedDateValue.Length > 0)
                {
                    lastRefreshedDate = Double.Parse(refreshedDateValue, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (refreshedVersionValue != null && refreshedVersionValue.Length > 0)
                {
                    lastRefreshedVersion = int.Parse(refreshedVersionValue);
                }

                if (refreshOnLoadValue != null && refreshOnLoadValue.Length > 0)
                {
                    refreshOnLoad = SpreadsheetEnumUtil.ParseBoolean(refreshOnLoadValue);
                }

                if (saveDataValue != null && saveDataValue.Length > 0)
                {
                    saveData = SpreadsheetEnumUtil.ParseBoolean(saveDataValue);
                }

                if (supportAdvancedDrillValue != null && supportAdvancedDrillValue.Length > 0)
                {
                    supportAdvancedDrill = SpreadsheetEnumUtil.ParseBoolean(supportAdvancedDrillValue);
                }

                if (supportSubqueryValue != null && supportSubqueryValue.Length > 0)
                {
                    supportSubquery = SpreadsheetEnumUtil.ParseBoolean(supportSubqueryValue);
                }

                if (storeCacheForOlapFunctionsValue != null && storeCacheForOlapFunctionsValue.Length > 0)
                {
                    storeCacheForOlapFunctions = SpreadsheetEnumUtil.ParseBoolean(storeCacheForOlapFunctionsValue);
                }

                if (upgradeOnRefreshValue != null && upgradeOnRefreshValue.Length > 0)
                {
                    upgradeOnRefresh = SpreadsheetEnumUtil.ParseBoolean(upgradeOnRefreshValue);
                }

                // The records part is loaded only when both a relationship set and an id are
                // available; otherwise pivotCacheRecords stays the empty instance.
                if (relationship != null && id != null && id.Length > 0)
                {
                    RelationshipItem relationshipItem = relationship.Items[id];

                    // Keeps the text before the last '/':
                    // "xl/pivotCache/pivotCacheDefinition1.xml" gives "xl/pivotCache". A path with
                    // no '/' makes LastIndexOf return -1, and Substring then throws
                    // ArgumentOutOfRangeException.
                    string pivotCacheFolder = pivotCacheFilePath.Substring(0, pivotCacheFilePath.LastIndexOf("/"));

                    string fullFilePath = Util.ResolvePartPath(pivotCacheFolder, relationshipItem.Target);

                    // Reads from the process-wide SharedSpreadsheet instance, so the workbook's
                    // input file table must already be filled before a pivot cache is parsed.
                    byte[] partData = SharedSpreadsheet.GetInstance().Workbook.inputFileTable[fullFilePath];

                    // A null entry leaves the empty records object in place instead of failing.
                    if (partData != null)
                    {
                        pivotCacheRecords = new PivotCacheRecords(partData);
                    }
                }

                // Walks the rest of the document. Nested parsers advance the same reader
                // themselves, so after each one returns, this loop continues from where that
                // parser stopped.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cacheSource" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        source = new PivotCacheSource(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cacheFields" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Starts on the cacheFields start tag. Each cacheField goes to
                        // PivotCacheField, which consumes it up to its own end tag. The loop stops
                        // at </cacheFields>, or at once when cacheFields is an empty element.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cacheField" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                PivotCacheField pivotTableField = new PivotCacheField(reader);
                                fields.Add(pivotTableField);
                            }

                            if (reader.XmlReader.LocalName == "cacheFields" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }	
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S && reader.XmlReader.Depth == 1)
                    {
                        // Depth 1 limits this to the root's own extLst. ReadOuterXml returns the
                        // element with all its markup and moves the reader past it.
                        extensionList = reader.XmlReader.ReadOuterXml();
                    }	
                }
            }
        }		

		/// <summary>
		/// Fields, records and source are copied, so changing the clone's source leaves this
		/// cache's source untouched.
		/// </summary>
		public PivotCache Clone()
		{
			// recordsReference and cacheID are not copied, so the clone starts with null and 0.
			// Its ToString therefore derives the records id from the cloned records object's hash
			// code.
			PivotCache cloned = new PivotCache();
			cloned.pivotCacheFilePath = pivotCacheFilePath;
			cloned.backgroundQuery = backgroundQuery;
			cloned.createdVersion = createdVersion;
			cloned.enableRefresh = enableRefresh;
			cloned.isInvalid = isInvalid;
			cloned.minimumRefreshableVersion = minimumRefreshableVersion;
			cloned.missingItemsLimit = missingItemsLimit;
			cloned.optimizeMemory = optimizeMemory;
			cloned.recordCount = recordCount;
			cloned.lastRefreshedBy = lastRefreshedBy;
			cloned.lastRefreshedDate = lastRefreshedDate;
			cloned.lastRefreshedVersion=lastRefreshedVersion;
			cloned.refreshOnLoad = refreshOnLoad;
			cloned.saveData = saveData;
			cloned.supportAdvancedDrill = supportAdvancedDrill;
			cloned.supportSubquery = supportSubquery;
			cloned.storeCacheForOlapFunctions = storeCacheForOlapFunctions;
			cloned.upgradeOnRefresh = upgradeOnRefresh;
			cloned.extensionList = extensionList;

			foreach(PivotCacheField field in fields)
			{
				cloned.fields.Add(field.Clone());
			}

			if(source != null)
			{
				cloned.source = source.Clone();
			}

			// Runs unconditionally, so the clone always gets its own records object, even when it
			// holds no records.
			cloned.pivotCacheRecords = pivotCacheRecords.Clone();
			
			return cloned;        
		}

		/// <summary>
		/// Returns the live list inside pivotCacheRecords, so adding or removing records changes
		/// what ToString writes, including the r:id and recordCount attributes.
		/// </summary>
		public IList<PivotCacheRecord> Records 
		{
			get
			{
				return pivotCacheRecords.Records;
			}
		}

		/// <summary>
		/// Setting this to null makes ToString leave out cacheSource.
		/// </summary>
		public PivotCacheSource Source 
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}

		/// <summary>
		/// Live list; fields are written in list order inside cacheFields, and the list's size
		/// becomes the count attribute.
		/// </summary>
		public IList<PivotCacheField> Fields 
		{
			get
			{
				return fields;
			}
		}		

		public bool BackgroundQuery 
		{
			get
			{
				return backgroundQuery;
			}
			set
			{
				backgroundQuery = value;
			}
		}	

		public int CreatedVersion 
		{
			get
			{
				return createdVersion;
			}
			set
			{
				createdVersion = value;
			}
		}	

		public bool EnableRefresh 
		{
			get
			{
				return enableRefresh;
			}
			set
			{
				enableRefresh = value;
			}
		}

		public bool IsInvalid 
		{
			get
			{
				return isInvalid;
			}
			set
			{
				isInvalid = value;
			}
		}	

		public int MinimumRefreshableVersionAttribute 
		{
			get
			{
				return minimumRefreshableVersion;
			}
			set
			{
				minimumRefreshableVersion = value;
			}
		}

		public int MissingItemsLimit 
		{
			get
			{
				return missingItemsLimit;
			}
			set
			{
				missingItemsLimit = value;
			}
		}

		public bool OptimizeMemory 
		{
			get
			{
				return optimizeMemory;
			}
			set
			{
				optimizeMemory = value;
			}
		}	

		/// <summary>
		/// Holds the parsed recordCount attribute, but ToString takes recordCount from the number
		/// of loaded records, so setting this alone does not change the output.
		/// </summary>
		public int RecordCount 
		{
			get
			{
				return recordCount;
			}
			set
			{
				recordCount = value;
			}
		}	

		public string LastRefreshedBy 
		{
			get
			{
				return lastRefreshedBy;
			}
			set
			{
				lastRefreshedBy = value;
			}
		}	

		public double LastRefreshedDate 
		{
			get
			{
				return lastRefreshedDate;
			}
			set
			{
				lastRefreshedDate = value;
			}
		}	

		public int LastRefreshedVersion 
		{
			get
			{
				return lastRefreshedVersion;
			}
			set
			{
				lastRefreshedVersion = value;
			}
		}	

		public bool RefreshOnLoad 
		{
			get
			{
				return refreshOnLoad;
			}
			set
			{
				refreshOnLoad = value;
			}
		}

		public bool SaveData 
		{
			get
			{
				return saveData;
			}
			set
			{
				saveData = value;
			}
		}

		public bool SupportAdvancedDrill 
		{
			get
			{
				return supportAdvancedDrill;
			}
			set
			{
				supportAdvancedDrill = value;
			}
		}	

		public bool SupportSubquery 
		{
			get
			{
				return supportSubquery;
			}
			set
			{
				supportSubquery = value;
			}
		}

		/// <summary>
		/// Backed by the tupleCache attribute on both read and write.
		/// </summary>
		public bool StoreCacheForOlapFunctions
		{
			get
			{
				return storeCacheForOlapFunctions;
			}
			set
			{
				storeCacheForOlapFunctions = value;
			}
		}

		public bool UpgradeOnRefresh 
		{
			get
			{
				return upgradeOnRefresh;
			}
			set
			{
				upgradeOnRefresh = value;
			}
		}
		
		/// <summary>
		/// Builds the whole part as one string, XML declaration included, with attributes appended
		/// in a fixed order. Flags appear only when true and numbers only when above -1. A new
		/// PivotCache therefore writes just the declaration and an empty pivotCacheDefinition
		/// element with its two namespaces.
		/// </summary>
		public override string ToString()
		{		
			string xml = "";

			// r:id is written only when records exist, so a cache without records references no
			// records part. With recordsReference null and a hash code of 12345, the id becomes
			// "rId12345".
			if (pivotCacheRecords.Records.Count > 0)
			{
                string recordsRelationshipId = recordsReference != null ? recordsReference : "rId" + pivotCacheRecords.GetHashCode().ToString();
                xml = xml + " r:id=\"" + Util.EncodeEscapeCharacters(recordsRelationshipId) + "\"";
			}

			if (isInvalid)
			{
				xml += " invalid=\"1\"";
			}

			if (saveData)
			{
				xml += " saveData=\"1\"";
			}

			if (refreshOnLoad)
			{
				xml += " refreshOnLoad=\"1\"";
			}

			if (optimizeMemory)
			{
				xml += " optimizeMemory=\"1\"";
			}

			if (enableRefresh)
			{
				xml += " enableRefresh=\"1\"";
			}

			if (lastRefreshedBy != null)
			{
				xml = xml + " refreshedBy=\"" + Util.EncodeEscapeCharacters(lastRefreshedBy) + "\"";
			}

			// -1 marks an unset date; any larger value, including 0, is written.
			if (lastRefreshedDate > -1)
			{
				xml = xml + " refreshedDate=\"" + lastRefreshedDate.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (backgroundQuery)
			{
				xml += " backgroundQuery=\"1\"";
			}

			if (missingItemsLimit > -1)
			{
				xml = xml + " missingItemsLimit=\"" + missingItemsLimit.ToString() + "\"";
			}

			if (createdVersion > -1)
			{
				xml = xml + " createdVersion=\"" + createdVersion.ToString() + "\"";
			}

			if (lastRefreshedVersion > -1)
			{
				xml = xml + " refreshedVersion=\"" + lastRefreshedVersion.ToString() + "\"";
			}

			if (minimumRefreshableVersion > -1)
			{
				xml = xml + " minRefreshableVersion=\"" + minimumRefreshableVersion.ToString() + "\"";
			}

			// Uses the actual number of records, so three loaded records give recordCount="3";
			// with none, the attribute is left out.
			if (pivotCacheRecords.Records.Count > 0)
			{
                xml = xml + " recordCount=\"" + pivotCacheRecords.Records.Count.ToString() + "\"";
			}

			if (upgradeOnRefresh)
			{
				xml += " upgradeOnRefresh=\"1\"";
			}

			if (storeCacheForOlapFunctions)
			{
				xml += " tupleCache=\"1\"";
			}

			if (supportSubquery)
			{
				xml += " supportSubquery=\"1\"";
			}

			if (supportAdvancedDrill)
			{
				xml += " supportAdvancedDrill=\"1\"";
			}

			// The default namespace is the spreadsheetml main namespace, and r: is the
			// relationships namespace that the r:id attribute above needs.
			string value = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + 
				"<pivotCacheDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + xml + ">";		

			if (source != null)
			{
				value = value + source.ToString();
			}

			// The count comes from the list size, so two fields give count="2"; an empty list
			// leaves out cacheFields entirely.
			if (fields.Count > 0)
			{
				value = value + "<cacheFields count=\"" + fields.Count.ToString() + "\">";
				for (int i = 0; i < fields.Count; i++)
				{
					value = value + fields[i].ToString();
				}
				value = value + "</cacheFields>";
			}

			// Appended last, so the raw extLst follows cacheSource and cacheFields inside the root
			// element.
			if(extensionList != null && extensionList.Length > 0)
			{
				value += extensionList;
			}

			value = value + "</pivotCacheDefinition>";

			return value;
		}
	}
}
