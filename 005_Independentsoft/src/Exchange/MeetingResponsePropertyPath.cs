/*
 * Copies MeetingMessagePropertyPath.AllPropertyPaths into a private list once, when the type is
 * first used. Each read of AllPropertyPaths then returns a new list copied from that stored list,
 * so changes a caller makes never reach the stored list.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary> Property path of any meeting forward notifications response message.</summary> 
    public class MeetingResponsePropertyPath : MeetingMessagePropertyPath
    {
        private static IList<PropertyPath> allPropertyPaths = null;
        
        static MeetingResponsePropertyPath()
		{
            // The copy is taken once and keeps the parent's order.
            allPropertyPaths = new List < PropertyPath > ();

            for (int i = 0; i < MeetingMessagePropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(MeetingMessagePropertyPath.AllPropertyPaths[i]);
            }
        }

        internal MeetingResponsePropertyPath()
        {
            
        }

        /// <summary>
        /// Gets a value specifying all meeting response message properties.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get {
                // A new list is built on every call, so two calls return different list objects
                // that hold the same paths.
                IList<PropertyPath> allPaths = new List < PropertyPath > ();

                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    allPaths.Add(allPropertyPaths[i]);
                }

                return allPaths;
            }
        }
    }
}
