/*
 * Keeps one shared registry of a package's relationships and the parts attached to them, grouped
 * by kind into separate dictionaries keyed by relationship. The Add methods remove duplicates:
 * they first reuse a part that is already stored and then a relationship with the same Target, and
 * they return the relationship Id the caller should write. Image and object parts can also be
 * copied into mirror dictionaries when the matching flag is on. GetInstance creates the registry
 * lazily, while CreateInstance and Reset replace it with an empty one, so everything collected
 * until then is dropped.
 */
namespace Independentsoft.Office.Servicing.Core
{
    using Independentsoft.Office;
    using System;
    using System.Collections.Generic;

    internal class PartRegistry
    {
        /// <summary>
        /// Shared instance. CreateInstance and Reset overwrite it, so a reference obtained earlier
        /// still points at the old registry and its parts.
        /// </summary>
        private static PartRegistry instance;
        /// <summary>
        /// Both flags start false. While one is true, each AddImagePart or AddObjectPart call also
        /// records its part in the matching mirrored dictionary if that part is not there yet.
        /// </summary>
        private bool mirrorImageParts;
        private bool mirrorObjectParts;
        /// <summary>
        /// These untyped slots are stored and returned unchanged by their properties, and nothing
        /// in this class reads them.
        /// </summary>
        private object owner;
        private object context;
        private object parent;
        private object tag;
        private object data;
        private IList<OpenXmlRelationship> relationships;
        /// <summary>
        /// No Add method fills binaryParts, relationships, namedItems or namedSettings, so callers
        /// fill them through the properties.
        /// </summary>
        private IDictionary<OpenXmlRelationship, byte[]> binaryParts;
        private IDictionary<OpenXmlRelationship, object> objectParts;
        private IDictionary<OpenXmlRelationship, object> embeddedObjects;
        private IDictionary<OpenXmlRelationship, object> linkedObjects;
        private IDictionary<OpenXmlRelationship, byte[]> mediaParts;
        private IDictionary<OpenXmlRelationship, byte[]> imageParts;
        private IDictionary<OpenXmlRelationship, byte[]> attachedParts;
        private IDictionary<OpenXmlRelationship, byte[]> customParts;
        private IDictionary<OpenXmlRelationship, string> customPartContentTypes;
        private IDictionary<string, object> namedItems;
        private IDictionary<string, object> namedSettings;
        private IDictionary<OpenXmlRelationship, byte[]> mirroredImageParts;
        private IDictionary<OpenXmlRelationship, object> mirroredObjectParts;

        /// <summary>
        /// Every collection starts empty and non-null, so none of the properties returns null for a
        /// fresh registry.
        /// </summary>
        private PartRegistry()
        {
            this.relationships = new List<OpenXmlRelationship>();
            this.binaryParts = new Dictionary<OpenXmlRelationship, byte[]>();
            this.objectParts = new Dictionary<OpenXmlRelationship, object>();
            this.embeddedObjects = new Dictionary<OpenXmlRelationship, object>();
            this.linkedObjects = new Dictionary<OpenXmlRelationship, object>();
            this.mediaParts = new Dictionary<OpenXmlRelationship, byte[]>();
            this.imageParts = new Dictionary<OpenXmlRelationship, byte[]>();
            this.attachedParts = new Dictionary<OpenXmlRelationship, byte[]>();
            this.customParts = new Dictionary<OpenXmlRelationship, byte[]>();
            this.customPartContentTypes = new Dictionary<OpenXmlRelationship, string>();
            this.namedItems = new Dictionary<string, object>();
            this.namedSettings = new Dictionary<string, object>();
            this.mirroredImageParts = new Dictionary<OpenXmlRelationship, byte[]>();
            this.mirroredObjectParts = new Dictionary<OpenXmlRelationship, object>();
        }

        /// <summary>
        /// Returns the same registry on every call until CreateInstance or Reset replaces it.
        /// </summary>
        internal static PartRegistry GetInstance()
        {
            if (instance == null)
            {
                instance = new PartRegistry();
            }
            return instance;
        }

        /// <summary>
        /// Unlike GetInstance, this always discards the current registry and returns a new empty
        /// one, which becomes the shared instance.
        /// </summary>
        internal static PartRegistry CreateInstance()
        {
            instance = new PartRegistry();
            return instance;
        }

        /// <summary>
        /// Same effect as CreateInstance without returning the new registry.
        /// </summary>
        internal static void Reset()
        {
            instance = new PartRegistry();
        }

