/*
 * Publishes fixed, read-only identifiers for the properties of an Exchange task item and gathers
 * them, together with the generic item identifiers, into one list that callers can request. Three
 * kinds of identifier are declared: field-URI paths in the task namespace, extended properties
 * given by a numeric id, property set and MAPI type, and one MAPI property tag. The static
 * constructor builds the shared list once, after the static field initializers have run.
 * AllPropertyPaths then hands each caller its own copy of that list.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a collection of task paths.
    /// </summary>
    public class TaskPropertyPath : ItemPropertyPath
    {
        /// <summary>
        /// Each task path wraps a fixed field-URI string. These 18 are single shared instances, and
        /// the static constructor adds every one of them to the combined list.
        /// </summary>
        public static readonly UnindexedPropertyPath ActualWork = new UnindexedPropertyPath("task:ActualWork");
        public static readonly UnindexedPropertyPath AssignedTime = new UnindexedPropertyPath("task:AssignedTime");
        public static readonly UnindexedPropertyPath BillingInformation = new UnindexedPropertyPath("task:BillingInformation");
        public static readonly UnindexedPropertyPath ChangeCount = new UnindexedPropertyPath("task:ChangeCount");
        public static readonly UnindexedPropertyPath Companies = new UnindexedPropertyPath("task:Companies");
        public static readonly UnindexedPropertyPath CompleteDate = new UnindexedPropertyPath("task:CompleteDate");
        public static readonly UnindexedPropertyPath Contacts = new UnindexedPropertyPath("task:Contacts");
        public static readonly UnindexedPropertyPath DelegationState = new UnindexedPropertyPath("task:DelegationState");
        public static readonly UnindexedPropertyPath Delegator = new UnindexedPropertyPath("task:Delegator");
        public static readonly UnindexedPropertyPath DueDate = new UnindexedPropertyPath("task:DueDate");
        public static readonly UnindexedPropertyPath IsAssignmentEditable = new UnindexedPropertyPath("task:IsAssignmentEditable");
        public static readonly UnindexedPropertyPath Mileage = new UnindexedPropertyPath("task:Mileage");
        public static readonly UnindexedPropertyPath PercentComplete = new UnindexedPropertyPath("task:PercentComplete");
        public static readonly UnindexedPropertyPath Recurrence = new UnindexedPropertyPath("task:Recurrence");
        public static readonly UnindexedPropertyPath StartDate = new UnindexedPropertyPath("task:StartDate");
        public static readonly UnindexedPropertyPath Status = new UnindexedPropertyPath("task:Status");
        public static readonly UnindexedPropertyPath StatusDescription = new UnindexedPropertyPath("task:StatusDescription");
        public static readonly UnindexedPropertyPath TotalWork = new UnindexedPropertyPath("task:TotalWork");

        /// <summary>
        /// Extended properties are addressed by a numeric id inside a standard property set, plus
        /// the MAPI type their value is read and written as. Seven use the Common set and four use
        /// the Task set.
        /// </summary>
        public static readonly PropertyId IsPrivate = new PropertyId(0x8506, StandardPropertySet.Common, MapiPropertyType.Boolean);
        public static readonly PropertyId CommonStartDate = new PropertyId(0x8516, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId CommonEndDate = new PropertyId(0x8517, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId ReminderOverrideDefault = new PropertyId(0x851c, StandardPropertySet.Common, MapiPropertyType.Boolean);
        public static readonly PropertyId ReminderPlaySound = new PropertyId(0x851e, StandardPropertySet.Common, MapiPropertyType.Boolean);
        public static readonly PropertyId ReminderSoundFile = new PropertyId(0x851f, StandardPropertySet.Common, MapiPropertyType.String);
        public static readonly PropertyId ReminderTime = new PropertyId(0x8502, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId Owner = new PropertyId(0x811f, StandardPropertySet.Task, MapiPropertyType.String);
        public static readonly PropertyId IsTeamTask = new PropertyId(0x8103, StandardPropertySet.Task, MapiPropertyType.Boolean);
        public static readonly PropertyId IsComplete = new PropertyId(0x811c, StandardPropertySet.Task, MapiPropertyType.Boolean);
        public static readonly PropertyId IsRecurring = new PropertyId(0x8126, StandardPropertySet.Task, MapiPropertyType.Boolean);

        /// <summary>
        /// Taken from MapiPropertyTag rather than built here. Adding it to a PropertyPath list
        /// relies on PropertyTag being usable as a PropertyPath.
        /// </summary>
        public static readonly PropertyTag Priority = MapiPropertyTag.PR_PRIORITY;

        /// <summary>
        /// Filled only by the static constructor and never returned directly, so its contents stay
        /// fixed after type initialization.
        /// </summary>
        private static IList<PropertyPath> propertyPathList;

        /// <summary>
        /// Returns a IList&lt;PropertyPath&gt;. All standard task properties.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list is built on every get. A caller can add or remove entries without
                // changing the shared list or what the next caller receives, at the cost of one
                // copy per access.
                IList<PropertyPath> allPaths = new List<PropertyPath>();
                int i;

                for (i = 0; i < propertyPathList.Count; i++)
                {
                    allPaths.Add(propertyPathList[i]);
                }

                return allPaths;
            }
        }

        /// <summary>
        /// Internal, so code outside the assembly cannot create instances; every member shown here
        /// is static.
        /// </summary>
        internal TaskPropertyPath()
        {

        }

        /// <summary>
        /// C# runs the static field initializers before this body, so every field added below is
        /// already non-null. The resulting order is: base item paths, then two reminder paths, then
        /// the task paths, the extended properties, and the priority tag.
        /// </summary>
        static TaskPropertyPath()
        {
            propertyPathList = new List<PropertyPath>();

            // Qualified explicitly to read the base type's list. The unqualified name would
            // resolve to this type's own property, which copies the still-empty propertyPathList,
            // so no base paths would be added.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                propertyPathList.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            // Appended on top of the base item list. With B base entries the final count is B + 2
            // + 18 + 11 + 1 = B + 32.
            propertyPathList.Add(ItemPropertyPath.ReminderDueBy);
            propertyPathList.Add(ItemPropertyPath.ReminderIsSet);

            propertyPathList.Add(TaskPropertyPath.ActualWork);
            propertyPathList.Add(TaskPropertyPath.AssignedTime);
            propertyPathList.Add(TaskPropertyPath.BillingInformation);
            propertyPathList.Add(TaskPropertyPath.ChangeCount);
            propertyPathList.Add(TaskPropertyPath.Companies);
            propertyPathList.Add(TaskPropertyPath.CompleteDate);
            propertyPathList.Add(TaskPropertyPath.Contacts);
            propertyPathList.Add(TaskPropertyPath.DelegationState);
            propertyPathList.Add(TaskPropertyPath.Delegator);
            propertyPathList.Add(TaskPropertyPath.DueDate);
            propertyPathList.Add(TaskPropertyPath.IsAssignmentEditable);
            propertyPathList.Add(TaskPropertyPath.Mileage);
            propertyPathList.Add(TaskPropertyPath.PercentComplete);
            propertyPathList.Add(TaskPropertyPath.Recurrence);
            propertyPathList.Add(TaskPropertyPath.StartDate);
            propertyPathList.Add(TaskPropertyPath.Status);
            propertyPathList.Add(TaskPropertyPath.StatusDescription);
            propertyPathList.Add(TaskPropertyPath.TotalWork);
            propertyPathList.Add(TaskPropertyPath.IsPrivate);

            propertyPathList.Add(TaskPropertyPath.CommonStartDate);
            propertyPathList.Add(TaskPropertyPath.CommonEndDate);
            propertyPathList.Add(TaskPropertyPath.ReminderOverrideDefault);
            propertyPathList.Add(TaskPropertyPath.ReminderPlaySound);
            propertyPathList.Add(TaskPropertyPath.ReminderSoundFile);
            propertyPathList.Add(TaskPropertyPath.ReminderTime);

            propertyPathList.Add(TaskPropertyPath.Owner);
            propertyPathList.Add(TaskPropertyPath.IsTeamTask);
            propertyPathList.Add(TaskPropertyPath.IsComplete);
            propertyPathList.Add(TaskPropertyPath.IsRecurring);
            propertyPathList.Add(TaskPropertyPath.Priority);
        }
    }
}
