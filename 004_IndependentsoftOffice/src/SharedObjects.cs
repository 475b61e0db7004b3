/*
 * Keeps one registry per thread of the parts a document refers to through relationship items:
 * images, fonts, charts, diagrams, OLE objects, printer settings, tags and alternate chunks, plus
 * drawing object ids. Callers get the instance through GetInstance, or through Create to start
 * fresh, and Dispose drops it; because the field is thread-static, each thread's document work has
 * its own state. The Add methods return the relationship ID to write into markup, and reuse an
 * earlier entry when the same content or Target is already stored. Two flags also send images and
 * OLE objects into separate header/footer maps, and the properties expose the live collections for
 * reading and writing.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office
{
    /// <summary>
    /// Every collection starts empty on a new instance, so Create yields a clean registry while
    /// GetInstance keeps adding to the current one.
    /// </summary>
    internal class SharedObjects
    {
        /// <summary>
        /// Each thread has its own slot, starting null, so objects gathered on one thread are never
        /// seen from another.
        /// </summary>
        [ThreadStatic]
        private static SharedObjects instance = null;

        /// <summary>
        /// While true, AddImage also records images in headerFooterImages and returns that map's
        /// ID; the flag stays as set until a caller changes it.
        /// </summary>
        private bool isHeaderFooterImage = false;
        /// <summary>
        /// While true, AddEmbeddedOleObject also records objects in headerFooterEmbeddedOleObjects
        /// and returns that map's ID.
        /// </summary>
        private bool isHeaderFooterEmbeddedOleObject = false;

        /// <summary>
        /// These five slots are typed as object and are only stored and returned here; no method in
        /// this class reads them.
        /// </summary>
        private object recipientsRelationshipItem = null;
        private object recipients = null;
        private object sourceRelationshipItem = null;
        private object dataSourceFilePathRelationshipItem = null;
        private object attachedTemplateRelationshipItem = null;

        /// <summary>
        /// Hyperlinks and embeddedChartObjects have no Add method here; callers fill them through
        /// the properties, which hand out these same collections.
        /// </summary>
        private IList<RelationshipItem> hyperlinks = new List<RelationshipItem>();
        private IDictionary<RelationshipItem, byte[]> embeddedChartObjects = new Dictionary<RelationshipItem, byte[]>();
        private IDictionary<RelationshipItem, object> embeddedOleObjects = new Dictionary<RelationshipItem, object>();
        private IDictionary<RelationshipItem, object> charts = new Dictionary<RelationshipItem, object>();
        private IDictionary<RelationshipItem, object> diagrams = new Dictionary<RelationshipItem, object>();
        private IDictionary<RelationshipItem, byte[]> fonts = new Dictionary<RelationshipItem, byte[]>();
        private IDictionary<RelationshipItem, byte[]> images = new Dictionary<RelationshipItem, byte[]>();
        private IDictionary<RelationshipItem, byte[]> printerSettings = new Dictionary<RelationshipItem, byte[]>();
        private IDictionary<RelationshipItem, byte[]> tags = new Dictionary<RelationshipItem, byte[]>();
        private IDictionary<RelationshipItem, byte[]> altChunks = new Dictionary<RelationshipItem, byte[]>();
        /// <summary>
        /// Uses the same RelationshipItem keys as altChunks; AddAltChunk adds to both maps
        /// together, so each stored chunk has its content type.
        /// </summary>
        private IDictionary<RelationshipItem, string> altChunkContentTypes = new Dictionary<RelationshipItem, string>();

        /// <summary>
        /// Headers and footers are keyed by string, unlike the other maps, and this class only
        /// exposes them.
        /// </summary>
        private IDictionary<string, object> headers = new Dictionary<string, object>();
        private IDictionary<string, object> footers = new Dictionary<string, object>();
        /// <summary>
        /// Filled only while the matching flag is set, so the same content can also have an entry
        /// in images or embeddedOleObjects.
        /// </summary>
        private IDictionary<RelationshipItem, byte[]> headerFooterImages = new Dictionary<RelationshipItem, byte[]>();
        private IDictionary<RelationshipItem, object> headerFooterEmbeddedOleObjects = new Dictionary<RelationshipItem, object>();

        /// <summary>
        /// Holds every id handed out or found in XML, as text; each lookup is a linear scan of the
        /// list.
        /// </summary>
        private IList<string> drawingObjectIds = new List<string>();
        /// <summary>
        /// Starts at 1 and only moves forward. It is not bumped after use, but the used id sits in
        /// drawingObjectIds, so the next search steps past it.
        /// </summary>
        private long nextDrawingObjectId = 1;

        /// <summary>
        /// Private, so instances come only from GetInstance or Create.
        /// </summary>
        private SharedObjects()
        {
        }

        /// <summary>
        /// Creates the thread's instance lazily, so repeated calls on one thread share state until
        /// Create or Dispose runs.
        /// </summary>
        internal static SharedObjects GetInstance()
        {
            if (instance == null)
            {
                instance = new SharedObjects();
            }
            return instance;
        }

        /// <summary>
        /// Replaces the thread's instance without checking for an existing one, so a new document
        /// starts with empty maps and the drawing id counter back at 1.
        /// </summary>
        internal static SharedObjects Create()
        {
            instance = new SharedObjects();
            return instance;
        }

        /// <summary>
        /// Clears only the thread's reference; the next GetInstance builds a fresh, empty instance.
        /// </summary>
        internal static void Dispose()
        {
            instance = null;
        }

        /// <summary>
        /// Walks raw XML and records any wp:docPr id value already present, so
        /// ReserveDrawingObjectId can assign a colliding id a fresh number.
        /// </summary>
        internal void ReserveDrawingObjectIdsIn(string xml)
        {
            // Null or empty XML reserves nothing.
            if (xml == null || xml.Length == 0) return;
            // Find "<wp:docPr" then the first " id=\"" before the next '>'.
            int search = xml.IndexOf("<wp:docPr", StringComparison.Ordinal);
            // For an element such as <wp:docPr id="4" name="a"/>, tagEnd is the index of its '>',
            // the id attribute lies inside that span, and "4" is extracted and recorded.
            while (search >= 0)
            {
                int tagEnd = xml.IndexOf('>', search);
                if (tagEnd < 0) return;
                // The search count ends at tagEnd, so when this docPr has no id, an id attribute
                // on a later element is not taken for it.
                int idIndex = xml.IndexOf(" id=\"", search, tagEnd - search, StringComparison.Ordinal);
                if (idIndex >= 0)
                {
                    int valueStart = idIndex + " id=\"".Length;
                    int valueEnd = xml.IndexOf('"', valueStart);
                    // Skips an empty value, and also a missing closing quote, for which IndexOf
                    // returns -1.
                    if (valueEnd > valueStart)
                    {
                        string existing = xml.Substring(valueStart, valueEnd - valueStart);
                        // Keeps only positive numbers, the same ones ReserveDrawingObjectId
                        // accepts; the raw text is stored rather than the parsed number, and
                        // repeats are ignored.
                        if (long.TryParse(existing, out long parsed) && parsed >= 1 && !drawingObjectIds.Contains(existing))
                        {
                            drawingObjectIds.Add(existing);
                        }
                    }
                }
                // Searching on from tagEnd moves past the current element, so each docPr is
                // visited once.
                search = xml.IndexOf("<wp:docPr", tagEnd, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Reserves the given drawing object id. If it is missing, not a positive number
        /// or already taken, the next free number is used instead.
        /// </summary>
        internal string ReserveDrawingObjectId(string id)
        {
            // A null, empty, non-numeric, zero or negative id, such as "abc" or "0", is replaced
            // with the lowest counter value not yet in the list.
            if (id == null || id.Length == 0 || !long.TryParse(id, out long parsed) || parsed < 1)
            {
                while (drawingObjectIds.Contains(nextDrawingObjectId.ToString()))
                {
                    nextDrawingObjectId++;
                }
                id = nextDrawingObjectId.ToString();
            }
            else if (drawingObjectIds.Contains(id))
            {
                // A valid id that is already taken is handled the same way: with "1" and "2"
                // reserved and the counter at 1, a request for "2" walks 1, 2, 3 and returns "3".
                while (drawingObjectIds.Contains(nextDrawingObjectId.ToString()))
                {
                    nextDrawingObjectId++;
                }
                id = nextDrawingObjectId.ToString();
            }
            // The returned id, kept or replaced, is recorded so later calls and scans treat it as
            // taken. A valid unused id such as "9" is kept as is, and the counter skips it once it
            // reaches 9.
            drawingObjectIds.Add(id);
            return id;
        }

        /// <summary>
        /// Returns the relationship ID under which this image is stored and reuses an existing one
        /// where it can: first the entry holding the same array, then one with an equal Target, and
        /// only otherwise a new entry.
        /// </summary>
        internal string AddImage(RelationshipItem relationship, byte[] buffer)
        {
            string id = null;

            // Values.Contains on byte[] compares references, so two arrays with identical bytes
            // count as different here; they only merge through the Target check below.
            if (images.Values.Contains(buffer))
            {
                foreach (RelationshipItem item in images.Keys)
                {
                    if (buffer == images[item])
                    {
                        id = item.ID;
                        break;
                    }
                }

            }
            else
            {
                // found stays true only when no stored image shares the Target. When one does, its
                // ID is returned and the new buffer is not stored.
                bool found = true;
                foreach (RelationshipItem item in images.Keys)
                {
                    if (relationship.Target == item.Target)
                    {
                        id = item.ID;
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    images.Add(relationship, buffer);
                    id = relationship.ID;
                }
            }

            // With the header/footer flag set, this branch decides the result. A buffer new to
            // headerFooterImages is added under the given relationship and that ID is returned,
            // even if the main images map gave another entry's ID above.
            if (isHeaderFooterImage && !headerFooterImages.Values.Contains(buffer))
            {
                headerFooterImages.Add(relationship, buffer);
                id = relationship.ID;
            }
            else if (isHeaderFooterImage)
            {
                // If the buffer is already in headerFooterImages, the ID of the entry holding that
                // same array is returned.
                foreach (RelationshipItem item in headerFooterImages.Keys)
                {
                    if (buffer == headerFooterImages[item])
                    {
                        id = item.ID;
                        break;
                    }
                }
            }

            return id;
        }

        internal string AddTag(RelationshipItem relationship, byte[] buffer)
        {
            // Nothing is deduplicated: each call stores its buffer, and Dictionary.Add throws if
            // an equal key is already present.
            tags.Add(relationship, buffer);
            return relationship.ID;
        }

        internal string AddPrinterSettings(RelationshipItem relationship, byte[] buffer)
        {
            string id = null;

            // Printer settings are matched only by Target and buffer identity is not checked, so
            // the first buffer stored for a Target is the one kept.
            foreach (RelationshipItem item in printerSettings.Keys)
            {
                if (relationship.Target == item.Target)
                {
                    id = item.ID;
                    break;
                }
            }

            if (id == null)
            {
                printerSettings.Add(relationship, buffer);
                id = relationship.ID;
            }

            return id;
        }

        internal string AddAltChunk(RelationshipItem relationship, byte[] buffer, string contentType)
        {
            string id = null;

            foreach (RelationshipItem item in altChunks.Keys)
            {
                if (relationship.Target == item.Target)
                {
                    id = item.ID;
                    break;
                }
            }

            // Both maps get the key only when the Target is new, so a repeated Target keeps its
            // first buffer and content type.
            if (id == null)
            {
                altChunks.Add(relationship, buffer);
                altChunkContentTypes.Add(relationship, contentType);
                id = relationship.ID;
            }

            return id;
        }

        /// <summary>
        /// Uses AddImage's lookup order (same array, then same Target, then store) but has no
        /// header/footer step.
        /// </summary>
        internal string AddFont(RelationshipItem relationship, byte[] buffer)
        {
            string id = null;

            if (fonts.Values.Contains(buffer))
            {
                foreach (RelationshipItem item in fonts.Keys)
                {
                    if (buffer == fonts[item])
                    {
                        id = item.ID;
                        break;
                    }
                }
            }
            else
            {
                bool found = true;
                foreach (RelationshipItem item in fonts.Keys)
                {
                    if (relationship.Target == item.Target)
                    {
                        id = item.ID;
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    fonts.Add(relationship, buffer);
                    id = relationship.ID;
                }
            }

            return id;
        }

        /// <summary>
        /// Uses AddImage's order for chart objects: a stored instance first, then a matching
        /// Target, then a new entry.
        /// </summary>
        internal string AddChart(RelationshipItem relationship, object obj)
        {
            string id = null;

            if (charts.Values.Contains(obj))
            {
                foreach (RelationshipItem item in charts.Keys)
                {
                    if (obj == charts[item])
                    {
                        id = item.ID;
                        break;
                    }
                }

            }
            else
            {
                bool found = true;
                foreach (RelationshipItem item in charts.Keys)
                {
                    if (relationship.Target == item.Target)
                    {
                        id = item.ID;
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    charts.Add(relationship, obj);
                    id = relationship.ID;
                }
            }

            return id;
        }

        /// <summary>
        /// Uses the same scheme for diagram objects.
        /// </summary>
        internal string AddDiagram(RelationshipItem relationship, object obj)
        {
            string id = null;

            if (diagrams.Values.Contains(obj))
            {
                foreach (RelationshipItem item in diagrams.Keys)
                {
                    if (obj == diagrams[item])
                    {
                        id = item.ID;
                        break;
                    }
                }
            }
            else
            {
                bool found = true;
                foreach (RelationshipItem item in diagrams.Keys)
                {
                    if (relationship.Target == item.Target)
                    {
                        id = item.ID;
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    diagrams.Add(relationship, obj);
                    id = relationship.ID;
                }
            }

            return id;
        }

        /// <summary>
        /// Uses AddImage's scheme, with headerFooterEmbeddedOleObjects and its flag in place of the
        /// image ones.
        /// </summary>
        internal string AddEmbeddedOleObject(RelationshipItem relationship, object obj)
        {
            string id = null;

            if (embeddedOleObjects.Values.Contains(obj))
            {
                foreach (RelationshipItem item in embeddedOleObjects.Keys)
                {
                    if (obj == embeddedOleObjects[item])
                    {
                        id = item.ID;
                        break;
                    }
                }
            }
            else
            {
                bool found = true;
                foreach (RelationshipItem item in embeddedOleObjects.Keys)
                {
                    if (relationship.Target == item.Target)
                    {
                        id = item.ID;
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    embeddedOleObjects.Add(relationship, obj);
                    id = relationship.ID;
                }
            }

            // As with images, this branch sets the final ID whenever the flag is on.
            if (isHeaderFooterEmbeddedOleObject && !headerFooterEmbeddedOleObjects.Values.Contains(obj))
            {
                headerFooterEmbeddedOleObjects.Add(relationship, obj);
                id = relationship.ID;
            }
            else if (isHeaderFooterEmbeddedOleObject)
            {
                foreach (RelationshipItem item in headerFooterEmbeddedOleObjects.Keys)
                {
                    if (obj == headerFooterEmbeddedOleObjects[item])
                    {
                        id = item.ID;
                        break;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Each collection property returns the stored collection itself, not a copy, so changes
        /// callers make show up in this instance.
        /// </summary>
        internal IList<RelationshipItem> Hyperlinks
        {
            get { return hyperlinks; }
        }

        internal IDictionary<RelationshipItem, byte[]> EmbeddedChartObjects
        {
            get { return embeddedChartObjects; }
        }

        internal IDictionary<RelationshipItem, object> EmbeddedOleObjects
        {
            get { return embeddedOleObjects; }
        }

        internal IDictionary<RelationshipItem, object> Charts
        {
            get { return charts; }
        }

        internal IDictionary<RelationshipItem, object> Diagrams
        {
            get { return diagrams; }
        }

        internal IDictionary<RelationshipItem, byte[]> Fonts
        {
            get { return fonts; }
        }

        internal IDictionary<RelationshipItem, byte[]> Images
        {
            get { return images; }
        }

        internal IDictionary<RelationshipItem, byte[]> PrinterSettings
        {
            get { return printerSettings; }
        }

        internal IDictionary<RelationshipItem, byte[]> Tags
        {
            get { return tags; }
        }

        internal IDictionary<RelationshipItem, byte[]> AltChunks
        {
            get { return altChunks; }
        }

        internal IDictionary<RelationshipItem, string> AltChunkContentTypes
        {
            get { return altChunkContentTypes; }
        }

        internal IDictionary<RelationshipItem, object> HeaderFooterEmbeddedOleObjects
        {
            get { return headerFooterEmbeddedOleObjects; }
        }

        internal IDictionary<RelationshipItem, byte[]> HeaderFooterImages
        {
            get { return headerFooterImages; }
        }

        internal IDictionary<string, object> Headers
        {
            get { return headers; }
        }

        internal IDictionary<string, object> Footers
        {
            get { return footers; }
        }

        /// <summary>
        /// Plain storage with no checks; the value is null until a caller sets it.
        /// </summary>
        internal object Recipients
        {
            get { return recipients; }
            set { recipients = value; }
        }

        internal object RecipientsRelationshipItem
        {
            get { return recipientsRelationshipItem; }
            set { recipientsRelationshipItem = value; }
        }

        /// <summary>
        /// AddEmbeddedOleObject and AddImage read these flags on every call, so a flag left set
        /// also sends later content into the header/footer maps.
        /// </summary>
        internal bool IsHeaderFooterEmbeddedOleObject
        {
            get { return isHeaderFooterEmbeddedOleObject; }
            set { isHeaderFooterEmbeddedOleObject = value; }
        }

        internal bool IsHeaderFooterImage
        {
            get { return isHeaderFooterImage; }
            set { isHeaderFooterImage = value; }
        }

        /// <summary>
        /// Like Recipients, these relationship slots are only stored and returned.
        /// </summary>
        internal object SourceRelationshipItem
        {
            get { return sourceRelationshipItem; }
            set { sourceRelationshipItem = value; }
        }

        internal object DataSourceFilePathRelationshipItem
        {
            get { return dataSourceFilePathRelationshipItem; }
            set { dataSourceFilePathRelationshipItem = value; }
        }

        internal object AttachedTemplateRelationshipItem
        {
            get { return attachedTemplateRelationshipItem; }
            set { attachedTemplateRelationshipItem = value; }
        }
    }
}
