/*
 * Represents a journal entry as an Item subclass and serializes it for a request. ToXml writes the
 * inherited item fields as plain elements, then the journal fields as extended properties keyed by
 * JournalPropertyPath, then any raw properties, recurrence data and the reminder time. Internal
 * fields are filled by constructors, public properties or other code in the assembly, and ToXml
 * only reads them. Unset dates, zero durations, false flags and null strings are left out of the
 * output.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class Journal : Item
	{
		/// <summary>
		/// These are written verbatim, one after another, near the end of ToXml after all named
		/// properties.
		/// </summary>
		internal System.Collections.Generic.IList<Property> allProperties = new System.Collections.Generic.List<Property>();
		internal ItemId recurrenceId;
		internal Recurrence recurrence;

		internal System.DateTime commonEndTime;
		internal System.DateTime commonStartTime;
		internal bool isPrivate;
		/// <summary>
		/// Companies and Contacts expose these lists without setters, so entries are added to the
		/// returned list.
		/// </summary>
		internal IList<string> contacts;
		internal IList<string> companies;
		internal int duration;
		internal string typeDescription;
		internal string type;
		internal System.DateTime endTime;
		internal System.DateTime startTime;

		/// <summary>
		/// Sets the item class so that a newly built entry is serialized with the activity class.
		/// </summary>
		public Journal()
		{
            this.ItemClass = "IPM.Activity";
		}

		/// <summary>
		/// Chains to the default constructor so the item class is set before the subject.
		/// </summary>
		public Journal(string subject):this()
		{
            this.subject = subject;
		}

        public Journal(MimeContent mimeContent)
        {
            this.mimeContent = mimeContent;
        }

		/// <summary>
		/// Takes over the common item fields from another item by assignment; all journal-specific
		/// fields keep their defaults.
		/// </summary>
		internal Journal(Item item)
		{
            mimeContent = item.mimeContent;
			subject = item.subject;
			reminderDueBy = item.reminderDueBy;
			reminderIsSet = item.reminderIsSet;
			reminderMinutesBeforeStart = item.reminderMinutesBeforeStart;
			itemClass = item.itemClass;
			lastModifierName = item.lastModifierName;
			lastModifiedTime = item.lastModifiedTime;
			sensitivity = item.sensitivity;
			categories = item.categories;
			importance = item.importance;
			isAssociated = item.isAssociated;
			body = item.body;
            comment = item.comment;
        }

        /// <summary>
        /// Builds the XML in a fixed order inside a t:Message element. Each check that follows
        /// tests the field against its default, so unset values are skipped.
        /// </summary>
        internal override string ToXml()
        {
            string outerXml = "<t:Message>";
            if (mimeContent != null)
            {
                outerXml += mimeContent.ToString();
            }

            if (itemClass != null)
            {
                outerXml = outerXml + "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
            }

            if (subject != null)
            {
                outerXml = outerXml + "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
            }

            if (sensitivity != Sensitivity.None)
            {
                outerXml = outerXml + "<t:Sensitivity>" + Enum.GetName(typeof(Sensitivity), sensitivity) + "</t:Sensitivity>";
            }

            if (body != null)
            {
                outerXml += body.ToString();
            }

            // Null entries are skipped, but the Categories wrapper is still written whenever the
            // list has any entries at all.
            if (categories.Count > 0)
            {
                outerXml += "<t:Categories>";
                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        outerXml = outerXml + "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }
                outerXml += "</t:Categories>";
            }

            if (importance != Importance.None)
            {
                outerXml = outerXml + "<t:Importance>" + Enum.GetName(typeof(Importance), importance) + "</t:Importance>";
            }

            // The subject also goes out as the PR_DISPLAY_NAME extended property, so it appears
            // both as a plain element and as a MAPI property.
            if (subject != null)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, subject);
                outerXml += categoryProperty.ToString();
            }

            if (comment != null)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
                outerXml += categoryProperty.ToString();
            }

            // A DateTime equal to DateTime.MinValue, the default for an unset field, compares as
            // zero and is skipped. The same test guards the other date fields below.
            if (startTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.StartTime, startTime);
                outerXml += categoryProperty.ToString();
            }

            if (endTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.EndTime, endTime);
                outerXml += categoryProperty.ToString();
            }

            if (type != null)
            {
                // The string is XML-escaped before being wrapped in the extended property.
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.Type, Util.EscapeXml(type));
                outerXml += categoryProperty.ToString();
            }

            if (typeDescription != null)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.TypeDescription, Util.EscapeXml(typeDescription));
                outerXml += categoryProperty.ToString();
            }

            if (duration > 0)
            {
                // Only positive durations are written, converted to long for the extended
                // property.
                ExtendedProperty durationProperty = new ExtendedProperty(JournalPropertyPath.Duration, (long)duration);
                outerXml += durationProperty.ToString();
            }

            if (companies.Count > 0)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.Companies, companies);
                outerXml += categoryProperty.ToString();
            }

            if (contacts.Count > 0)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.Contacts, contacts);
                outerXml += categoryProperty.ToString();
            }

            if (isPrivate)
            {
                // A false flag writes nothing; only true is sent, as the text "true".
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.IsPrivate, "true");
                outerXml += categoryProperty.ToString();
            }

            if (commonStartTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.CommonStartTime, commonStartTime);
                outerXml += categoryProperty.ToString();
            }

            if (commonEndTime.CompareTo(DateTime.MinValue) > 0)
            {
                ExtendedProperty categoryProperty = new ExtendedProperty(JournalPropertyPath.CommonEndTime, commonEndTime);
                outerXml += categoryProperty.ToString();
            }

            // Raw properties follow the named ones inside the same element.
            for (int i = 0; i < allProperties.Count; i++)
            {
                outerXml += allProperties[i].ToString();
            }

            if (recurrence != null)
            {
                outerXml += recurrence.ToString();
            }

            if (recurrenceId != null)
            {
                outerXml += recurrenceId.GetItemString("ReferenceItemId");
            }

            // The time is converted to UTC and formatted with the invariant "u" pattern, which
            // gives yyyy-MM-dd HH:mm:ssZ. Replacing the space with T turns this into
            // yyyy-MM-ddTHH:mm:ssZ.
            if (reminderDueBy.CompareTo(DateTime.MinValue) > 0)
            {
                outerXml = outerXml + "<t:ReminderDueBy>" + reminderDueBy.ToUniversalTime().ToString("u", System.Globalization.CultureInfo.InvariantCulture).Replace(" ", "T") + "</t:ReminderDueBy>";
            }

            outerXml += "</t:Message>";
            return outerXml;
        }

        /// <summary>
        /// Returns the subject when there is one, so an entry shows by its subject; otherwise
        /// returns the base text.
        /// </summary>
        public override string ToString()
        {
            if (subject != null)
            {
                return subject;
            }

            return base.ToString();
        }

		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}

		public string Type
		{
			get { return type; }
			set { type = value; }
		}

		public string TypeDescription
		{
			get { return typeDescription; }
			set { typeDescription = value; }
		}

		public int Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public IList<string> Companies
		{
			get { return companies; }
		}

		public IList<string> Contacts
		{
			get { return contacts; }
		}

		public bool IsPrivate
		{
			get { return isPrivate; }
			set { isPrivate = value; }
		}

		public DateTime CommonStartTime
		{
			get { return commonStartTime; }
			set { commonStartTime = value; }
		}

		public DateTime CommonEndTime
		{
			get { return commonEndTime; }
			set { commonEndTime = value; }
		}
    }
}
