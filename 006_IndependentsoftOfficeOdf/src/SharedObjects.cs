/*
 * Holds the per-thread store for one document's shared parts: the manifest, image and OLE object
 * bytes by path, embedded and preserved object entries, and counters for generated object names
 * and control XML ids. GetInstance lazily creates the current thread's store, Create replaces it
 * with an empty one, and Dispose clears it. State left on a thread stays there until Create or
 * Dispose is called. ReserveControlXmlId and AddImageUnderFreePath hand out unique names against
 * what is already stored.
 */
namespace Independentsoft.Office.Odf
{
    using System;
    using System.Collections.Generic;

    internal class SharedObjects
    {
        /// <summary>
        /// ThreadStatic gives each thread its own instance, and a new thread starts with null.
        /// </summary>
        [ThreadStatic]
        static SharedObjects instance;

        Manifest manifest;
        

        IDictionary<string, byte[]> images = new Dictionary<string, byte[]>();
        IDictionary<string, byte[]> oleObjects = new Dictionary<string, byte[]>();
        IDictionary<string, string> embeddedDocuments = new Dictionary<string, string>();
        IDictionary<string, string> preservedEmbeddedObjects = new Dictionary<string, string>();
     
        /// <summary>
        /// Embedded object numbering starts at 1 and advances by one on each
        /// GetNextEmbeddedObjectName call.
        /// </summary>
        int nextEmbeddedObjectId = 1;

        /// <summary>
        /// Every id handed out so far; membership is checked with a linear List.Contains.
        /// </summary>
        List<string> controlXmlIds = new List<string>();
        long nextControlXmlId = 1;
        

        private SharedObjects()
        {
        }

        /// <summary>
        /// Returns the id actually recorded: the caller's id if valid and unused, otherwise a
        /// generated "controlN".
        /// </summary>
        internal string ReserveControlXmlId(string id)
        {
            // Null, empty or already reserved ids go straight to generation.
            bool isValid = id != null && id.Length > 0 && !controlXmlIds.Contains(id);

            if (isValid)
            {
                // The first character must be an ASCII letter or underscore, and later ones may
                // also be digits, '-' or '.'. So "1abc" or "a b" is rejected.
                char firstChar = id[0];
                isValid = (firstChar >= 'A' && firstChar <= 'Z') || (firstChar >= 'a' && firstChar <= 'z') || firstChar == '_';

                for (int i = 1; i < id.Length && isValid; i++)
                {
                    char ch = id[i];
                    isValid = (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') || ch == '_' || ch == '-' || ch == '.';
                }
            }

            if (!isValid)
            {
                // Looks for the first free number from the counter onwards. The counter is not
                // advanced after use, but the new id goes into the list, so the next call skips
                // it. Example: two invalid ids in a row give "control1" and then "control2".
                while (controlXmlIds.Contains("control" + nextControlXmlId))
                {
                    nextControlXmlId++;
                }
                id = "control" + nextControlXmlId;
            }

            // Valid ids are recorded too, so a second request for "Button" gets a generated id.
            controlXmlIds.Add(id);
            return id;
        }

        /// <summary>
        /// Adds image bytes under path, or, when path holds other bytes, under a free path made by
        /// putting a number in front of the file name ("Pictures/1_a.png"). Returns the path used.
        /// </summary>
        internal string AddImageUnderFreePath(string path, byte[] buffer)
        {
            string freePath = path;
            // With no slash, LastIndexOf returns -1, the prefix is empty and "a.png" becomes
            // "1_a.png".
            int slash = path.LastIndexOf("/");
            int counter = 1;

            // Any existing entry under the candidate path triggers renaming, whatever bytes it
            // holds.
            while (images.ContainsKey(freePath))
            {
                // The number is always put in front of the original file name, so the candidates
                // are 1_a.png, 2_a.png and so on, never 2_1_a.png.
                freePath = path.Substring(0, slash + 1) + counter + "_" + path.Substring(slash + 1);
                counter++;
            }

            images.Add(freePath, buffer);
            return freePath;
        }

        internal static SharedObjects GetInstance()
        {
            if (instance == null)
            {
                instance = new SharedObjects();
            }

            return instance;
        }

        /// <summary>
        /// Discards whatever the thread held before, so names and counters restart from 1.
        /// </summary>
        internal static SharedObjects Create()
        {
            instance = new SharedObjects();
            return instance;
        }

        internal Manifest Manifest
        {
            get { return manifest; }
            set { manifest = value; }
        }
        
        internal IDictionary<string, byte[]> Images
        {
            get { return images; }
        }

        internal IDictionary<string, byte[]> OleObjects
        {
            get { return oleObjects; }
        }

        internal IDictionary<string, string> EmbeddedDocuments
        {
            get { return embeddedDocuments; }
        }

        internal IDictionary<string, string> PreservedEmbeddedObjects
        {
            get { return preservedEmbeddedObjects; }
        }

        /// <summary>
        /// Post-increment, so the calls give "Object1", "Object2" and so on. Existing embedded
        /// document entries are not checked.
        /// </summary>
        internal string GetNextEmbeddedObjectName()
        {
            return "Object" + nextEmbeddedObjectId++;
        }

        internal static void Dispose()
        {
            instance = null;
        }
    }
}
