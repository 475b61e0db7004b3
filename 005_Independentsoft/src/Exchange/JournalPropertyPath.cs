using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the properties that are specific to the Journal objects.
    /// </summary>
    public class JournalPropertyPath : ItemPropertyPath
    {
        /// <summary>
        /// Filled once by the static constructor; the public getter hands out copies so this list
        /// cannot be changed from outside.
        /// </summary>
        private static IList<PropertyPath> allPropertyPaths;

        internal JournalPropertyPath()
        {
        }

        /// <summary>
        /// Represents a date that indicates when the journal started.
        /// </summary>
        public static readonly CustomPropertyId StartTime = new CustomPropertyId(34566, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.SystemTime);

        /// <summary>
        /// Represents a date that indicates when the journal ended.
        /// </summary>
        public static readonly CustomPropertyId EndTime = new CustomPropertyId(34568, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.SystemTime);

        /// <summary>
        /// Represents the type of journal.
        /// </summary>
        public static readonly CustomPropertyId Type = new CustomPropertyId(34560, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.String);

        /// <summary>
        /// Represents the type description of the journal.
        /// </summary>
        public static readonly CustomPropertyId TypeDescription = new CustomPropertyId(34578, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.String);

        /// <summary>
        /// Represents the duration of the journal in minutes.
        /// </summary>
        public static readonly CustomPropertyId Duration = new CustomPropertyId(34567, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.Integer);

        /// <summary>
        /// Represents a list of the the company to which the journal activity is related.
        /// </summary>
        public static readonly PropertyId Companies = new PropertyId(34105, StandardPropertySet.Common, MapiPropertyType.StringArray);

        /// <summary>
        /// Represents a list of the contacts to which the journal activity is related.
        /// </summary>
        public static readonly PropertyId Contacts = new PropertyId(34106, StandardPropertySet.Common, MapiPropertyType.StringArray);

        /// <summary>
        /// Represents a value indicating whether the journal is private.
        /// </summary>
        public static readonly PropertyId IsPrivate = new PropertyId(34054, StandardPropertySet.Common, MapiPropertyType.Boolean);

        /// <summary>
        /// Represents a date that indicates when the journal started to the sender's current time zone
        /// </summary>
        public static readonly PropertyId CommonStartTime = new PropertyId(34070, StandardPropertySet.Common, MapiPropertyType.SystemTime);

        /// <summary>
        /// Represents a date that indicates when the journal ended to the sender's current time zone.
        /// </summary>
        public static readonly PropertyId CommonEndTime = new PropertyId(34071, StandardPropertySet.Common, MapiPropertyType.SystemTime);

        /// <summary>
        /// Gets a list of all journal property path members.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list is built on each call, so callers may change what they get without
                // affecting later calls.
                IList<PropertyPath> returnValue = new List<PropertyPath>();

                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    returnValue.Add(allPropertyPaths[i]);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Runs before the static list is first used; the item paths come first, followed by the
        /// journal paths in a fixed order.
        /// </summary>
        static JournalPropertyPath()
        {
            allPropertyPaths = new List<PropertyPath>();

            // Copies the item paths one by one, so the journal list holds every item path as well
            // as the journal ones.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            allPropertyPaths.Add(StartTime);
            allPropertyPaths.Add(EndTime);
            allPropertyPaths.Add(Type);
            allPropertyPaths.Add(TypeDescription);
            allPropertyPaths.Add(Duration);
            allPropertyPaths.Add(Companies);
            allPropertyPaths.Add(Contacts);
            allPropertyPaths.Add(IsPrivate);
            allPropertyPaths.Add(CommonStartTime);
            allPropertyPaths.Add(CommonEndTime);
        }
    }
}
