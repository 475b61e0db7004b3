/*
 * Defines note-specific property identifiers and, once at type initialization, builds a list that
 * joins every path from ItemPropertyPath.AllPropertyPaths with the seven note identifiers. The
 * AllPropertyPaths getter returns a fresh copy of that list on each call, so callers can change
 * what they get without touching the shared list.
 */
namespace Independentsoft.Exchange
{
    using System.Collections.Generic;

    public class NotePropertyPath : ItemPropertyPath
    {
        /// <summary>
        /// The five custom identifiers share one property-set string and the Integer type; only
        /// their numeric ids differ.
        /// </summary>
        public static readonly CustomPropertyId Width = new CustomPropertyId(0x8B02, "0006200E-0000-0000-C000-000000000046", MapiPropertyType.Integer);
        public static readonly CustomPropertyId Height = new CustomPropertyId(0x8B03, "0006200E-0000-0000-C000-000000000046", MapiPropertyType.Integer);
        public static readonly CustomPropertyId Left = new CustomPropertyId(0x8B04, "0006200E-0000-0000-C000-000000000046", MapiPropertyType.Integer);
        public static readonly CustomPropertyId Top = new CustomPropertyId(0x8B05, "0006200E-0000-0000-C000-000000000046", MapiPropertyType.Integer);
        public static readonly CustomPropertyId Color = new CustomPropertyId(0x8B00, "0006200E-0000-0000-C000-000000000046", MapiPropertyType.Integer);
        public static readonly PropertyId Contacts = new PropertyId(0x853A, StandardPropertySet.Common, MapiPropertyType.StringArray);
        public static readonly PropertyTag IconColor = MapiPropertyTag.PR_ACTION;
        /// <summary>
        /// Filled only by the static constructor and never handed out directly, so its contents
        /// stay as built.
        /// </summary>
        private static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

        /// <summary>
        /// Base item paths are copied first, so they come before the note paths, in the order added
        /// below.
        /// </summary>
        static NotePropertyPath()
        {
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            allPropertyPaths.Add(Width);
            allPropertyPaths.Add(Height);
            allPropertyPaths.Add(Left);
            allPropertyPaths.Add(Top);
            allPropertyPaths.Add(Color);
            allPropertyPaths.Add(Contacts);
            allPropertyPaths.Add(IconColor);
        }

        /// <summary>
        /// Being internal, no instance can be created outside this assembly; every member shown is
        /// static.
        /// </summary>
        internal NotePropertyPath()
        {
        }

        /// <summary>
        /// Gets all supported note property paths.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list per call: a caller adding or removing entries changes only its own
                // copy, not allPropertyPaths.
                IList<PropertyPath> result = new List<PropertyPath>();

                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    result.Add(allPropertyPaths[i]);
                }

                return result;
            }
        }
    }
}