        /// <summary>
        /// Returns the Id under which the image is stored. For example, if array A was added under
        /// rId3 with target media/image1.png, adding A again under rId7 returns "rId3". Adding
        /// another array B whose relationship also targets media/image1.png also returns "rId3" and
        /// does not store B.
        /// </summary>
        internal string AddImagePart(OpenXmlRelationship relationship, byte[] part)
        {
            string id = null;
            // For byte arrays the default dictionary equality is reference identity, so only the
            // same array instance counts as present, not a different array with equal bytes.
            if (this.imageParts.Values.Contains(part))
            {
                foreach (OpenXmlRelationship key in this.imageParts.Keys)
                {
                    if (part == this.imageParts[key])
                    {
                        id = key.Id;
                        break;
                    }
                }
            }
            else
            {
                bool add = true;
                // Looks for a stored relationship with the same Target. If one exists, the new
                // part is not stored and that relationship's Id is returned.
                foreach (OpenXmlRelationship key in this.imageParts.Keys)
                {
                    if (relationship.Target == key.Target)
                    {
                        id = key.Id;
                        add = false;
                        break;
                    }
                }
                if (add)
                {
                    this.imageParts.Add(relationship, part);
                    id = relationship.Id;
                }
            }
            // The mirror check runs after the dedupe above and replaces the returned Id with the
            // new relationship's Id. Dictionary.Add throws if this relationship object is already
            // a mirror key with a different array.
            if (this.mirrorImageParts && !this.mirroredImageParts.Values.Contains(part))
            {
                this.mirroredImageParts.Add(relationship, part);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Deduplicates only by Target and never compares the bytes. The first part stored for a
        /// Target wins, and later calls return its Id.
        /// </summary>
        internal string AddAttachedPart(OpenXmlRelationship relationship, byte[] part)
        {
            string id = null;
            foreach (OpenXmlRelationship key in this.attachedParts.Keys)
            {
                if (relationship.Target == key.Target)
                {
                    id = key.Id;
                    break;
                }
            }
            if (id == null)
            {
                this.attachedParts.Add(relationship, part);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Stores the content type under the same relationship key as the bytes, so CustomParts and
        /// CustomPartContentTypes keep the same keys. On a Target match the new content type is
        /// dropped along with the part.
        /// </summary>
        internal string AddCustomPart(OpenXmlRelationship relationship, byte[] part, string contentType)
        {
            string id = null;
            foreach (OpenXmlRelationship key in this.customParts.Keys)
            {
                if (relationship.Target == key.Target)
                {
                    id = key.Id;
                    break;
                }
            }
            if (id == null)
            {
                this.customParts.Add(relationship, part);
                this.customPartContentTypes.Add(relationship, contentType);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Deduplicates the same way as AddImagePart but has no mirror step, so it returns as soon
        /// as the same array instance is found.
        /// </summary>
        internal string AddMediaPart(OpenXmlRelationship relationship, byte[] part)
        {
            string id = null;
            if (this.mediaParts.Values.Contains(part))
            {
                foreach (OpenXmlRelationship key in this.mediaParts.Keys)
                {
                    if (part == this.mediaParts[key])
                    {
                        id = key.Id;
                        break;
                    }
                }
                return id;
            }
            bool add = true;
            foreach (OpenXmlRelationship key in this.mediaParts.Keys)
            {
                if (relationship.Target == key.Target)
                {
                    id = key.Id;
                    add = false;
                    break;
                }
            }
            if (add)
            {
                this.mediaParts.Add(relationship, part);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Same steps as AddMediaPart, applied to embedded objects.
        /// </summary>
        internal string AddEmbeddedObject(OpenXmlRelationship relationship, object part)
        {
            string id = null;
            if (this.embeddedObjects.Values.Contains(part))
            {
                foreach (OpenXmlRelationship key in this.embeddedObjects.Keys)
                {
                    if (part == this.embeddedObjects[key])
                    {
                        id = key.Id;
                        break;
                    }
                }
                return id;
            }
            bool add = true;
            foreach (OpenXmlRelationship key in this.embeddedObjects.Keys)
            {
                if (relationship.Target == key.Target)
                {
                    id = key.Id;
                    add = false;
                    break;
                }
            }
            if (add)
            {
                this.embeddedObjects.Add(relationship, part);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Same steps as AddMediaPart, applied to linked objects.
        /// </summary>
        internal string AddLinkedObject(OpenXmlRelationship relationship, object part)
        {
            string id = null;
            if (this.linkedObjects.Values.Contains(part))
            {
                foreach (OpenXmlRelationship key in this.linkedObjects.Keys)
                {
                    if (part == this.linkedObjects[key])
                    {
                        id = key.Id;
                        break;
                    }
                }
                return id;
            }
            bool add = true;
            foreach (OpenXmlRelationship key in this.linkedObjects.Keys)
            {
                if (relationship.Target == key.Target)
                {
                    id = key.Id;
                    add = false;
                    break;
                }
            }
            if (add)
            {
                this.linkedObjects.Add(relationship, part);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Deduplicates by part and then by Target, like AddImagePart, with mirroredObjectParts in
        /// place of the image mirror.
        /// </summary>
        internal string AddObjectPart(OpenXmlRelationship relationship, object part)
        {
            string id = null;
            if (this.objectParts.Values.Contains(part))
            {
                foreach (OpenXmlRelationship key in this.objectParts.Keys)
                {
                    if (part == this.objectParts[key])
                    {
                        id = key.Id;
                        break;
                    }
                }
            }
            else
            {
                bool add = true;
                foreach (OpenXmlRelationship key in this.objectParts.Keys)
                {
                    if (relationship.Target == key.Target)
                    {
                        id = key.Id;
                        add = false;
                        break;
                    }
                }
                if (add)
                {
                    this.objectParts.Add(relationship, part);
                    id = relationship.Id;
                }
            }
            // As with images, a part not yet mirrored makes the method return the new
            // relationship's Id, even when the lookup above found an existing one.
            if (this.mirrorObjectParts && !this.mirroredObjectParts.Values.Contains(part))
            {
                this.mirroredObjectParts.Add(relationship, part);
                id = relationship.Id;
            }
            return id;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it are seen by every holder
        /// of this registry.
        /// </summary>
        internal IList<OpenXmlRelationship> Relationships
        {
            get
            {
                return this.relationships;
            }
        }

        /// <summary>
        /// Adding through this dictionary bypasses the dedupe, because the Add methods never touch
        /// it.
        /// </summary>
        internal IDictionary<OpenXmlRelationship, byte[]> BinaryParts
        {
            get
            {
                return this.binaryParts;
            }
        }

        /// <summary>
        /// Adding directly to this live dictionary, or to the other part dictionaries below, skips
        /// the instance and Target checks that the matching Add method performs.
        /// </summary>
        internal IDictionary<OpenXmlRelationship, object> ObjectParts
        {
            get
            {
                return this.objectParts;
            }
        }

        internal IDictionary<OpenXmlRelationship, object> EmbeddedObjects
        {
            get
            {
                return this.embeddedObjects;
            }
        }

        internal IDictionary<OpenXmlRelationship, object> LinkedObjects
        {
            get
            {
                return this.linkedObjects;
            }
        }

        internal IDictionary<OpenXmlRelationship, byte[]> MediaParts
        {
            get
            {
                return this.mediaParts;
            }
        }

        internal IDictionary<OpenXmlRelationship, byte[]> ImageParts
        {
            get
            {
                return this.imageParts;
            }
        }

        internal IDictionary<OpenXmlRelationship, byte[]> AttachedParts
        {
            get
            {
                return this.attachedParts;
            }
        }

        internal IDictionary<OpenXmlRelationship, byte[]> CustomParts
        {
            get
            {
                return this.customParts;
            }
        }

        /// <summary>
        /// Entries written by AddCustomPart share their keys with CustomParts, and a caller editing
        /// one dictionary directly has to keep the other in step.
        /// </summary>
        internal IDictionary<OpenXmlRelationship, string> CustomPartContentTypes
        {
            get
            {
                return this.customPartContentTypes;
            }
        }

        /// <summary>
        /// Filled only by AddObjectPart while MirrorObjectParts is true, and left empty otherwise.
        /// </summary>
        internal IDictionary<OpenXmlRelationship, object> MirroredObjectParts
        {
            get
            {
                return this.mirroredObjectParts;
            }
        }

        /// <summary>
        /// Filled only by AddImagePart while MirrorImageParts is true.
        /// </summary>
        internal IDictionary<OpenXmlRelationship, byte[]> MirroredImageParts
        {
            get
            {
                return this.mirroredImageParts;
            }
        }

        /// <summary>
        /// Keyed by string rather than by relationship, and nothing in this class reads or writes
        /// it.
        /// </summary>
        internal IDictionary<string, object> NamedItems
        {
            get
            {
                return this.namedItems;
            }
        }

        internal IDictionary<string, object> NamedSettings
        {
            get
            {
                return this.namedSettings;
            }
        }

        internal object Context
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }

        internal object Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        /// <summary>
        /// Affects only later AddObjectPart calls, so objects added before the flag was set are not
        /// copied into the mirror.
        /// </summary>
        internal bool MirrorObjectParts
        {
            get
            {
                return this.mirrorObjectParts;
            }
            set
            {
                this.mirrorObjectParts = value;
            }
        }

        /// <summary>
        /// Affects only later AddImagePart calls, so images added earlier are not copied into the
        /// mirror.
        /// </summary>
        internal bool MirrorImageParts
        {
            get
            {
                return this.mirrorImageParts;
            }
            set
            {
                this.mirrorImageParts = value;
            }
        }

        internal object Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        internal object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        internal object Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
    }
}
