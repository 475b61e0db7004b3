/*
 * Holds a PivotTable cache definition: its scalar settings, its source, its cached fields and its
 * cached records. It can read that state from an XML part and write it back as markup. The
 * internal constructor stores the part path and then calls Parse. Parse reads the root attributes,
 * loads the records from a related archive entry found through the workbook's relationships, and
 * walks child elements to build the source and the field list. Integer and date settings use -1 to
 * mean "not set", and ToString omits those attributes. Clone copies every setting, clones the
 * fields, and takes copies of the source and records from their own Clone methods.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    ///<summary>
    ///Represents cache information for a PivotTable.
    ///</summary>
    public class PivotCache
    {
        private bool backgroundQuery;
        private bool enableRefresh;
        private bool isInvalid;
        private bool optimizeMemory;
        /// <summary>
        /// Unset is -1, which ToString treats as absent. Parse sets it from the attribute, but
        /// ToString writes recordCount from the loaded records instead.
        /// </summary>
        private int recordCount = -1;
        private int missingItemsLimit = -1;
        private int minimumRefreshableVersionAttribute = -1;
        private int createdVersion = -1;
        private string lastRefreshedBy;
        /// <summary>
        /// Holds the raw numeric value of the refreshedDate attribute. -1 marks it unset, and
        /// ToString writes it only when it is greater than -1.
        /// </summary>
        private double lastRefreshedDate = -1;
        private int lastRefreshedVersion = -1;
        private bool refreshOnLoad;
        private bool saveData;
        private bool upgradeOnRefresh;
        private bool supportSubquery;
        private bool supportAdvancedDrill;
        private bool storeCacheForOlapFunctions;
        private PivotCacheSource pivotCacheSource;
        /// <summary>
        /// Starts empty. Parse appends one entry per cacheField element in document order, and
        /// ToString writes them back in that same order.
        /// </summary>
        private IList<PivotCacheField> fields = new List<PivotCacheField>();

        internal int cacheId;
        /// <summary>
        /// Archive path of the part this cache was read from. Parse resolves the records part
        /// relative to it, and Clone copies it to the new instance.
        /// </summary>
        internal string path;
        /// <summary>
        /// Starts as an empty instance so Records and the Count checks in ToString never see null.
        /// Parse replaces it only when a records part is found.
        /// </summary>
        internal PivotCacheRecords cacheRecords = new PivotCacheRecords();

        ///<summary>
        ///Gets a collection of cache items.
        ///</summary>
        public IList<PivotCacheRecord> Records
        {
            get
            {
                // Returns the list held by the current cacheRecords object. If Parse replaces that
                // object, a list obtained earlier no longer reflects this cache.
                return cacheRecords.Records;
            }
        }

        ///<summary>
        ///Gets or sets a PivotCacheSource for the PivotTable.
        ///</summary>
        public PivotCacheSource Source
        {
            get
            {
                return pivotCacheSource;
            }
            set
            {
                pivotCacheSource = value;
            }
        }

        ///<summary>
        ///Gets a collection of cached fields in the PivotTable.
        ///</summary>
        public IList<PivotCacheField> Fields
        {
            get
            {
                return fields;
            }
        }

        ///<summary>
        ///Gets or sets the state of the background query.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the Microsoft Excel version used to build the PivotCache.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of the refresh option.
        ///</summary>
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

        ///<summary>
        ///Gets or sets true if the PivotTable data is invalid; false if the PivotTable contains existing, valid data.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the minimum required version for refreshing the cache.
        ///</summary>
        public int MinimumRefreshableVersionAttribute
        {
            get
            {
                return minimumRefreshableVersionAttribute;
            }
            set
            {
                minimumRefreshableVersionAttribute = value;
            }
        }

        ///<summary>
        ///Gets or sets the number of filterable items allowed to be missing from certain field caches.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of memory use optimization.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the number of records that the PivotTable cache has data for.
        ///</summary>
        public int RecordCount
        {
            get
            {
                // This value is kept for the caller but does not affect ToString, which writes the
                // count of Records instead.
                return recordCount;
            }
            set
            {
                recordCount = value;
            }
        }

        ///<summary>
        ///Gets or sets the last user who refreshed the cache.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the date when the cache was last refreshed.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the last version of Microsoft Excel used to refresh the cache.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the option to automatically refresh the cache when loading the PivotTable.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of the save data option.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of local drill support for the PivotTable.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of dynamic queries for filtering CUBEMEMBERS functions.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of the cache for OLAP functions.
        ///</summary>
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

        ///<summary>
        ///Gets or sets the state of the upgrade on refresh option.
        ///</summary>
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

        ///<summary>
        ///Creates a new PivotCache instance.
        ///</summary>
        public PivotCache()
        {
        }

        /// <summary>
        /// b holds the XML bytes of the cache definition part and y is its archive path. The path
        /// has to be assigned before Parse, because the records lookup in Parse builds its path
        /// from it.
        /// </summary>
        internal PivotCache(byte[] b, Workbook x, string y)
        {            
            this.path = y;

            Parse(b, x);
        }

        private void Parse(byte[] b, Workbook x)
        {
            // The stream and the PartBase over it live only for this using block, so all reading
            // has to finish inside it.
            using (MemoryStream stream = new MemoryStream(b))
            {
                PartBase partBase = new PartBase(stream, x);

                // Attributes are read straight after PartBase is built, with no Read call in
                // between, so they come from the element the reader is on at that point.
                if (partBase.reader.GetAttribute(Constants.RefreshedByTag) != null)
                {
                    // Only a null check guards this one, so an empty attribute is kept as an empty
                    // string and ToString writes refreshedBy="" back.
                    lastRefreshedBy = partBase.reader.GetAttribute(Constants.RefreshedByTag);
                }

                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.RefreshedDateTag)))
                {
                    // InvariantCulture makes the decimal point parse the same under any thread
                    // culture. For example, "45123.5" becomes 45123.5.
                    lastRefreshedDate = double.Parse(partBase.reader.GetAttribute(Constants.RefreshedDateTag), CultureInfo.InvariantCulture);
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.CreatedVersionTag)))
                {
                    // An empty or missing attribute leaves the -1 default. A non-numeric value
                    // makes int.Parse throw FormatException, which ends the whole parse. The other
                    // integer attributes below follow the same pattern.
                    createdVersion = int.Parse(partBase.reader.GetAttribute(Constants.CreatedVersionTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.MinimumRefreshableVersionTag)))
                {
                    minimumRefreshableVersionAttribute = int.Parse(partBase.reader.GetAttribute(Constants.MinimumRefreshableVersionTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.LastRefreshedVersionTag)))
                {
                    lastRefreshedVersion = int.Parse(partBase.reader.GetAttribute(Constants.LastRefreshedVersionTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.RecordCountTag)))
                {
                    recordCount = int.Parse(partBase.reader.GetAttribute(Constants.RecordCountTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.MissingItemsLimitTag)))
                {
                    missingItemsLimit = int.Parse(partBase.reader.GetAttribute(Constants.MissingItemsLimitTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.BackgroundQueryTag)))
                {
                    // Each boolean attribute overwrites its false default only when present and
                    // non-empty. The conversion itself is left to Util.GetBoolean.
                    backgroundQuery = Util.GetBoolean(partBase.reader.GetAttribute(Constants.BackgroundQueryTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.EnableRefreshTag)))
                {
                    enableRefresh = Util.GetBoolean(partBase.reader.GetAttribute(Constants.EnableRefreshTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.InvalidTag)))
                {
                    isInvalid = Util.GetBoolean(partBase.reader.GetAttribute(Constants.InvalidTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.OptimizeMemoryTag)))
                {
                    optimizeMemory = Util.GetBoolean(partBase.reader.GetAttribute(Constants.OptimizeMemoryTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.RefreshOnLoadTag)))
                {
                    refreshOnLoad = Util.GetBoolean(partBase.reader.GetAttribute(Constants.RefreshOnLoadTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.SaveDataTag)))
                {
                    saveData = Util.GetBoolean(partBase.reader.GetAttribute(Constants.SaveDataTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.SupportAdvancedDrillTag)))
                {
                    supportAdvancedDrill = Util.GetBoolean(partBase.reader.GetAttribute(Constants.SupportAdvancedDrillTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.SupportSubqueryTag)))
                {
                    supportSubquery = Util.GetBoolean(partBase.reader.GetAttribute(Constants.SupportSubqueryTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.StoreCacheForOlapFunctionsTag)))
                {
                    storeCacheForOlapFunctions = Util.GetBoolean(partBase.reader.GetAttribute(Constants.StoreCacheForOlapFunctionsTag));
                }
                
                if (!string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.UpgradeOnRefreshTag)))
                {
                    upgradeOnRefresh = Util.GetBoolean(partBase.reader.GetAttribute(Constants.UpgradeOnRefreshTag));
                }

                // Records are loaded only when a workbook is supplied and the root carries a
                // relationship id. Otherwise cacheRecords stays the empty default.
                if (x != null && !string.IsNullOrEmpty(partBase.reader.GetAttribute(Constants.IdTag, XmlNamespace.Register)))
                {                    
                    Relationship r = x.Relationships[partBase.reader.GetAttribute(Constants.IdTag, XmlNamespace.Register)];

                    // The records path is built from the prefix of this.path up to the last
                    // occurrence of Constants.PreviousDirectory, then that constant, then the
                    // relationship target. If this.path does not contain the constant, LastIndexOf
                    // returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
                    string partPath = this.path.Substring(0, this.path.LastIndexOf(Constants.PreviousDirectory)) + Constants.PreviousDirectory + r.Target;

                    byte[] bytes = FileCache.GetInstance().Archive.FileList[partPath];

                    // A null result from the archive list leaves the default empty records in
                    // place rather than failing.
                    if (bytes != null)
                    {
                        cacheRecords = new PivotCacheRecords(bytes);
                    }
                }

                // The outer loop scans every remaining node of the part. It reacts only to
                // cacheSource and cacheFields start elements in the default namespace and ignores
                // all other nodes.
                while (partBase.reader.Read())
                {
                    if (partBase.reader.IsStartElement() && partBase.reader.LocalName == Constants.CacheSource && partBase.reader.NamespaceURI == XmlNamespace.Default)
                    {
                        // The reader is handed over positioned on the cacheSource start element.
                        // Any further reading is done by PivotCacheSource.
                        pivotCacheSource = new PivotCacheSource(partBase);
                    }
                    else if (partBase.reader.IsStartElement() && partBase.reader.LocalName == Constants.CacheFields && partBase.reader.NamespaceURI == XmlNamespace.Default)
                    {
                        // The reader is still on the cacheFields start element, so the first pass
                        // checks that element before anything is read.
                        while (true)
                        {
                            if (partBase.reader.IsStartElement() && partBase.reader.LocalName == Constants.CacheField && partBase.reader.NamespaceURI == XmlNamespace.Default)
                            {
                                // PivotCacheField.Parse reads until it reaches its own cacheField
                                // end element or a self-closing cacheField. The next check
                                // therefore sees cacheField, not cacheFields, and the loop goes on
                                // reading.
                                PivotCacheField pivotCacheField = new PivotCacheField(partBase);
                                fields.Add(pivotCacheField);
                            }

                            // The loop ends at the cacheFields end element. It also ends when
                            // cacheFields is self-closing, because that element has no children
                            // and no separate end tag.
                            if (partBase.reader.LocalName == Constants.CacheFields && partBase.reader.NamespaceURI == XmlNamespace.Default && (partBase.reader.NodeType == XmlNodeType.EndElement || partBase.reader.IsEmptyElement))
                            {
                                break;
                            }

                            // Advances one node. The return value is not checked, so exit depends
                            // on reaching the condition above.
                            partBase.reader.Read();
                        }
                    }
                }
            }
        }

        ///<summary>
        ///Returns a copy of this object
        ///</summary>
        public PivotCache Clone()
        {
            // The new instance starts with -1 and false defaults, and every setting is then
            // overwritten from this one.
            PivotCache cache = new PivotCache();
            cache.path = path;
            cache.backgroundQuery = backgroundQuery;
            cache.createdVersion = createdVersion;
            cache.enableRefresh = enableRefresh;
            cache.isInvalid = isInvalid;
            cache.missingItemsLimit = missingItemsLimit;
            cache.minimumRefreshableVersionAttribute = minimumRefreshableVersionAttribute;
            cache.optimizeMemory = optimizeMemory;
            cache.recordCount = recordCount;
            cache.lastRefreshedBy = lastRefreshedBy;
            cache.lastRefreshedDate = lastRefreshedDate;
            cache.lastRefreshedVersion = lastRefreshedVersion;
            cache.refreshOnLoad = refreshOnLoad;
            cache.saveData = saveData;
            cache.supportAdvancedDrill = supportAdvancedDrill;
            cache.supportSubquery = supportSubquery;
            cache.storeCacheForOlapFunctions = storeCacheForOlapFunctions;
            cache.upgradeOnRefresh = upgradeOnRefresh;

            // Each field is cloned with PivotCacheField.Clone, which copies its values and clones
            // its SharedItems. Editing a field of the copy therefore does not alter the fields of
            // this cache.
            foreach (PivotCacheField field in fields)
            {
                cache.fields.Add(field.Clone());
            }

            if (pivotCacheSource != null)
            {
                // The source is cloned too, so the clone gets its own PivotCacheSource object.
                cache.pivotCacheSource = pivotCacheSource.Clone();
            }

            // The records object is taken from its own Clone, so the copy does not hold the same
            // PivotCacheRecords reference.
            cache.cacheRecords = cacheRecords.Clone();

            return cache;
        }

        ///<summary>
        ///Converts the value of this instance to its equivalent string representation.
        ///</summary>
        ///<returns>A string that represents the value of this instance.</returns>
        public override string ToString()
        {
            // Attributes are collected first, each with a leading space, and wrapped in the
            // opening tag afterwards. Their written order is fixed by the order of the checks
            // below, not by the order they were read in.
            string val = "";

            if (cacheRecords.Records.Count > 0)
            {
                // A hash attribute is written only when there are records. Its text is "Cache_"
                // followed by the hash code of the cacheRecords object, passed through
                // XmlUtil.Encode.
                val += " hash=\"" + XmlUtil.Encode("Cache_" + cacheRecords.GetHashCode()) + "\"";
            }

            if (isInvalid)
            {
                // Each boolean is written as "1" only when true. False and a missing value produce
                // the same output.
                val += " invalid=\"1\"";
            }

            if (saveData)
            {
                val += " saveData=\"1\"";
            }

            if (refreshOnLoad)
            {
                val += " refreshOnLoad=\"1\"";
            }

            if (optimizeMemory)
            {
                val += " optimizeMemory=\"1\"";
            }

            if (enableRefresh)
            {
                val += " enableRefresh=\"1\"";
            }

            if (lastRefreshedBy != null)
            {
                val += " refreshedBy=\"" + XmlUtil.Encode(lastRefreshedBy) + "\"";
            }

            // Strictly greater than -1, so 0 is still written and any negative value is dropped.
            // With InvariantCulture, 45123.5 becomes refreshedDate="45123.5".
            if (lastRefreshedDate > -1)
            {
                val += " refreshedDate=\"" + lastRefreshedDate.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (backgroundQuery)
            {
                val += " backgroundQuery=\"1\"";
            }

            if (missingItemsLimit > -1)
            {
                // As with the other integers, -1 means "not set" and is skipped, while 0 is
                // written as "0".
                val += " missingItemsLimit=\"" + missingItemsLimit.ToString() + "\"";
            }

            if (createdVersion > -1)
            {
                val += " createdVersion=\"" + createdVersion.ToString() + "\"";
            }

            if (lastRefreshedVersion > -1)
            {
                val += " refreshedVersion=\"" + lastRefreshedVersion.ToString() + "\"";
            }

            if (minimumRefreshableVersionAttribute > -1)
            {
                val += " minRefreshableVersion=\"" + minimumRefreshableVersionAttribute.ToString() + "\"";
            }

            if (cacheRecords.Records.Count > 0)
            {
                // The count comes from the loaded records, not from the recordCount field. For
                // example, three records produce recordCount="3" even if RecordCount was set to
                // 10.
                val += " recordCount=\"" + cacheRecords.Records.Count.ToString() + "\"";
            }

            if (upgradeOnRefresh)
            {
                val += " upgradeOnRefresh=\"1\"";
            }

            if (storeCacheForOlapFunctions)
            {
                // The StoreCacheForOlapFunctions flag goes out under the attribute name
                // saveDataOnServerCache.
                val += " saveDataOnServerCache=\"1\"";
            }

            if (supportSubquery)
            {
                val += " supportSubquery=\"1\"";
            }

            if (supportAdvancedDrill)
            {
                val += " supportAdvancedDrill=\"1\"";
            }

            // Wraps the collected attributes in the opening tag. If no attribute applied, the
            // result is a bare "<item>".
            val = "<item" + val + ">";

            if (pivotCacheSource != null)
            {
                // The source markup is written as the first child, before the fields.
                val += pivotCacheSource.ToString();
            }

            if (fields.Count > 0)
            {
                // The count attribute matches the list size. For example, two fields give
                // count="2" followed by two cacheField elements.
                val += "<cacheFields count=\"" + fields.Count + "\">";

                for (int i = 0; i < fields.Count; i++)
                {
                    val += fields[i].ToString();
                }

                val += "</cacheFields>";
            }

            // Every output ends with the same fixed oAuthInfo element and extension list, whatever
            // the cache state, and then closes the item element.
            val += "<oAuthInfo/><extLst><ext uri=\"{725AE2AE-9491-48be-B2B4-4EB974FC3084}\" xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\"><x14:pivotCacheDefinition/></ext></extLst></item>";

            return val;
        }
    }
}
