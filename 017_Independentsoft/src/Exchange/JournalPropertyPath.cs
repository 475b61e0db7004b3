/*
 * Builds one list of property paths when the type is first initialized: it holds the base item
 * paths first, then the ten journal ids declared here. AllPropertyPaths hands out a new list each
 * time, so callers can add or remove entries without changing the shared one.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Property identifiers for journal fields: named properties with ids in the Log set (by its
	/// GUID) and the Common set, plus a list of every path usable as additional properties.
	/// </summary>
	public class JournalPropertyPath:ItemPropertyPath
	{
		/// <summary>
		/// The five custom ids share one set GUID string and differ only in id number and MAPI
		/// type.
		/// </summary>
		public static readonly CustomPropertyId StartTime = new CustomPropertyId(0x8706, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.SystemTime);
        public static readonly CustomPropertyId EndTime = new CustomPropertyId(0x8708, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.SystemTime);
        public static readonly CustomPropertyId Type = new CustomPropertyId(0x8700, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.String);
        public static readonly CustomPropertyId TypeDescription = new CustomPropertyId(0x8712, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.String);
        public static readonly CustomPropertyId Duration = new CustomPropertyId(0x8707, "0006200A-0000-0000-C000-000000000046", MapiPropertyType.Integer);
        public static readonly PropertyId Companies = new PropertyId(0x8539, StandardPropertySet.Common, MapiPropertyType.StringArray);
        public static readonly PropertyId Contacts = new PropertyId(0x853A, StandardPropertySet.Common, MapiPropertyType.StringArray);
        public static readonly PropertyId IsPrivate = new PropertyId(0x8506, StandardPropertySet.Common, MapiPropertyType.Boolean);
        /// <summary>
        /// CommonStartTime and CommonEndTime are separate Common-set ids, apart from StartTime and
        /// EndTime in the Log set, though all four are SystemTime.
        /// </summary>
        public static readonly PropertyId CommonStartTime = new PropertyId(0x8516, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId CommonEndTime = new PropertyId(0x8517, StandardPropertySet.Common, MapiPropertyType.SystemTime);

        /// <summary>
        /// Field initializers run before the static constructor body, so this list already exists
        /// when the constructor fills it.
        /// </summary>
        private static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

        static JournalPropertyPath()
        {
            // The base property is named in full because the plain name in this class would
            // resolve to this class's own AllPropertyPaths.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            // This order, not the order of declaration, is the order callers see.
            allPropertyPaths.Add(StartTime);
            allPropertyPaths.Add(Type);
            allPropertyPaths.Add(TypeDescription);
            allPropertyPaths.Add(IsPrivate);
            allPropertyPaths.Add(CommonStartTime);
            allPropertyPaths.Add(EndTime);
            allPropertyPaths.Add(Contacts);
            allPropertyPaths.Add(Companies);
            allPropertyPaths.Add(Duration);
            allPropertyPaths.Add(CommonEndTime);
        }

        /// <summary>
        /// Being internal, the constructor can't be called outside the assembly, so other code uses
        /// only the static members.
        /// </summary>
        internal JournalPropertyPath()
		{
		}

        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // Only the list is new; its elements are the same shared id objects.
                IList<PropertyPath> allPropertyPathsCopy = new List<PropertyPath>();
                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    allPropertyPathsCopy.Add(allPropertyPaths[i]);
                }

                return allPropertyPathsCopy;
            }
        }
	}
}
