/*
 * Holds a package's relationships in insertion order and looks them up by linear scan on Id or
 * Type. Its Add gives a relationship with no Id the first unused "rIdN" and skips one whose Id is
 * already present.
 */
namespace Independentsoft.Office.Servicing.Core
{
    using Independentsoft.Office;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class RelationshipList : List<OpenXmlRelationship>
    {
        /// <summary>
        /// Hides List.Add, so calls made through a List&lt;OpenXmlRelationship&gt; reference skip
        /// the Id assignment and duplicate check.
        /// </summary>
        internal new string Add(OpenXmlRelationship relationship)
        {
            if (relationship.Id == null)
            {
                // Starts at Count+1 and counts up until that Id is free. With rId1 and rId4
                // stored, Count is 2, so it tries rId3, which is free. With rId1 to rId3 stored,
                // the first try, rId4, is used.
                int number = this.Count + 1;
                while (this["rId" + number.ToString()] != null)
                {
                    number++;
                }
                relationship.Id = "rId" + number.ToString();
            }
            else if (this[relationship.Id] != null)
            {
                // The given object is not stored and the existing Id is returned, so the caller's
                // relationship stays outside the list.
                return relationship.Id;
            }
            base.Add(relationship);
            return relationship.Id;
        }

        /// <summary>
        /// Copies each non-null relationship through its own Clone and adds the copies through the
        /// hiding Add, so copies keep their Ids and a repeated Id keeps only its first copy.
        /// </summary>
        public RelationshipList Clone()
        {
            RelationshipList relationships = new RelationshipList();
            for (int index = 0; index < base.Count; index++)
            {
                OpenXmlRelationship relationship = base[index];
                if (relationship != null)
                {
                    relationships.Add(relationship.Clone());
                }
            }
            return relationships;
        }

        internal OpenXmlRelationship GetByType(string type)
        {
            for (int index = 0; index < base.Count; index++)
            {
                OpenXmlRelationship relationship = base[index];
                if (relationship.Type == type)
                {
                    return relationship;
                }
            }
            return null;
        }

        /// <summary>
        /// The returned list holds the same relationship objects, not copies, and keeps their
        /// original order.
        /// </summary>
        internal RelationshipList GetAllByType(string type)
        {
            RelationshipList relationships = new RelationshipList();
            for (int index = 0; index < base.Count; index++)
            {
                OpenXmlRelationship relationship = base[index];
                if (relationship.Type == type)
                {
                    relationships.Add(relationship);
                }
            }
            return relationships;
        }

        /// <summary>
        /// Does the same scan as the string indexer and returns the first match, or null when no
        /// relationship has that Id.
        /// </summary>
        internal OpenXmlRelationship GetById(string id)
        {
            for (int index = 0; index < base.Count; index++)
            {
                OpenXmlRelationship relationship = base[index];
                if (relationship.Id == id)
                {
                    return relationship;
                }
            }
            return null;
        }

        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Linear scan that returns null rather than throwing when no relationship has that Id, and
        /// the Add method relies on this null to detect free Ids.
        /// </summary>
        [IndexerName("Item")]
        internal OpenXmlRelationship this[string relationshipID]
        {
            get
            {
                for (int index = 0; index < base.Count; index++)
                {
                    if (base[index].Id == relationshipID)
                    {
                        return base[index];
                    }
                }
                return null;
            }
        }
    }
}
