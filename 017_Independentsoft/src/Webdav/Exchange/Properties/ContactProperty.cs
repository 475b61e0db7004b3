/*
 * Holds 142 contact-related property names as public static readonly PropertyName fields, on a
 * class that derives from ItemProperty. Callers read them through the class name, and the only
 * member declared here besides the fields is an empty constructor. Many fields form families set
 * apart by a prefix or a trailing number, such as the Home, Mailing and Other address sets and
 * three parallel e-mail groups. Each family is written out field by field rather than indexed, so
 * nothing links the siblings except their names.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
	/// <summary>
	/// Deriving from ItemProperty lets a ContactProperty instance be passed wherever an
	/// ItemProperty is expected.
	/// </summary>
	public class ContactProperty : ItemProperty
	{
		/// <summary>
		/// Static readonly means no code outside this class can reassign these fields, so every
		/// caller reading a field such as ContactProperty.Account gets the same reference.
		/// </summary>
		public static readonly PropertyName Account;
		public static readonly PropertyName OriginalAuthor;
		public static readonly PropertyName Birthday;
		public static readonly PropertyName BusinessHomepage;
		/// <summary>
		/// CountryCode and Country are distinct fields. The Other family has its own
		/// OtherCountryCode, while the Home and Mailing families declare a country field but no
		/// code field.
		/// </summary>
		public static readonly PropertyName CountryCode;
		public static readonly PropertyName CallbackPhone;
		public static readonly PropertyName Children;
		public static readonly PropertyName ChildrensNames;
		public static readonly PropertyName FriendlyName;
		public static readonly PropertyName Country;
		public static readonly PropertyName ComputerNetworkName;
		public static readonly PropertyName CustomerID;
		public static readonly PropertyName Department;
		public static readonly PropertyName DistinguishedName;
		/// <summary>
		/// Email1 to Email3 are standalone fields, separate from the Email1EmailAddress-style
		/// fields in the per-address groups further down. Nothing in this class ties them together.
		/// </summary>
		public static readonly PropertyName Email1;
		public static readonly PropertyName Email2;
		public static readonly PropertyName Email3;
		public static readonly PropertyName EmployeeNumber;
		public static readonly PropertyName FacsimileTelephoneNumber;
		public static readonly PropertyName FileAs;
		public static readonly PropertyName FileAsID;
		public static readonly PropertyName FtpSite;
		public static readonly PropertyName FreeBusyFolder;
		public static readonly PropertyName Gender;
		/// <summary>
		/// GeographicalLatitude/GeographicalLongitude and HomeLatitude/HomeLongitude are separate
		/// pairs. CalendarProperty declares its own GeoLatitude and GeoLongitude, which are
		/// different fields again.
		/// </summary>
		public static readonly PropertyName GeographicalLatitude;
		public static readonly PropertyName GeographicalLongitude;
		public static readonly PropertyName GivenName;
		public static readonly PropertyName GovernmentID;
		public static readonly PropertyName Hobbies;
		/// <summary>
		/// The Home family has fax, two phone, latitude, longitude and time-zone fields that the
		/// Mailing family does not declare. Both share city, country, postal address, postal code,
		/// post office box, state and street.
		/// </summary>
		public static readonly PropertyName HomeCity;
		public static readonly PropertyName HomeCountry;
		public static readonly PropertyName HomeFax;
		public static readonly PropertyName HomeLatitude;
		public static readonly PropertyName HomeLongitude;
		public static readonly PropertyName HomePhone;
		public static readonly PropertyName HomePhone2;
		public static readonly PropertyName HomePostalAddress;
		public static readonly PropertyName HomePostalCode;
		public static readonly PropertyName HomePostOfficeBox;
		public static readonly PropertyName HomeState;
		public static readonly PropertyName HomeStreet;
		public static readonly PropertyName HomeTimeZone;
		public static readonly PropertyName Initials;
		public static readonly PropertyName InternationalISDNNumber;
		/// <summary>
		/// City belongs to an unprefixed address set, together with State, Street, PostalCode,
		/// PostOfficeBox and Country. That set is separate from the Home, Mailing and Other
		/// families, and its fields are scattered through the list rather than grouped.
		/// </summary>
		public static readonly PropertyName City;
		public static readonly PropertyName Language;
		/// <summary>
		/// ContactProperty.Location and CalendarProperty.Location are separate fields despite the
		/// shared name. Because both are reached through their class name, the name alone does not
		/// say which one is used.
		/// </summary>
		public static readonly PropertyName Location;
		/// <summary>
		/// MailingAddressID is the only ID field among the address families.
		/// SelectedMailingAddress, declared later, is a separate field.
		/// </summary>
		public static readonly PropertyName MailingAddressID;
		public static readonly PropertyName MailingCity;
		public static readonly PropertyName MailingCountry;
		public static readonly PropertyName MailingPostalAddress;
		public static readonly PropertyName MailingPostalCode;
		public static readonly PropertyName MailingPostOfficeBox;
		public static readonly PropertyName MailingState;
		public static readonly PropertyName MailingStreet;
		public static readonly PropertyName Manager;
		public static readonly PropertyName MapUrl;
		public static readonly PropertyName Members;
		public static readonly PropertyName MiddleName;
		public static readonly PropertyName Mobile;
		public static readonly PropertyName NameSuffix;
		public static readonly PropertyName Nickname;
		public static readonly PropertyName Organization;
		public static readonly PropertyName Office2TelephoneNumber;
		public static readonly PropertyName OfficeTelephoneNumber;
		public static readonly PropertyName OrganizationMainPhone;
		public static readonly PropertyName OtherCity;
		public static readonly PropertyName OtherCountry;
		public static readonly PropertyName OtherCountryCode;
		public static readonly PropertyName OtherFax;
		public static readonly PropertyName OtherMobile;
		public static readonly PropertyName OtherPager;
		public static readonly PropertyName OtherPostalAddress;
		public static readonly PropertyName OtherPostalCode;
		public static readonly PropertyName OtherPostOfficeBox;
		public static readonly PropertyName OtherState;
		public static readonly PropertyName OtherStreet;
		public static readonly PropertyName OtherTelephone;
		public static readonly PropertyName OtherTimeZone;
		public static readonly PropertyName Outbox;
		public static readonly PropertyName Pager;
		public static readonly PropertyName PersonalHomePage;
		public static readonly PropertyName PersonalTitle;
		public static readonly PropertyName PostalCode;
		public static readonly PropertyName PostOfficeBox;
		public static readonly PropertyName Profession;
		public static readonly PropertyName ProxyAddresses;
		public static readonly PropertyName RadioTelephoneNumber;
		public static readonly PropertyName ReferredBy;
		public static readonly PropertyName RoomNumber;
		/// <summary>
		/// Secretary, SecretaryName, SecretaryPhone and SecretaryUrl are four distinct fields, so
		/// setting one leaves the others as they are.
		/// </summary>
		public static readonly PropertyName Secretary;
		public static readonly PropertyName SecretaryName;
		public static readonly PropertyName SecretaryPhone;
		public static readonly PropertyName SecretaryUrl;
		public static readonly PropertyName Surname;
		public static readonly PropertyName SourceUrl;
		public static readonly PropertyName SpouseName;
		public static readonly PropertyName State;
		public static readonly PropertyName Street;
		public static readonly PropertyName SubmissionContentLength;
		public static readonly PropertyName TelephoneNumber;
		public static readonly PropertyName TelephoneNumber2;
		public static readonly PropertyName TelexNumber;
		public static readonly PropertyName Title;
		public static readonly PropertyName Ttytddphone;
		public static readonly PropertyName UserCertificate;
		public static readonly PropertyName WeddingAnniversary;
		public static readonly PropertyName WorkAddress;
		public static readonly PropertyName Companies;
		public static readonly PropertyName SearchFolder;
		/// <summary>
		/// The four extension attributes are numbered fields rather than an array, so a fifth would
		/// need its own declaration and callers cannot loop over them by index.
		/// </summary>
		public static readonly PropertyName ExtensionAttribute1;
		public static readonly PropertyName ExtensionAttribute2;
		public static readonly PropertyName ExtensionAttribute3;
		public static readonly PropertyName ExtensionAttribute4;
		public static readonly PropertyName HasAttachment;
		public static readonly PropertyName AsciiSubject;
		public static readonly PropertyName UnicodeSubject;
		public static readonly PropertyName TextDescription;
		public static readonly PropertyName YomiFirstName;
		public static readonly PropertyName YomiLastName;
		public static readonly PropertyName YomiOrganization;
		/// <summary>
		/// Each of the three e-mail slots has the same five fields in the same order: AddressType,
		/// DisplayName, EmailAddress, OriginalDisplayName, OriginalEntryID. That makes fifteen
		/// fields in all, and an edit to one block leaves the other two unchanged.
		/// </summary>
		public static readonly PropertyName Email1AddressType;
		public static readonly PropertyName Email1DisplayName;
		public static readonly PropertyName Email1EmailAddress;
		public static readonly PropertyName Email1OriginalDisplayName;
		public static readonly PropertyName Email1OriginalEntryID;
		public static readonly PropertyName Email2AddressType;
		public static readonly PropertyName Email2DisplayName;
		public static readonly PropertyName Email2EmailAddress;
		public static readonly PropertyName Email2OriginalDisplayName;
		public static readonly PropertyName Email2OriginalEntryID;
		public static readonly PropertyName Email3AddressType;
		public static readonly PropertyName Email3DisplayName;
		public static readonly PropertyName Email3EmailAddress;
		public static readonly PropertyName Email3OriginalDisplayName;
		public static readonly PropertyName Email3OriginalEntryID;
		public static readonly PropertyName InstantMessengerAddress;
		public static readonly PropertyName SelectedMailingAddress;
		public static readonly PropertyName PrimaryTelephoneNumber;
		public static readonly PropertyName EmailListType;
		public static readonly PropertyName JobTitle;
		public static readonly PropertyName Office;
		/// <summary>
		/// The empty constructor implicitly calls ItemProperty's parameterless constructor, so the
		/// base type must keep one accessible. It sets nothing on this class.
		/// </summary>
		public ContactProperty()
		{
		}
	}
}
