/*
 * Builds a static list of property paths once, when the type is first used, and hands callers a
 * fresh copy of it on each read. It adds no paths of its own, so the list has the same entries in
 * the same order as MeetingMessagePropertyPath.AllPropertyPaths.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies a meeting cancellation property.
	/// </summary>
	public class MeetingCancellationPropertyPath : MeetingMessagePropertyPath
	{
        private static IList<PropertyPath> propertyPaths;

        internal MeetingCancellationPropertyPath()
		{
		}

        static MeetingCancellationPropertyPath()
        {
            propertyPaths = new List<PropertyPath>();

            int i = 0;

            while (i < MeetingMessagePropertyPath.AllPropertyPaths.Count)
            {
                propertyPaths.Add(MeetingMessagePropertyPath.AllPropertyPaths[i]);

                i++;
            }
        }

        /// <summary>
        /// Gets the complete list of meeting cancellation property paths.
        /// </summary>
        public new static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list is built on every call, so callers can add or remove entries without
                // changing the shared static list.
                IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

                int i = 0;

                while (i < propertyPaths.Count)
                {
                    allPropertyPaths.Add(propertyPaths[i]);
                    i++;
                }

                return allPropertyPaths;
            }
        }
	}
}
