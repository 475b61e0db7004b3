/*
 * Collects identifiers for contact fields in three forms. Unindexed paths carry one "contacts:"
 * URI string. Indexed paths pair a field URI with a key such as "Home" or "BusinessPhone".
 * PropertyId and PropertyTag values name a property by numeric id, property set and type. The
 * static constructor builds one private list: it copies the entries of
 * ItemPropertyPath.AllPropertyPaths first, then appends the contact fields in declaration order.
 * Reading AllPropertyPaths returns a fresh copy of that list each time, so callers never change
 * the shared one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Holds only static fields plus a constructor with no body, so the class adds no instance
    /// state to ItemPropertyPath. Its value lies in the static identifiers and the combined list.
    /// </summary>
    public class ContactPropertyPath:ItemPropertyPath
    {
        /// <summary>
        /// Each unindexed path wraps one URI string, and that string is what gets sent, not the
        /// field's name. FileAs, for example, sends "contacts:FileAs".
        /// </summary>
        public static readonly UnindexedPropertyPath FileAs = new UnindexedPropertyPath("contacts:FileAs");
        public static readonly UnindexedPropertyPath FileAsMapping = new UnindexedPropertyPath("contacts:FileAsMapping");
        public static readonly UnindexedPropertyPath GivenName = new UnindexedPropertyPath("contacts:GivenName");
        public static readonly UnindexedPropertyPath Initials = new UnindexedPropertyPath("contacts:Initials");
        public static readonly UnindexedPropertyPath MiddleName = new UnindexedPropertyPath("contacts:MiddleName");
        public static readonly UnindexedPropertyPath Nickname = new UnindexedPropertyPath("contacts:Nickname");
        public static readonly UnindexedPropertyPath CompleteName = new UnindexedPropertyPath("contacts:CompleteName");
        public static readonly UnindexedPropertyPath CompanyName = new UnindexedPropertyPath("contacts:CompanyName");
        /// <summary>
        /// These three are named by numeric id within StandardPropertySet.Address with
        /// MapiPropertyType.String, not by a "contacts:" URI. The ids 0x801A, 0x801B and 0x801C are
        /// passed as written.
        /// </summary>
        public static readonly PropertyId HomeAddress = new PropertyId(0x801A, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId BusinessAddress = new PropertyId(0x801B, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId OtherAddress = new PropertyId(0x801C, StandardPropertySet.Address, MapiPropertyType.String);
        /// <summary>
        /// The five fields for each address use the same five URIs (Street, City, State, Country,
        /// PostalCode). Only the key string chooses which address is meant. HomeAddressCity and
        /// BusinessAddressCity both use IndexedPropertyPathUri.City and differ only in "Home"
        /// versus "Business".
        /// </summary>
        public static readonly IndexedPropertyPath HomeAddressStreet = new IndexedPropertyPath(IndexedPropertyPathUri.Street, "Home");
        public static readonly IndexedPropertyPath HomeAddressCity = new IndexedPropertyPath(IndexedPropertyPathUri.City, "Home");
        public static readonly IndexedPropertyPath HomeAddressState = new IndexedPropertyPath(IndexedPropertyPathUri.State, "Home");
        public static readonly IndexedPropertyPath HomeAddressCountry = new IndexedPropertyPath(IndexedPropertyPathUri.Country, "Home");
        public static readonly IndexedPropertyPath HomeAddressPostalCode = new IndexedPropertyPath(IndexedPropertyPathUri.PostalCode, "Home");
        public static readonly IndexedPropertyPath BusinessAddressStreet = new IndexedPropertyPath(IndexedPropertyPathUri.Street, "Business");
        public static readonly IndexedPropertyPath BusinessAddressCity = new IndexedPropertyPath(IndexedPropertyPathUri.City, "Business");
        public static readonly IndexedPropertyPath BusinessAddressState = new IndexedPropertyPath(IndexedPropertyPathUri.State, "Business");
        public static readonly IndexedPropertyPath BusinessAddressCountry = new IndexedPropertyPath(IndexedPropertyPathUri.Country, "Business");
        public static readonly IndexedPropertyPath BusinessAddressPostalCode = new IndexedPropertyPath(IndexedPropertyPathUri.PostalCode, "Business");
        public static readonly IndexedPropertyPath OtherAddressStreet = new IndexedPropertyPath(IndexedPropertyPathUri.Street, "Other");
        public static readonly IndexedPropertyPath OtherAddressCity = new IndexedPropertyPath(IndexedPropertyPathUri.City, "Other");
        public static readonly IndexedPropertyPath OtherAddressState = new IndexedPropertyPath(IndexedPropertyPathUri.State, "Other");
        public static readonly IndexedPropertyPath OtherAddressCountry = new IndexedPropertyPath(IndexedPropertyPathUri.Country, "Other");
        public static readonly IndexedPropertyPath OtherAddressPostalCode = new IndexedPropertyPath(IndexedPropertyPathUri.PostalCode, "Other");
        /// <summary>
        /// Every phone and fax field below shares IndexedPropertyPathUri.PhoneNumber, and the key
        /// string alone tells them apart. In each of these fields the key equals the field name, as
        /// with MobilePhone and "MobilePhone". Renaming a field leaves the key unchanged, but
        /// editing the string changes what is addressed.
        /// </summary>
        public static readonly IndexedPropertyPath AssistantPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "AssistantPhone");
		public static readonly IndexedPropertyPath BusinessFax = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "BusinessFax");
		public static readonly IndexedPropertyPath BusinessPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "BusinessPhone");
        public static readonly IndexedPropertyPath BusinessPhone2 = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "BusinessPhone2");
        public static readonly IndexedPropertyPath CallbackPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "CallbackPhone");
		public static readonly IndexedPropertyPath CarPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "CarPhone");
		public static readonly IndexedPropertyPath CompanyPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "CompanyPhone");
		public static readonly IndexedPropertyPath HomeFax = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "HomeFax");
		public static readonly IndexedPropertyPath HomePhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "HomePhone");
        public static readonly IndexedPropertyPath HomePhone2 = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "HomePhone2");
        public static readonly IndexedPropertyPath Isdn = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Isdn");
		public static readonly IndexedPropertyPath MobilePhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "MobilePhone");
		public static readonly IndexedPropertyPath OtherFax = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "OtherFax");
		public static readonly IndexedPropertyPath OtherPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "OtherPhone");
		public static readonly IndexedPropertyPath Pager = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Pager");
		public static readonly IndexedPropertyPath PrimaryPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "PrimaryPhone");
		public static readonly IndexedPropertyPath RadioPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "RadioPhone");
		public static readonly IndexedPropertyPath Telex = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Telex");
		public static readonly IndexedPropertyPath TtyTddPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "TtyTddPhone");
		/// <summary>
		/// The unindexed paths resume here. The value sent is the string after "contacts:", as with
		/// Birthday and "contacts:Birthday".
		/// </summary>
		public static readonly UnindexedPropertyPath AssistantName = new UnindexedPropertyPath("contacts:AssistantName");
		public static readonly UnindexedPropertyPath Birthday = new UnindexedPropertyPath("contacts:Birthday");
        public static readonly UnindexedPropertyPath BusinessHomePage = new UnindexedPropertyPath("contacts:BusinessHomePage");
        public static readonly UnindexedPropertyPath Children = new UnindexedPropertyPath("contacts:Children");
		public static readonly UnindexedPropertyPath Companies = new UnindexedPropertyPath("contacts:Companies");
		public static readonly UnindexedPropertyPath Department = new UnindexedPropertyPath("contacts:Department");
		public static readonly UnindexedPropertyPath Generation = new UnindexedPropertyPath("contacts:Generation");
        /// <summary>
        /// All three instant messenger fields share IndexedPropertyPathUri.InstantMessengerAddress.
        /// Their keys are "ImAddress1" to "ImAddress3", which do not match the field names
        /// InstantMessengerAddress1 to InstantMessengerAddress3.
        /// </summary>
        public static readonly IndexedPropertyPath InstantMessengerAddress1 = new IndexedPropertyPath(IndexedPropertyPathUri.InstantMessengerAddress, "ImAddress1");
        public static readonly IndexedPropertyPath InstantMessengerAddress2 = new IndexedPropertyPath(IndexedPropertyPathUri.InstantMessengerAddress, "ImAddress2");
        public static readonly IndexedPropertyPath InstantMessengerAddress3 = new IndexedPropertyPath(IndexedPropertyPathUri.InstantMessengerAddress, "ImAddress3");
		public static readonly UnindexedPropertyPath JobTitle = new UnindexedPropertyPath("contacts:JobTitle");
		public static readonly UnindexedPropertyPath Manager = new UnindexedPropertyPath("contacts:Manager");
		public static readonly UnindexedPropertyPath Mileage = new UnindexedPropertyPath("contacts:Mileage");
		public static readonly UnindexedPropertyPath OfficeLocation = new UnindexedPropertyPath("contacts:OfficeLocation");
		/// <summary>
		/// The field name and the URI differ here. SelectedMailingAddress sends
		/// "contacts:PostalAddressIndex", so a search for the field name in the URI strings won't
		/// find it.
		/// </summary>
		public static readonly UnindexedPropertyPath SelectedMailingAddress = new UnindexedPropertyPath("contacts:PostalAddressIndex");
		public static readonly UnindexedPropertyPath Profession = new UnindexedPropertyPath("contacts:Profession");
		public static readonly UnindexedPropertyPath SpouseName = new UnindexedPropertyPath("contacts:SpouseName");
		public static readonly UnindexedPropertyPath Surname = new UnindexedPropertyPath("contacts:Surname");
		public static readonly UnindexedPropertyPath WeddingAnniversary = new UnindexedPropertyPath("contacts:WeddingAnniversary");
		public static readonly UnindexedPropertyPath Alias = new UnindexedPropertyPath("contacts:Alias");
		public static readonly UnindexedPropertyPath DirectoryId = new UnindexedPropertyPath("contacts:DirectoryId");
		public static readonly UnindexedPropertyPath DirectReports = new UnindexedPropertyPath("contacts:DirectReports");
		public static readonly UnindexedPropertyPath ManagerMailbox = new UnindexedPropertyPath("contacts:ManagerMailbox");
		public static readonly UnindexedPropertyPath MSExchangeCertificate = new UnindexedPropertyPath("contacts:MSExchangeCertificate");
        /// <summary>
        /// Notes sends "contacts:Body" rather than a URI built from its own name.
        /// </summary>
        public static readonly UnindexedPropertyPath Notes = new UnindexedPropertyPath("contacts:Body");
        /// <summary>
        /// PhoneticFullName sends contacts:PhoneticFullName, and PhoneticLastName below sends
        /// contacts:YomiLastName. Both are used as written.
        /// </summary>
        public static readonly UnindexedPropertyPath PhoneticFullName = new UnindexedPropertyPath("contacts:PhoneticFullName");
        /// <summary>
        /// PhoneticFirstName sends "contacts:PhoneticFirstName", written the same way as
        /// PhoneticFullName above.
        /// </summary>
        public static readonly UnindexedPropertyPath PhoneticFirstName = new UnindexedPropertyPath("contacts:PhoneticFirstName");
        public static readonly UnindexedPropertyPath PhoneticLastName = new UnindexedPropertyPath("contacts:YomiLastName");
		public static readonly UnindexedPropertyPath Photo = new UnindexedPropertyPath("contacts:Photo");
		public static readonly UnindexedPropertyPath UserSMIMECertificate = new UnindexedPropertyPath("contacts:UserSMIMECertificate");
        /// <summary>
        /// The twelve e-mail fields are numeric ids in StandardPropertySet.Address, and each step
        /// from slot 1 to slot 2 to slot 3 adds 0x10. Address runs 0x8083, 0x8093, 0x80A3.
        /// DisplayName runs 0x8084, 0x8094, 0x80A4. DisplayAs runs 0x8080, 0x8090, 0x80A0. Type
        /// runs 0x8082, 0x8092, 0x80A2.
        /// </summary>
        public static readonly PropertyId Email1Address = new PropertyId(0x8083, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2Address = new PropertyId(0x8093, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3Address = new PropertyId(0x80A3, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email1DisplayName = new PropertyId(0x8084, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2DisplayName = new PropertyId(0x8094, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3DisplayName = new PropertyId(0x80A4, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email1DisplayAs = new PropertyId(0x8080, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2DisplayAs = new PropertyId(0x8090, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3DisplayAs = new PropertyId(0x80A0, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email1Type = new PropertyId(0x8082, StandardPropertySet.Address, MapiPropertyType.String);        
        public static readonly PropertyId Email2Type = new PropertyId(0x8092, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3Type = new PropertyId(0x80A2, StandardPropertySet.Address, MapiPropertyType.String);
		/// <summary>
		/// HasPicture is the only PropertyId in this class typed MapiPropertyType.Boolean. All the
		/// others use MapiPropertyType.String.
		/// </summary>
		public static readonly PropertyId HasPicture = new PropertyId(0x8015, StandardPropertySet.Address, MapiPropertyType.Boolean);
        /// <summary>
        /// Gender and Title are not created here. They are assigned from MapiPropertyTag constants,
        /// so they hold whatever those fields hold when this class initializes.
        /// </summary>
        public static readonly PropertyTag Gender = MapiPropertyTag.PR_GENDER;
        public static readonly PropertyTag Title = MapiPropertyTag.PR_DISPLAY_NAME_PREFIX;

        /// <summary>
        /// Filled once by the static constructor and not changed by any other code in this class.
        /// Outside code reads it only through copies from AllPropertyPaths.
        /// </summary>
        private static IList<PropertyPath> allProperties = new List<PropertyPath>();

        /// <summary>
        /// Static field initializers run before this body, so every field added below is already
        /// set when it is added. The finished list holds the base entries followed by the 90
        /// contact entries added here, in that order.
        /// </summary>
        static ContactPropertyPath()
        {
            // The name is qualified with ItemPropertyPath on purpose. Without it, AllPropertyPaths
            // here would mean this class's own property, which would copy the still-empty
            // allProperties and add nothing. The base property is read again for both Count and
            // the indexer on each pass.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                // No duplicate check is made. A path present in the base list and also added below
                // would appear twice in the result.
                allProperties.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            // This order matches the order of the field declarations above. A new field must be
            // declared and also added here, or it will be missing from AllPropertyPaths.
            allProperties.Add(FileAs);
            allProperties.Add(FileAsMapping);
            allProperties.Add(GivenName);
            allProperties.Add(Initials);
            allProperties.Add(MiddleName);
            allProperties.Add(Nickname);
            allProperties.Add(CompleteName);
            allProperties.Add(CompanyName);
            allProperties.Add(HomeAddress);
            allProperties.Add(BusinessAddress);
            allProperties.Add(OtherAddress);
            allProperties.Add(HomeAddressStreet);
            allProperties.Add(HomeAddressCity);
            allProperties.Add(HomeAddressState);
            allProperties.Add(HomeAddressCountry);
            allProperties.Add(HomeAddressPostalCode);
            allProperties.Add(BusinessAddressStreet);
            allProperties.Add(BusinessAddressCity);
            allProperties.Add(BusinessAddressState);
            allProperties.Add(BusinessAddressCountry);
            allProperties.Add(BusinessAddressPostalCode);
            allProperties.Add(OtherAddressStreet);
            allProperties.Add(OtherAddressCity);
            allProperties.Add(OtherAddressState);
            allProperties.Add(OtherAddressCountry);
            allProperties.Add(OtherAddressPostalCode);
            allProperties.Add(AssistantPhone);
            allProperties.Add(BusinessFax);
            allProperties.Add(BusinessPhone);
            allProperties.Add(BusinessPhone2);
            allProperties.Add(CallbackPhone);
            allProperties.Add(CarPhone);
            allProperties.Add(CompanyPhone);
            allProperties.Add(HomeFax);
            allProperties.Add(HomePhone);
            allProperties.Add(HomePhone2);
            allProperties.Add(Isdn);
            allProperties.Add(MobilePhone);
            allProperties.Add(OtherFax);
            allProperties.Add(OtherPhone);
            allProperties.Add(Pager);
            allProperties.Add(PrimaryPhone);
            allProperties.Add(RadioPhone);
            allProperties.Add(Telex);
            allProperties.Add(TtyTddPhone);
            allProperties.Add(AssistantName);
            allProperties.Add(Birthday);
            allProperties.Add(BusinessHomePage);
            allProperties.Add(Children);
            allProperties.Add(Companies);
            allProperties.Add(Department);
            allProperties.Add(Generation);
            allProperties.Add(InstantMessengerAddress1);
            allProperties.Add(InstantMessengerAddress2);
            allProperties.Add(InstantMessengerAddress3);
            allProperties.Add(JobTitle);
            allProperties.Add(Manager);
            allProperties.Add(Mileage);
            allProperties.Add(OfficeLocation);
            allProperties.Add(SelectedMailingAddress);
            allProperties.Add(Profession);
            allProperties.Add(SpouseName);
            allProperties.Add(Surname);
            allProperties.Add(WeddingAnniversary);
            allProperties.Add(Alias);
            allProperties.Add(DirectoryId);
            allProperties.Add(DirectReports);
            allProperties.Add(ManagerMailbox);
            allProperties.Add(MSExchangeCertificate);
            allProperties.Add(Notes);
            allProperties.Add(PhoneticFullName);
            allProperties.Add(PhoneticFirstName);
            allProperties.Add(PhoneticLastName);
            allProperties.Add(Photo);
            allProperties.Add(UserSMIMECertificate);
            allProperties.Add(Email1Address);
            allProperties.Add(Email2Address);
            allProperties.Add(Email3Address);
            allProperties.Add(Email1DisplayName);
            allProperties.Add(Email2DisplayName);
            allProperties.Add(Email3DisplayName);
            allProperties.Add(Email1DisplayAs);
            allProperties.Add(Email2DisplayAs);
            allProperties.Add(Email3DisplayAs);
            allProperties.Add(Email1Type);
            allProperties.Add(Email2Type);
            allProperties.Add(Email3Type);
            allProperties.Add(HasPicture);
            allProperties.Add(Gender);
            allProperties.Add(Title);            
        }
	
	    /// <summary>
	    /// Marked internal, so code outside the assembly cannot create an instance. The class is
	    /// meant to be used through its static members.
	    /// </summary>
	    internal ContactPropertyPath()
        {
        }
	
	    /// <summary>
	    /// The name is the same as the base class's static property, so
	    /// ContactPropertyPath.AllPropertyPaths gives the combined item and contact list.
	    /// ItemPropertyPath.AllPropertyPaths gives only the base entries.
	    /// </summary>
	    public static System.Collections.Generic.IList<PropertyPath> AllPropertyPaths 
        {
		    get 
            {
                // A new list is built on every read. A caller that adds, removes or reorders
                // entries in the returned list leaves allProperties and later reads unchanged.
                // Each read costs one pass over all entries.
                System.Collections.Generic.IList<PropertyPath> list = new System.Collections.Generic.List<PropertyPath>();

			    // Copying by index keeps the stored order, so the base entries stay first and the
			    // contact fields follow in declaration order.
			    for (int i = 0; i < allProperties.Count; i++)
                {
                    list.Add(allProperties[i]);
                }

                // The declared type is IList<PropertyPath>, so callers get a list they can modify.
                return list;
            }		
        }
    }
}
