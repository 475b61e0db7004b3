/*
 * Declares shared PropertyName descriptors for note items, each pairing an identifier string with
 * PT_TSTRING as its MAPI type. NoteProperty derives from ItemProperty, so any static members
 * declared there can also be reached through the NoteProperty name.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
	public class NoteProperty : ItemProperty
	{
		public static readonly PropertyName Color       = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8B000003", MAPIType.PT_TSTRING);
		/// <summary>
		/// IconColor is typed PT_TSTRING, like the other note fields here.
		/// </summary>
		public static readonly PropertyName IconColor   = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8B090003", MAPIType.PT_TSTRING);
		/// <summary>
		/// Width, Height, Left and Top have the same form and type as Color and differ from it only
		/// in the tag part of their identifier string.
		/// </summary>
		public static readonly PropertyName Width       = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8B020003", MAPIType.PT_TSTRING);
		public static readonly PropertyName Height      = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8B030003", MAPIType.PT_TSTRING);
		public static readonly PropertyName Left        = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8B040003", MAPIType.PT_TSTRING);
		public static readonly PropertyName Top         = new PropertyName("http://schemas.microsoft.com/mapi/proptag/0x8B050003", MAPIType.PT_TSTRING);
	}
}
