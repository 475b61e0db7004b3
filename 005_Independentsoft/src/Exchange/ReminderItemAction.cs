using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Provides a description of a dismissal or snoozing action for a reminder.
    /// </summary>
    public class ReminderItemAction
    {
        private ReminderActionType type;
        private ItemId itemId;
        /// <summary>
        /// MinValue stands for "no new time", and with it the NewReminderTime element is left out
        /// of ToXml.
        /// </summary>
        private DateTime newReminderTime = DateTime.MinValue;

        /// <summary>
        /// Gets and sets the type of the reminder action.
        /// </summary>
        public ReminderActionType Type
        {
            get 
            {
                return type;
            }

            set 
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets and sets the ItemId of the item whose reminder is to be acted on.
        /// </summary>
        public ItemId ItemId
        {
            get 
            {
                return itemId;
            }

            set 
            {
                itemId = value;
            }
        }

        /// <summary>
        /// Gets and sets the new reminder dismissal time for a snoozing action.
        /// </summary>
        public DateTime NewReminderTime
        {
            get 
            {
                return newReminderTime;
            }

            set 
            {
                newReminderTime = value;
            }
        }

        public ReminderItemAction()
        {
        }

        /// <summary>
        /// Leaves NewReminderTime at MinValue, so no new time is written, as fits a dismissal.
        /// </summary>
        public ReminderItemAction(ItemId itemId, ReminderActionType type)
        {
            this.itemId = itemId;
            this.type = type;
        }

        public ReminderItemAction(ItemId itemId, ReminderActionType type, DateTime newReminderTime)
        {
            this.itemId = itemId;
            this.newReminderTime = newReminderTime;
            this.type = type;
        }

        internal string ToXml()
        {
            string xml = "<" + Constants.ReminderItemActionTag + ">";
            xml += "<ActionType>" + type.ToXmlString() + "</ActionType>";
            // Assumes itemId is set; a null ItemId throws here.
            xml += itemId.ToXml();

            // Only a time later than MinValue is written out, so the default value stays out of
            // the request.
            if (newReminderTime.CompareTo(DateTime.MinValue) > 0)
            {
                // The round-trip format gives an XML date-time text that does not depend on the
                // machine's settings.
                xml += "<NewReminderTime>" + newReminderTime.ToString("o", CultureInfo.InvariantCulture) + "</NewReminderTime>";
            }

            xml += "</" + Constants.ReminderItemActionTag + ">";

            return xml;
        }
    }
}
