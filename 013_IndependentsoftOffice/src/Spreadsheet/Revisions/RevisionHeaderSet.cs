/*
 * Parses and rebuilds a revHeaders document, the header set of a workbook's revision log. The
 * internal constructor wraps the raw bytes in a MemoryStream and an InternalXmlReader tied to the
 * package. It reads the root's attributes, then creates one RevisionHeader for each rev element
 * found, passing the package path down for the cache lookup. Clone deep-copies the header list.
 * ToString writes the attributes and each header's XML back into a revHeaders element.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents a set of headers of the xlsx revision file.
    /// </summary>
    public class RevisionHeaderSet
    {
        private bool diskRevisions;
        private bool exclusiveMode;
        private string guid;
        private bool history;
        private bool keepChangeHistory;
        private string lastGuid;
        /// <summary>
        /// preserveHistory and revisionID use -1 as "not set". Parse keeps -1 when the attribute is
        /// missing, and ToString writes them only when above -1.
        /// </summary>
        private int preserveHistory = -1;
        private bool isProtected;
        private int revisionID = -1;
        private bool isShared;
        private bool trackRevisions;
        /// <summary>
        /// Unlike the other ints, version has no -1 default, so it starts at 0. It is written as
        /// version="0" unless Parse or a caller sets a negative value.
        /// </summary>
        private int version;
        /// <summary>
        /// Created with the object and never null. Parse appends headers in document order, and
        /// ToString writes them in that same order.
        /// </summary>
        private IList<RevisionHeader> headers = new List<RevisionHeader>();

        /// <summary>
        /// Default constructor. 
        /// </summary>
        public RevisionHeaderSet()
        {
        }

        internal RevisionHeaderSet(byte[] data, Package package, string relativePath)
        {
            Parse(data, package, relativePath);
        }

        private void Parse(byte[] data, Package package, string relativePath)
        {
            // The stream and reader exist only during Parse. Everything needed later is copied
            // into fields and RevisionHeader objects before the stream is disposed.
            using (var stream = new System.IO.MemoryStream(data))
            {
                // The package goes into the reader so each RevisionHeader can resolve its source
                // part through reader.Package.
                InternalXmlReader reader = new InternalXmlReader(stream, package);

                // The attributes are read before any Read call, so they come from whatever node
                // the reader is on right after it is built.
                this.guid = reader.XmlReader.GetAttribute("guid");
                this.lastGuid = reader.XmlReader.GetAttribute("lastGuid");
                string diskRevisionsValue = reader.XmlReader.GetAttribute("diskRevisions");
                string exclusiveModeValue = reader.XmlReader.GetAttribute("exclusive");
                string historyValue = reader.XmlReader.GetAttribute("history");
                string keepChangeHistoryValue = reader.XmlReader.GetAttribute("keepChangeHistory");
                string preserveHistoryValue = reader.XmlReader.GetAttribute("preserveHistory");
                string protectedValue = reader.XmlReader.GetAttribute("protected");
                string revisionIDValue = reader.XmlReader.GetAttribute("rId");
                string sharedValue = reader.XmlReader.GetAttribute("shared");
                string trackRevisionsValue = reader.XmlReader.GetAttribute("trackRevisions");
                string versionValue = reader.XmlReader.GetAttribute("version");

                // Each boolean flag is stored as a number: "1" gives true, "0" gives false, and
                // text such as "true" throws from Convert.ToInt32. Missing or empty values leave
                // the flag false.
                if (diskRevisionsValue != null && diskRevisionsValue.Length > 0)
                {
                    this.diskRevisions = Convert.ToBoolean(Convert.ToInt32(diskRevisionsValue));
                }
                if (exclusiveModeValue != null && exclusiveModeValue.Length > 0)
                {
                    this.exclusiveMode = Convert.ToBoolean(Convert.ToInt32(exclusiveModeValue));
                }
                if (historyValue != null && historyValue.Length > 0)
                {
                    this.history = Convert.ToBoolean(Convert.ToInt32(historyValue));
                }
                if (keepChangeHistoryValue != null && keepChangeHistoryValue.Length > 0)
                {
                    this.keepChangeHistory = Convert.ToBoolean(Convert.ToInt32(keepChangeHistoryValue));
                }
                // Int32.Parse throws on text that is not a whole number or does not fit in an int.
                // Missing or empty values keep the -1 or 0 defaults.
                if (preserveHistoryValue != null && preserveHistoryValue.Length > 0)
                {
                    this.preserveHistory = Int32.Parse(preserveHistoryValue);
                }
                if (protectedValue != null && protectedValue.Length > 0)
                {
                    this.isProtected = Convert.ToBoolean(Convert.ToInt32(protectedValue));
                }
                if (revisionIDValue != null && revisionIDValue.Length > 0)
                {
                    this.revisionID = Int32.Parse(revisionIDValue);
                }
                if (sharedValue != null && sharedValue.Length > 0)
                {
                    this.isShared = Convert.ToBoolean(Convert.ToInt32(sharedValue));
                }
                if (trackRevisionsValue != null && trackRevisionsValue.Length > 0)
                {
                    this.trackRevisions = Convert.ToBoolean(Convert.ToInt32(trackRevisionsValue));
                }
                if (versionValue != null && versionValue.Length > 0)
                {
                    this.version = Int32.Parse(versionValue);
                }

                // Read advances first, so every node after the starting one is visited. Each
                // RevisionHeader reads through to its own closing rev tag, so the next Read
                // resumes after that header.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "rev") && (reader.XmlReader.NamespaceURI == Namespace.Main))
                    {
                        // relativePath is passed unchanged so each header builds its
                        // RevisionCacheManager key from the same base path.
                        RevisionHeader header = new RevisionHeader(reader, relativePath);
                        headers.Add(header);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new copy of an existing RevisionHeaderSet object.
        /// </summary>
        /// <returns>A copy of RevisionHeaderSet.</returns>
        public RevisionHeaderSet Clone()
        {
            // The scalar settings are copied field by field. Each RevisionHeader is cloned, so the
            // copy's headers and their RevisionSets are separate objects from the original's.
            RevisionHeaderSet item = new RevisionHeaderSet();
            item.diskRevisions = diskRevisions;
            item.exclusiveMode = exclusiveMode;
            item.guid = guid;
            item.history = history;
            item.keepChangeHistory = keepChangeHistory;
            item.lastGuid = lastGuid;
            item.preserveHistory = preserveHistory;
            item.isProtected = isProtected;
            item.revisionID = revisionID;
            item.isShared = isShared;
            item.trackRevisions = trackRevisions;
            item.version = version;

            foreach (RevisionHeader header in headers)
            {
                item.headers.Add(header.Clone());
            }

            return item;
        }

        /// <summary>
        /// Returns a string representation of a RevisionHeaderSet object.
        /// </summary>
        /// <returns>The string representation of a RevisionHeaderSet object.</returns>
        public override string ToString()
        {
            // The boolean flags are written only when true, as "1". False flags produce no
            // attribute rather than "0".
            string xml = "";

            if (guid != null)
            {
                xml = xml + " guid=\"" + Utilities.EncodeXml(guid) + "\"";
            }

            if (lastGuid != null)
            {
                xml = xml + " lastGuid=\"" + Utilities.EncodeXml(lastGuid) + "\"";
            }

            if (isShared)
            {
                xml = xml + " shared=\"1\"";
            }

            if(diskRevisions)
            {
                xml = xml + " diskRevisions=\"1\"";
            }

            if (history)
            {
                xml = xml + " history=\"1\"";
            }

            if (trackRevisions)
            {
                xml = xml + " trackRevisions=\"1\"";
            }

            if (exclusiveMode)
            {
                xml = xml + " exclusive=\"1\"";
            }

            if (revisionID > -1)
            {
                xml = xml + " rId=\"" + revisionID.ToString() + "\"";
            }

            // With version left at its default of 0, this check passes, so the attribute appears
            // even for a set that was never parsed.
            if (version > -1)
            {
                xml = xml + " version=\"" + version.ToString() + "\"";
            }

            if (keepChangeHistory)
            {
                xml = xml + " keepChangeHistory=\"1\"";
            }

            if (isProtected)
            {
                xml = xml + " protected=\"1\"";
            }

            if (preserveHistory > -1)
            {
                xml = xml + " preserveHistory=\"" + preserveHistory.ToString() + "\"";
            }

            // The element is written with an open and a close tag even when there are no headers,
            // for example "<revHeaders version=\"0\"></revHeaders>".
            string returnValue = "<revHeaders" + xml + ">";

            // Each header adds its full rev element, including its sheetIdMap and reviewedList
            // children.
            for (int i = 0; i < headers.Count; i++)
            {
                returnValue = returnValue + headers[i].ToString();
            }

            returnValue = returnValue + "</revHeaders>";

            return returnValue;
        }

        /// <summary>
        /// Specifies the list of the RevisionHeader objects.
        /// </summary>
        public IList<RevisionHeader> Headers
        {
            get
            {
                // Returns the live list. Headers added here are part of later Clone and ToString
                // output.
                return headers;
            }
        }

        /// <summary>
        /// Specifies whether revisions are in file.
        /// </summary>
        public bool DiskRevisions
        {
            get
            {
                return diskRevisions;
            }

            set
            {
                diskRevisions = value;
            }
        }

        /// <summary>
        /// Specifies whether multiple sessions or single session.
        /// </summary>
        public bool ExclusiveMode
        {
            get
            {
                return exclusiveMode;
            }

            set
            {
                exclusiveMode = value;
            }
        }

        /// <summary>
        /// Specifies a globally unique identifier.
        /// </summary>
        public string Guid
        {
            get
            {
                return guid;
            }

            set
            {
                guid = value;
            }
        }

        /// <summary>
        /// Specifies whether the revision history is static or it is getting updates.
        /// </summary>
        public bool History
        {
            get
            {
                return history;
            }

            set
            {
                history = value;
            }
        }

        /// <summary>
        /// Specifies whether changes are merged into history.
        /// </summary>
        public bool KeepChangeHistory
        {
            get
            {
                return keepChangeHistory;
            }

            set
            {
                keepChangeHistory = value;
            }
        }

        /// <summary>
        /// Specifies a globally unique identifier of the last revision header set.
        /// </summary>
        public string LastGuid
        {
            get
            {
                return lastGuid;
            }

            set
            {
                lastGuid = value;
            }
        }
        
        /// <summary>
        /// Specifies the date range of preserved history.
        /// </summary>
        public int PreserveHistory
        {
            get
            {
                return preserveHistory;
            }

            set
            {
                // Any int is accepted. Only values above -1 are written by ToString.
                preserveHistory = value;
            }
        }

        /// <summary>
        /// Specifies whether sharing is protected.
        /// </summary>
        public bool IsProtected
        {
            get
            {
                return isProtected;
            }

            set
            {
                isProtected = value;
            }
        }

        /// <summary>
        /// Specifies the revision IDs are available up to what value.
        /// </summary>
        public int RevisionID
        {
            get
            {
                return revisionID;
            }

            set
            {
                // Any int is accepted. Setting -1 makes ToString leave out rId.
                revisionID = value;
            }
        }
        
        /// <summary>
        /// Specifies whether the workbook is shared.
        /// </summary>
        public bool IsShared
        {
            get
            {
                return isShared;
            }

            set
            {
                isShared = value;
            }
        }

        /// <summary>
        /// Specifies whether changes will be tracked.
        /// </summary>
        public bool TrackRevisions
        {
            get
            {
                return trackRevisions;
            }

            set
            {
                trackRevisions = value;
            }
        }

        /// <summary>
        /// Specifies the version of the workbook.
        /// </summary>
        public int Version
        {
            get
            {
                return version;
            }

            set
            {
                // Setting a negative value is the only way to make ToString leave out the version
                // attribute.
                version = value;
            }
        }
    }
}
