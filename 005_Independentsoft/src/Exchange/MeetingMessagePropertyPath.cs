using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies a meeting message property.
	/// </summary>
	public class MeetingMessagePropertyPath : MessagePropertyPath
	{
		/// <summary>
		/// The appointment id property.
		/// </summary>
        public static readonly UnindexedPropertyPath AppointmentId = new UnindexedPropertyPath(XmlElementNames.AssociatedAppointmentId);
        /// <summary>
        /// The is delegated property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsDelegated = new UnindexedPropertyPath(XmlElementNames.IsDelegated);
        /// <summary>
        /// The is out of date property.
        /// </summary>
        public static readonly UnindexedPropertyPath IsOutOfDate = new UnindexedPropertyPath(XmlElementNames.IsOutOfDate);
        /// <summary>
        /// The has been processed property.
        /// </summary>
        public static readonly UnindexedPropertyPath HasBeenProcessed = new UnindexedPropertyPath(XmlElementNames.HasBeenProcessed);
        /// <summary>
        /// The response type property.
        /// </summary>
        public static readonly UnindexedPropertyPath ResponseType = new UnindexedPropertyPath(XmlElementNames.ResponseType);
        /// <summary>
        /// The uid property.
        /// </summary>
        public static readonly UnindexedPropertyPath Uid = new UnindexedPropertyPath(XmlElementNames.UID);
        /// <summary>
        /// The recurrence id property.
        /// </summary>
        public static readonly UnindexedPropertyPath RecurrenceId = new UnindexedPropertyPath(XmlElementNames.RecurrenceId);
        /// <summary>
        /// The date time stamp property.
        /// </summary>
        public static readonly UnindexedPropertyPath DateTimeStamp = new UnindexedPropertyPath(XmlElementNames.DateTimeStamp);

        /// <summary>
        /// This field hides the base class's propertyPaths field. It holds the meeting-message list
        /// and is filled only by this class's static constructor.
        /// </summary>
        private static IList<PropertyPath> propertyPaths;

        internal MeetingMessagePropertyPath()
		{
		}

        /// <summary>
        /// Copies the complete message list and then adds the meeting fields after it, so the base
        /// entries keep their positions at the start. The first time this runs, it forces
        /// MessagePropertyPath to be initialized.
        /// </summary>
        static MeetingMessagePropertyPath()
        {
            propertyPaths = new List<PropertyPath>();

            int i = 0;

            // Each pass of the loop calls the base getter, and that getter allocates a full copy
            // of the list. The loop therefore costs roughly the square of the base count, but it
            // runs only once for each application domain.
            while (i < MessagePropertyPath.AllPropertyPaths.Count)
            {
                propertyPaths.Add(MessagePropertyPath.AllPropertyPaths[i]);
                i++;
            }

            propertyPaths.Add((PropertyPath)AppointmentId);
            propertyPaths.Add((PropertyPath)IsDelegated);
            propertyPaths.Add((PropertyPath)IsOutOfDate);
            propertyPaths.Add((PropertyPath)HasBeenProcessed);
            propertyPaths.Add((PropertyPath)ResponseType);
            propertyPaths.Add((PropertyPath)Uid);
            propertyPaths.Add((PropertyPath)RecurrenceId);
            propertyPaths.Add((PropertyPath)DateTimeStamp);
        }

        /// <summary>
        /// Gets the complete list of meeting message property paths.
        /// </summary>
        public new static IList<PropertyPath> AllPropertyPaths
        {
            // Hands out a new copy each time, so any changes a caller makes stay local to the
            // returned list.
            get
            {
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
