/*
 * Holds one rev header entry of xlsx revision data: identity and timing attributes, a sheet id
 * map, a reviewed list and an optional RevisionSet loaded from a related package part. Parsing
 * reads the current rev element's attributes and resolves r:id to a package part. It builds the
 * RevisionSet from bytes held in the RevisionCacheManager singleton under relativePath + "/" +
 * part name, then walks the child elements until rev closes. ToString writes the data back, but
 * r:id comes from the RevisionSet's hash code, not from the parsed value. Clone copies the scalars
 * and clones each list entry and the set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents a header of the xlsx revision file.
    /// </summary>
    public class RevisionHeader
    {
        /// <summary>
        /// Left at DateTime.MinValue when no dateTime attribute is parsed; ToString treats that
        /// value as unset and leaves the attribute out.
        /// </summary>
        private DateTime dateTime;
        private string guid;
        /// <summary>
        /// -1 means "not set" for this field and the two below; ToString writes an attribute only
        /// for values above -1. This field is read from and written to the maxSheetId attribute,
        /// and lastSheetID uses mergedRid.
        /// </summary>
        private int maximumRevisionID = -1;
        private int lastSheetID = -1;
        private int minimumRevisionID = -1;
        private string userName;
        /// <summary>
        /// Both lists are created with the object and exposed only through getters. Callers change
        /// them in place, and Parse and Clone append to them.
        /// </summary>
        private IList<SheetID> sheetIDList = new List<SheetID>();
        private IList<Reviewed> reviewedList = new List<Reviewed>();
        private RevisionSet revisionSet;

        /// <summary>
        /// Default constructor. 
        /// </summary>
        public RevisionHeader()
        {
        }

        internal RevisionHeader(InternalXmlReader reader, string relativePath)
        {
            Parse(reader, relativePath);
        }

        /// <summary>
        /// The reader must sit on the rev start element, because attributes come from the current
        /// node. relativePath is used only to build the cache key for the RevisionSet data.
        /// </summary>
        private void Parse(InternalXmlReader reader, string relativePath)
        {
            this.guid = reader.XmlReader.GetAttribute("guid");
            this.userName = reader.XmlReader.GetAttribute("userName");
            
            string dateTimeValue = reader.XmlReader.GetAttribute("dateTime");
            string maximumRevisionIDValue = reader.XmlReader.GetAttribute("maxSheetId");
            string lastSheetIDValue = reader.XmlReader.GetAttribute("mergedRid");
            string minimumRevisionIDValue = reader.XmlReader.GetAttribute("minRId");
            string revisionSetIDValue = reader.XmlReader.GetAttribute("r:id");

            if (dateTimeValue != null && dateTimeValue.Length > 0)
            {
                // Parsed with the invariant culture. ToString writes back only down to whole
                // seconds ("yyyy-MM-ddTHH:mm:ss"), so fractional seconds and any offset text are
                // not written again.
                this.dateTime = System.DateTime.Parse(dateTimeValue, CultureInfo.InvariantCulture);
            }
            if (maximumRevisionIDValue != null && maximumRevisionIDValue.Length > 0)
            {
                this.maximumRevisionID = Int32.Parse(maximumRevisionIDValue);
            }
            if (lastSheetIDValue != null && lastSheetIDValue.Length > 0)
            {
                this.lastSheetID = Int32.Parse(lastSheetIDValue);
            }
            if (minimumRevisionIDValue != null && minimumRevisionIDValue.Length > 0)
            {
                this.minimumRevisionID = Int32.Parse(minimumRevisionIDValue);
            }

            // A RevisionSet is built only when the reader has a package, r:id is non-empty and the
            // part lookup gives a part. For example, relativePath "xl/revisions" and part name
            // "revisionLog1.xml" give the cache key "xl/revisions/revisionLog1.xml". When the
            // cache returns null for that key, revisionSet stays null.
            if (reader.Package != null && revisionSetIDValue != null && revisionSetIDValue.Length > 0)
            {
                PackagePart packagePart = reader.Package.Parts[revisionSetIDValue];
                if (packagePart != null)
                {
                    byte[] data = RevisionCacheManager.GetInstance().RevisionCache[relativePath + "/" + packagePart.Name];

                    if (data != null)
                    {
                        revisionSet = new RevisionSet(data);
                    }
                }
            }

            // Each inner loop stops on the end of its own list, not on rev, so the outer exit test
            // fails there and the outer Read moves past the list's end tag. A self-closing <rev/>
            // hits the exit test on the first pass.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "reviewedList") && (reader.XmlReader.NamespaceURI == Namespace.Main))
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "reviewed") && (reader.XmlReader.NamespaceURI == Namespace.Main))
                        {
                            // Reviewed entries are appended in document order, and ToString writes
                            // them out in that same order.
                            Reviewed reviewed = new Reviewed(reader);
                            reviewedList.Add(reviewed);
                        }

                        // This ends the inner loop on </reviewedList> or on a self-closing
                        // <reviewedList/>. In the second case the start element is also tested
                        // first, but it is not named reviewed, so nothing is added.
                        if ((reader.XmlReader.LocalName == "reviewedList") && (reader.XmlReader.NamespaceURI == Namespace.Main) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "sheetIdMap") && (reader.XmlReader.NamespaceURI == Namespace.Main))
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "sheetId") && (reader.XmlReader.NamespaceURI == Namespace.Main))
                        {
                            SheetID item = new SheetID(reader);
                            sheetIDList.Add(item);
                        }

                        if ((reader.XmlReader.LocalName == "sheetIdMap") && (reader.XmlReader.NamespaceURI == Namespace.Main) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // The same exit rule as the inner loops: a closing rev tag or a self-closing rev
                // element ends parsing.
                if ((reader.XmlReader.LocalName == "rev") && (reader.XmlReader.NamespaceURI == Namespace.Main) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of an existing RevisionHeader object.
        /// </summary>
        /// <returns>A copy of RevisionHeader.</returns>
        public RevisionHeader Clone()
        {
            // Scalars are copied directly. Each SheetID and Reviewed is cloned in order, and the
            // RevisionSet is cloned only when present, so the copy shares no child objects with
            // the original.
            RevisionHeader item = new RevisionHeader();
            item.dateTime = dateTime;
            item.guid = guid;
            item.maximumRevisionID = maximumRevisionID;
            item.lastSheetID = lastSheetID;
            item.minimumRevisionID = minimumRevisionID;
            item.userName = userName;
            
            foreach (SheetID id in sheetIDList)
            {
                item.sheetIDList.Add(id.Clone());
            }

            foreach(Reviewed reviewed in reviewedList)
            {
                item.reviewedList.Add(reviewed.Clone());
            }

            if (revisionSet != null)
            {
                item.revisionSet = revisionSet.Clone();
            }

            return item;
        }

        /// <summary>
        /// Returns a string representation of a RevisionHeader object.
        /// </summary>
        /// <returns>The string representation of a RevisionHeader object.</returns>
        public override string ToString()
        {
            // Attributes go out in a fixed order that need not match the input, and each unset
            // field is left out. Strings are XML-encoded; integers and the date are not.
            string xml = "";

            if (guid != null)
            {
                xml = xml + " guid=\"" + Utilities.EncodeXml(guid) + "\"";
            }

            if (dateTime.CompareTo(DateTime.MinValue) > 0)
            {
                xml = xml + " dateTime=\"" + dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"";
            }

            if (lastSheetID > -1)
            {
                xml = xml + " mergedRid=\"" + lastSheetID.ToString() + "\"";
            }

            if (userName != null)
            {
                xml = xml + " userName=\"" + Utilities.EncodeXml(userName) + "\"";
            }

            if (revisionSet != null)
            {
                // The relationship id is made fresh from the set's hash code. A hash code of 12345
                // gives r:id="rId12345", whatever id was parsed.
                string str = "rId" + revisionSet.GetHashCode();
                xml = xml + " r:id=\"" + Utilities.EncodeXml(str) + "\"";
            }

            if (minimumRevisionID > -1)
            {
                xml = xml + " minRId=\"" + minimumRevisionID.ToString() + "\"";
            }

            if (maximumRevisionID > -1)
            {
                xml = xml + " maxSheetId=\"" + maximumRevisionID.ToString() + "\"";
            }

            string returnValue = "<rev" + xml + ">";

            // The count attribute is taken from the list size. An empty list writes no sheetIdMap
            // element, and sheetIdMap is always written before reviewedList.
            if (sheetIDList.Count > 0)
            {
                returnValue = returnValue + "<sheetIdMap count=\"" + sheetIDList.Count.ToString() + "\">";

                for (int i = 0; i < sheetIDList.Count; i++)
                {
                    returnValue = returnValue + sheetIDList[i].ToString();
                }

                returnValue = returnValue + "</sheetIdMap>";
            }

            if (reviewedList.Count > 0)
            {
                returnValue = returnValue + "<reviewedList count=\"" + reviewedList.Count.ToString() + "\">";

                for (int i = 0; i < reviewedList.Count; i++)
                {
                    returnValue = returnValue + reviewedList[i].ToString();
                }

                returnValue = returnValue + "</reviewedList>";

            }

            returnValue = returnValue + "</rev>";

            return returnValue;
        }

        /// <summary>
        /// Specifies a RevisionSet of the RevisionHeader.
        /// </summary>
        public RevisionSet RevisionSet
        {
            get
            {
                return revisionSet;
            }

            // Assigning null drops the r:id attribute from ToString output and stops the set being
            // cloned.
            set
            {
                revisionSet = value;
            }
        }

        /// <summary>
        /// Specifies the list of the Reviewed objects.
        /// </summary>
        public IList<Reviewed> ReviewedList
        {
            // Returns the live list, not a copy, so items added here are written by ToString and
            // copied by Clone.
            get
            {
                return reviewedList;
            }
        }

        /// <summary>
        /// Specifies the list of the SheetID objects.
        /// </summary>
        public IList<SheetID> SheetIDList
        {
            get
            {
                return sheetIDList;
            }
        }

        /// <summary>
        /// Specifies the date and time.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                dateTime = value;
            }
        }

        /// <summary>
        /// Specifies the globally unique identificator.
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
        /// Specifies the maximum revision identification.
        /// </summary>
        public int MaximumRevisionID
        {
            get
            {
                return maximumRevisionID;
            }

            set
            {
                maximumRevisionID = value;
            }
        }

        /// <summary>
        /// Specifies the last sheet identification.
        /// </summary>
        public int LastSheetID
        {
            get
            {
                return lastSheetID;
            }

            set
            {
                lastSheetID = value;
            }
        }

        /// <summary>
        /// Specifies the minimum revision identification.
        /// </summary>
        public int MinimumRevisionID
        {
            get
            {
                return minimumRevisionID;
            }

            set
            {
                minimumRevisionID = value;
            }
        }

        /// <summary>
        /// Specifies the user name.
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }
    }
}
