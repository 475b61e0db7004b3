/*
 * Defines the task fields as shared static property identifiers and collects them, with the
 * inherited item properties, into one list that callers can request. Field initializers create
 * every identifier before the static constructor body runs. That constructor then fills the
 * private list once: first the base class's entries, then two reminder paths from the base class,
 * then every task field declared here. The AllPropertyPaths getter returns copies of that list, so
 * the stored list is written only during type initialization.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Every member is static. Because of the internal constructor, only code in the same assembly
    /// can create an instance. Static members of ItemPropertyPath can also be reached through this
    /// type's name.
    /// </summary>
    public class TaskPropertyPath : ItemPropertyPath
    {
        /// <summary>
        /// Each UnindexedPropertyPath names its property by the string passed to its constructor.
        /// Recurrence uses a different string form from the others.
        /// </summary>
        public static readonly UnindexedPropertyPath ActualWork				     	= new UnindexedPropertyPath("urn:schemas:httpmail:taskactualwork");
        public static readonly UnindexedPropertyPath AssignedTime				    = new UnindexedPropertyPath("urn:schemas:httpmail:assignedtime");
        public static readonly UnindexedPropertyPath BillingInformation		     	= new UnindexedPropertyPath("urn:schemas:httpmail:billinginformation");
        public static readonly UnindexedPropertyPath ChangeCount			     	= new UnindexedPropertyPath("urn:schemas:httpmail:taskhistory");
        public static readonly UnindexedPropertyPath Companies	             		= new UnindexedPropertyPath("urn:schemas:httpmail:companies");
        public static readonly UnindexedPropertyPath CompleteDate               	= new UnindexedPropertyPath("urn:schemas:httpmail:datecompleted");
        public static readonly UnindexedPropertyPath Contacts                   	= new UnindexedPropertyPath("urn:schemas:httpmail:contacts");      
        public static readonly UnindexedPropertyPath DelegationState				= new UnindexedPropertyPath("urn:schemas:httpmail:taskdelegationstate");   
        public static readonly UnindexedPropertyPath Delegator						= new UnindexedPropertyPath("urn:schemas:httpmail:taskdelegator");
        public static readonly UnindexedPropertyPath DueDate 		     		    = new UnindexedPropertyPath("urn:schemas:httpmail:taskduedate");
        public static readonly UnindexedPropertyPath IsAssignmentEditable			= new UnindexedPropertyPath("urn:schemas:httpmail:taskassigneeeditable");
        public static readonly UnindexedPropertyPath Mileage			                    = new UnindexedPropertyPath("urn:schemas:httpmail:mileage");
        public static readonly UnindexedPropertyPath PercentComplete		     		    = new UnindexedPropertyPath("urn:schemas:httpmail:percentcomplete");
        public static readonly UnindexedPropertyPath Recurrence				            = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/0x8216000B");
        public static readonly UnindexedPropertyPath StartDate						= new UnindexedPropertyPath("urn:schemas:httpmail:taskstartdate"); 
        public static readonly UnindexedPropertyPath Status				                = new UnindexedPropertyPath("urn:schemas:httpmail:taskstate"); 
        public static readonly UnindexedPropertyPath StatusDescription			     	= new UnindexedPropertyPath("urn:schemas:httpmail:task-status");               
        public static readonly UnindexedPropertyPath TotalWork				            = new UnindexedPropertyPath("urn:schemas:httpmail:tasktotalwork");

        /// <summary>
        /// Each PropertyId pairs a numeric id with a property set and a MAPI value type. The first
        /// seven use the Common set and the last four use the Task set.
        /// </summary>
        public static readonly PropertyId IsPrivate					            		= new PropertyId(0x8506, StandardPropertySet.Common, MapiPropertyType.Boolean);
        public static readonly PropertyId CommonStartDate				            	= new PropertyId(0x8516, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId CommonEndDate				            		= new PropertyId(0x8517, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId ReminderOverrideDefault				        = new PropertyId(0x851C, StandardPropertySet.Common, MapiPropertyType.Boolean);
        public static readonly PropertyId ReminderPlaySound				                = new PropertyId(0x851E, StandardPropertySet.Common, MapiPropertyType.Boolean);
        public static readonly PropertyId ReminderSoundFile				                = new PropertyId(0x851F, StandardPropertySet.Common, MapiPropertyType.String); 
        public static readonly PropertyId ReminderTime				            		= new PropertyId(0x8502, StandardPropertySet.Common, MapiPropertyType.SystemTime);
        public static readonly PropertyId Owner				                = new PropertyId(0x811F, StandardPropertySet.Task, MapiPropertyType.String);
        public static readonly PropertyId IsTeamTask				                    = new PropertyId(0x8103, StandardPropertySet.Task, MapiPropertyType.Boolean);
        public static readonly PropertyId IsComplete				                	= new PropertyId(0x811C, StandardPropertySet.Task, MapiPropertyType.Boolean);
        public static readonly PropertyId IsRecurring				                    = new PropertyId(0x8126, StandardPropertySet.Task, MapiPropertyType.Boolean);
  
        /// <summary>
        /// Priority is not built here but taken from MapiPropertyTag.PR_PRIORITY. It is still added
        /// to the combined list below.
        /// </summary>
        public static readonly PropertyTag Priority					            		= MapiPropertyTag.PR_PRIORITY;               
   
        /// <summary>
        /// This backing list is filled only by the static constructor and is never handed out
        /// directly.
        /// </summary>
        private static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();
        
        /// <summary>
        /// Entries keep the order in which they are added. Inherited entries come first, then the
        /// 32 added here: 2 reminder paths, 18 unindexed paths, 11 property ids and Priority. For
        /// example, if the base list held 40 entries, this one ends with 72.
        /// </summary>
        static TaskPropertyPath()
        {
            // Reading ItemPropertyPath.AllPropertyPaths makes sure the base type is initialized
            // first. The loop only reads from that list, so it is left unchanged.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            // The two reminder paths are added explicitly. Add does no duplicate check, so any
            // entry appears as many times as it is added.
            allPropertyPaths.Add(ItemPropertyPath.ReminderDueBy);
            allPropertyPaths.Add(ItemPropertyPath.ReminderIsSet);

            allPropertyPaths.Add(ActualWork);
            allPropertyPaths.Add(AssignedTime);
            allPropertyPaths.Add(BillingInformation);
            allPropertyPaths.Add(ChangeCount);
            allPropertyPaths.Add(Companies);
            allPropertyPaths.Add(CompleteDate);
            allPropertyPaths.Add(Contacts);
            allPropertyPaths.Add(DelegationState);
            allPropertyPaths.Add(Delegator);
            allPropertyPaths.Add(DueDate);
            allPropertyPaths.Add(IsAssignmentEditable);
            allPropertyPaths.Add(Mileage);
            allPropertyPaths.Add(PercentComplete);
            allPropertyPaths.Add(Recurrence);
            allPropertyPaths.Add(StartDate);
            allPropertyPaths.Add(Status);
            allPropertyPaths.Add(StatusDescription);
            allPropertyPaths.Add(TotalWork);
            allPropertyPaths.Add(IsPrivate);
            allPropertyPaths.Add(CommonStartDate);
            allPropertyPaths.Add(CommonEndDate);
            allPropertyPaths.Add(ReminderOverrideDefault);
            allPropertyPaths.Add(ReminderPlaySound);
            allPropertyPaths.Add(ReminderSoundFile);
            allPropertyPaths.Add(ReminderTime);
            allPropertyPaths.Add(Owner);
            allPropertyPaths.Add(IsTeamTask);
            allPropertyPaths.Add(IsComplete);
            allPropertyPaths.Add(IsRecurring);
            allPropertyPaths.Add(Priority);
        }

        /// <summary>
        /// This constructor is empty because the type carries no instance state.
        /// </summary>
        internal TaskPropertyPath()
        {
        }

        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A fresh list on every call; changes made by the caller never reach allPropertyPaths, and each
                // call costs a full copy.
                IList<PropertyPath> list = new List<PropertyPath>();
            
                // Copying by index keeps the stored order, so callers see the inherited entries
                // first and Priority last.
                for (int i = 0; i < allPropertyPaths.Count; i++)
                {
                    list.Add(allPropertyPaths[i]);
                }

                return list;
            }
        }
    }
}
