using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a reminder item action
	/// </summary>
	public class ReminderItemAction
	{
		private ReminderActionType type;
		private ItemId itemId;
		/// <summary>
		/// MinValue marks "no new time"; ToStringSnooze leaves out NewReminderTime when it equals
		/// this value.
		/// </summary>
		private DateTime newReminderTime=DateTime.MinValue;

		/// <summary>
		/// Initializes a new instance of the ReminderItemAction class
		/// </summary>
		public ReminderItemAction()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ReminderItemAction class with the specified item identifier and reminder action type
		/// </summary>
		/// <param name="itemId">An item identifier</param>
		/// <param name="type">An reminder action type</param>
		public ReminderItemAction(ItemId itemId, ReminderActionType type)
		{
			this.itemId=itemId;
			this.type=type;
		}

		/// <summary>
		/// Initializes a new instance of the ReminderItemAction class with the specified item identifier, reminder action type and new reminder time 
		/// </summary>
		/// <param name="itemId">An item identifier</param>
		/// <param name="type">An reminder action type</param>
		/// <param name="newReminderTime"> A new time to set snoozed item to remind</param>		
		public ReminderItemAction(ItemId itemId, ReminderActionType type, DateTime newReminderTime)
		{
			this.itemId=itemId;
			this.type=type;
			this.newReminderTime=newReminderTime;
		}

		/// <summary>
		/// Builds the ReminderItemAction XML for a dismiss or snooze request; ItemId must be set
		/// first because its ToString is called directly.
		/// </summary>
		internal string ToStringSnooze()
		{
			string xml="<ReminderItemAction>";

			// The action text comes from the snooze-specific conversion of the action type.
			xml+="<Action>"+global::EnumStrings.ReminderActionTypeToString(type)+"</Action>";

			xml+=itemId.ToString();

			// Only a time different from MinValue is written, so a dismiss normally leaves it
			// unset.
			if(newReminderTime.CompareTo(DateTime.MinValue)!=0)
			{
				// The time is written in UTC in the XML date-time format, whatever the current
				// culture.
				xml+="<NewReminderTime>"+newReminderTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture)+"</NewReminderTime>";
			}
			
			xml+="</ReminderItemAction>";

			return xml;
		}

		/// <summary>
		/// Specifies a type of the reminder action
		/// </summary>
		public ReminderActionType Type
		{
			get
			{
				return type;
			}
			set
			{
				type=value;
			}
		}

		/// <summary>
		/// Specifies the item that has the reminder
		/// </summary>
		public ItemId ItemId
		{
			get
			{
				return itemId;
			}
			set
			{
				itemId=value;
			}
		}

		/// <summary>
		/// Specifies the new time setting for the reminder
		/// </summary>
		public DateTime NewReminderTime
		{
			get
			{
				return newReminderTime;
			}
			set
			{
				newReminderTime=value;
			}
		}
	}
}
