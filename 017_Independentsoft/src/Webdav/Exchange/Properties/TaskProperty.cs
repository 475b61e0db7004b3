/*
 * Collects PropertyName constants for task items, most addressed by property-tag URIs whose hex
 * tag is part of the name string and must be kept exactly. The type argument varies field by field
 * among PT_TSTRING, PT_MV_STRING and PT_UNICODE, so it has to be read from each declaration rather
 * than assumed from the name. Like the message and note classes, it derives from ItemProperty,
 * whose accessible statics can also be reached through TaskProperty.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
	/// <summary>
	/// Adds only static readonly constants, created once before first use and never reassigned.
	/// </summary>
	public class TaskProperty : ItemProperty
	{
		public static readonly PropertyName Status                       = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81010003", MAPIType.PT_TSTRING);
		public static readonly PropertyName PercentComplete              = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81050005", MAPIType.PT_TSTRING);
		public static readonly PropertyName TeamTask                     = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81030003", MAPIType.PT_TSTRING);
		public static readonly PropertyName StartDate                    = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81010040", MAPIType.PT_TSTRING);
		public static readonly PropertyName DueDate                      = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81020040", MAPIType.PT_TSTRING);
		public static readonly PropertyName DateCompleted                = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x810F0040", MAPIType.PT_TSTRING);
		public static readonly PropertyName ActualWork                   = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81110003", MAPIType.PT_TSTRING);
		public static readonly PropertyName TotalWork                    = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81120003", MAPIType.PT_TSTRING);
		public static readonly PropertyName IsComplete                   = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x0E1D000B", MAPIType.PT_TSTRING);
		public static readonly PropertyName Owner                        = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81370003", MAPIType.PT_TSTRING);
		public static readonly PropertyName IsRecurring                  = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81310003", MAPIType.PT_TSTRING);
		/// <summary>
		/// The reminder fields mix types. ReminderTime, ReminderSet and ReminderPlaySound use
		/// PT_MV_STRING, while ReminderOverrideDefault and ReminderSoundFile use PT_UNICODE.
		/// </summary>
		public static readonly PropertyName ReminderTime                 = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8502000B", MAPIType.PT_MV_STRING);
		public static readonly PropertyName ReminderSet                  = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8503000B", MAPIType.PT_MV_STRING);
		public static readonly PropertyName ReminderOverrideDefault      = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x85320010", MAPIType.PT_UNICODE);
		public static readonly PropertyName ReminderPlaySound            = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x85340010", MAPIType.PT_MV_STRING);
		public static readonly PropertyName ReminderSoundFile            = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x856A001E", MAPIType.PT_UNICODE);
		/// <summary>
		/// CommonStart and CommonEnd also use PT_MV_STRING, and Companies just below uses
		/// PT_UNICODE.
		/// </summary>
		public static readonly PropertyName CommonStart                  = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x85140011", MAPIType.PT_MV_STRING);
		public static readonly PropertyName CommonEnd                    = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x85150011", MAPIType.PT_MV_STRING);
		public static readonly PropertyName Companies                    = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x85510010", MAPIType.PT_UNICODE);
		/// <summary>
		/// This Priority uses a different property-tag URI from MessageProperty.Priority, so the
		/// two classes' Priority fields are not interchangeable.
		/// </summary>
		public static readonly PropertyName Priority					 = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8501000B", MAPIType.PT_TSTRING);
		/// <summary>
		/// To is the only task field using a mailheader URN, and it matches MessageProperty.To in
		/// both name and type.
		/// </summary>
		public static readonly PropertyName To                           = new PropertyName("urn:schemas:mailheader:to", MAPIType.PT_TSTRING);
		public static readonly PropertyName DelegationState              = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x85220003", MAPIType.PT_TSTRING);
		public static readonly PropertyName RecurrencePattern            = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x81100001", MAPIType.PT_TSTRING);
		/// <summary>
		/// FlagDueBy is addressed by a customflag URI rather than a proptag one.
		/// </summary>
		public static readonly PropertyName FlagDueBy					 = new PropertyName("http://schemas.microsoft.com/mapi/customflag/due-by", MAPIType.PT_MV_STRING);
		/// <summary>
		/// HasAttachment repeats the URI and PT_UNICODE type of MessageProperty.HasAttachment.
		/// </summary>
		public static readonly PropertyName HasAttachment                = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x0E1B000B", MAPIType.PT_UNICODE);		
	}
}
