/*
 * Publishes the property paths that apply to meeting responses, which are exactly those of meeting
 * messages: the static constructor copies the base list once into a private list, and
 * AllPropertyPaths hands out a copy of it.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class MeetingResponsePropertyPath : MeetingMessagePropertyPath
    {
        private static IList<PropertyPath> allPropertyPaths;

        static MeetingResponsePropertyPath()
        {
            allPropertyPaths = new List<PropertyPath>();

            for (int i = 0; i < MeetingMessagePropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(MeetingMessagePropertyPath.AllPropertyPaths[i]);
            }
        }

        internal MeetingResponsePropertyPath()
        {
        }

        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list on every read means a caller may add or remove entries without
                // changing what later callers see.
                IList<PropertyPath> list = new List<PropertyPath>();

                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    list.Add(allPropertyPaths[i]);
                }
                
                return list;
            }
        }
    }
}
