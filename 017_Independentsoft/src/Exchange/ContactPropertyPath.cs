/*
 * Collects named, read-only paths for contact fields and exposes them as one list, together with
 * the item-level paths from ItemPropertyPath. Each public static field builds one path. Some are
 * prefixed strings, some are indexed paths that pair a field URI with a key such as Home or
 * BusinessFax, and some are numeric ids or tags in a property set. The static constructor runs
 * once, after every field initializer, and appends the base paths and then every field here to a
 * private list. AllPropertyPaths hands out a fresh copy of that list on each call.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Used through its static members only; the class adds no instance state to ItemPropertyPath.
    /// </summary>
    public class ContactPropertyPath : ItemPropertyPath
    {
        /// <summary>
        /// Uses the contacts: prefix, like the other contact fields it is grouped with.
        /// </summary>
        public static readonly UnindexedPropertyPath FileAs = new UnindexedPropertyPath("contacts:FileAs");
        /// <summary>
        /// Each UnindexedPropertyPath is built from a single prefixed string, and that string, not
        /// the field name, is what the path carries. Renaming a field leaves the path unchanged,
        /// while editing the string changes which field it names.
        /// </summary>
        public static readonly UnindexedPropertyPath FileAsMapping = new UnindexedPropertyPath("contacts:FileAsMapping");
        public static readonly UnindexedPropertyPath GivenName = new UnindexedPropertyPath("contacts:GivenName");
        public static readonly UnindexedPropertyPath Initials = new UnindexedPropertyPath("contacts:Initials");
        public static readonly UnindexedPropertyPath MiddleName = new UnindexedPropertyPath("contacts:MiddleName");
        public static readonly UnindexedPropertyPath Nickname = new UnindexedPropertyPath("contacts:Nickname");
        public static readonly UnindexedPropertyPath CompleteName = new UnindexedPropertyPath("contacts:CompleteName");
        public static readonly UnindexedPropertyPath CompanyName = new UnindexedPropertyPath("contacts:CompanyName");
        /// <summary>
        /// These three are numeric ids rather than strings. Each pairs a number with the Address
        /// property set and a String type, so they differ only in the number: 0x801a, 0x801b and
        /// 0x801c.
        /// </summary>
        public static readonly PropertyId HomeAddress = new PropertyId(0x801a, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId BusinessAddress = new PropertyId(0x801b, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId OtherAddress = new PropertyId(0x801c, StandardPropertySet.Address, MapiPropertyType.String);
        /// <summary>
        /// Address parts are indexed paths: the URI picks the part and the second argument picks
        /// the address, so Street with Home and Street with Business are two distinct paths. The
        /// fifteen fields below cover five parts for each of the three keys.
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
        /// All phone and fax paths share the PhoneNumber URI and differ only in the key string.
        /// That key does not always match the field name: CallbackPhone uses Callback, CompanyPhone
        /// uses CompanyMainPhone and OtherPhone uses OtherTelephone.
        /// </summary>
        public static readonly IndexedPropertyPath AssistantPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "AssistantPhone");
        public static readonly IndexedPropertyPath BusinessFax = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "BusinessFax");
        public static readonly IndexedPropertyPath BusinessPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "BusinessPhone");
        public static readonly IndexedPropertyPath BusinessPhone2 = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "BusinessPhone2");
        public static readonly IndexedPropertyPath CallbackPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Callback");
        public static readonly IndexedPropertyPath CarPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "CarPhone");
        public static readonly IndexedPropertyPath CompanyPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "CompanyMainPhone");
        public static readonly IndexedPropertyPath HomeFax = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "HomeFax");
        public static readonly IndexedPropertyPath HomePhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "HomePhone");
        public static readonly IndexedPropertyPath HomePhone2 = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "HomePhone2");
        public static readonly IndexedPropertyPath Isdn = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Isdn");
        public static readonly IndexedPropertyPath MobilePhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "MobilePhone");
        public static readonly IndexedPropertyPath OtherFax = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "OtherFax");
        public static readonly IndexedPropertyPath OtherPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "OtherTelephone");
        public static readonly IndexedPropertyPath Pager = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Pager");
        public static readonly IndexedPropertyPath PrimaryPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "PrimaryPhone");
        public static readonly IndexedPropertyPath RadioPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "RadioPhone");
        public static readonly IndexedPropertyPath Telex = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "Telex");
        public static readonly IndexedPropertyPath TtyTddPhone = new IndexedPropertyPath(IndexedPropertyPathUri.PhoneNumber, "TtyTddPhone");
        /// <summary>
        /// AssistantName through WeddingAnniversary go back to single-string paths, each with the
        /// contacts: prefix.
        /// </summary>
        public static readonly UnindexedPropertyPath AssistantName = new UnindexedPropertyPath("contacts:AssistantName");
        public static readonly UnindexedPropertyPath Birthday = new UnindexedPropertyPath("contacts:Birthday");
        public static readonly UnindexedPropertyPath BusinessHomePage = new UnindexedPropertyPath("contacts:BusinessHomePage");
        public static readonly UnindexedPropertyPath Children = new UnindexedPropertyPath("contacts:Children");
        public static readonly UnindexedPropertyPath Companies = new UnindexedPropertyPath("contacts:Companies");
        public static readonly UnindexedPropertyPath Department = new UnindexedPropertyPath("contacts:Department");
        public static readonly UnindexedPropertyPath Generation = new UnindexedPropertyPath("contacts:Generation");
        /// <summary>
        /// The three instant messenger paths share one URI and are told apart only by the keys
        /// ImAddress1 to ImAddress3.
        /// </summary>
        public static readonly IndexedPropertyPath InstantMessengerAddress1 = new IndexedPropertyPath(IndexedPropertyPathUri.InstantMessengerAddress, "ImAddress1");
        public static readonly IndexedPropertyPath InstantMessengerAddress2 = new IndexedPropertyPath(IndexedPropertyPathUri.InstantMessengerAddress, "ImAddress2");
        public static readonly IndexedPropertyPath InstantMessengerAddress3 = new IndexedPropertyPath(IndexedPropertyPathUri.InstantMessengerAddress, "ImAddress3");
        public static readonly UnindexedPropertyPath JobTitle = new UnindexedPropertyPath("contacts:JobTitle");
        public static readonly UnindexedPropertyPath Manager = new UnindexedPropertyPath("contacts:Manager");
        public static readonly UnindexedPropertyPath Mileage = new UnindexedPropertyPath("contacts:Mileage");
        public static readonly UnindexedPropertyPath OfficeLocation = new UnindexedPropertyPath("contacts:OfficeLocation");
        /// <summary>
        /// SelectedMailingAddress carries contacts:PostalAddressIndex, so code that matches on the
        /// path string will not find the field name in it.
        /// </summary>
        public static readonly UnindexedPropertyPath SelectedMailingAddress = new UnindexedPropertyPath("contacts:PostalAddressIndex");
        public static readonly UnindexedPropertyPath Profession = new UnindexedPropertyPath("contacts:Profession");
        public static readonly UnindexedPropertyPath SpouseName = new UnindexedPropertyPath("contacts:SpouseName");
        public static readonly UnindexedPropertyPath Surname = new UnindexedPropertyPath("contacts:Surname");
        public static readonly UnindexedPropertyPath WeddingAnniversary = new UnindexedPropertyPath("contacts:WeddingAnniversary");
        /// <summary>
        /// These four use the contacts: prefix, like the other fields in this class.
        /// </summary>
        public static readonly UnindexedPropertyPath Alias = new UnindexedPropertyPath("contacts:Alias");
        public static readonly UnindexedPropertyPath DirectoryId = new UnindexedPropertyPath("contacts:DirectoryId");
        public static readonly UnindexedPropertyPath DirectReports = new UnindexedPropertyPath("contacts:DirectReports");
        public static readonly UnindexedPropertyPath ManagerMailbox = new UnindexedPropertyPath("contacts:ManagerMailbox");
        public static readonly UnindexedPropertyPath MSExchangeCertificate = new UnindexedPropertyPath("contacts:MSExchangeCertificate");
        /// <summary>
        /// Notes is the one string path in this class with the item: prefix instead of contacts:,
        /// so it points at item:Body rather than a contacts: field.
        /// </summary>
        public static readonly UnindexedPropertyPath Notes = new UnindexedPropertyPath("item:Body");
        /// <summary>
        /// PhoneticFullName maps to contacts:PhoneticFullName; code that relies on the field name
        /// gets the path string shown here, not one derived from the name.
        /// </summary>
        public static readonly UnindexedPropertyPath PhoneticFullName = new UnindexedPropertyPath("contacts:PhoneticFullName");
        /// <summary>
        /// The phonetic first and last names carry Yomi in their strings while the field names say
        /// Phonetic.
        /// </summary>
        public static readonly UnindexedPropertyPath PhoneticFirstName = new UnindexedPropertyPath("contacts:YomiFirstName");
        public static readonly UnindexedPropertyPath PhoneticLastName = new UnindexedPropertyPath("contacts:YomiLastName");
        public static readonly UnindexedPropertyPath Photo = new UnindexedPropertyPath("contacts:Photo");
        public static readonly UnindexedPropertyPath UserSMIMECertificate = new UnindexedPropertyPath("contacts:UserSMIMECertificate");
        /// <summary>
        /// The three email slots step by 0x10: Email1Address is 0x8083, Email2Address 0x8093 and
        /// Email3Address 0x80a3. Each of the other kinds keeps its low digit across slots the same
        /// way, with DisplayName ending in 4, DisplayAs in 0 and Type in 2.
        /// </summary>
        public static readonly PropertyId Email1Address = new PropertyId(0x8083, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2Address = new PropertyId(0x8093, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3Address = new PropertyId(0x80a3, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email1DisplayName = new PropertyId(0x8084, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2DisplayName = new PropertyId(0x8094, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3DisplayName = new PropertyId(0x80a4, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email1DisplayAs = new PropertyId(0x8080, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2DisplayAs = new PropertyId(0x8090, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3DisplayAs = new PropertyId(0x80a0, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email1Type = new PropertyId(0x8082, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email2Type = new PropertyId(0x8092, StandardPropertySet.Address, MapiPropertyType.String);
        public static readonly PropertyId Email3Type = new PropertyId(0x80a2, StandardPropertySet.Address, MapiPropertyType.String);
        /// <summary>
        /// HasPicture is the only PropertyId in this class typed Boolean; every other one here is
        /// String.
        /// </summary>
        public static readonly PropertyId HasPicture = new PropertyId(0x8015, StandardPropertySet.Address, MapiPropertyType.Boolean);
        /// <summary>
        /// Gender and Title take existing tags from MapiPropertyTag rather than building new ones,
        /// so what they identify is set there, not here.
        /// </summary>
        public static readonly PropertyTag Gender = MapiPropertyTag.PR_GENDER;
        public static readonly PropertyTag Title = MapiPropertyTag.PR_DISPLAY_NAME_PREFIX;

        /// <summary>
        /// Filled once by the static constructor and never handed out directly; AllPropertyPaths
        /// returns copies. All static field initializers, this one included, run before the
        /// constructor body, so every field the constructor adds is already built when it is read.
        /// </summary>
        static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

        /// <summary>
        /// Runs once, before the class is first used. The order is fixed: the base item paths come
        /// first, then the 90 contact paths in declaration order, so callers see item fields before
        /// contact fields. A new field must also be added here, or it will be missing from
        /// AllPropertyPaths.
        /// </summary>
        static ContactPropertyPath()
        {
            // The base list is named through ItemPropertyPath on purpose. The bare name
            // AllPropertyPaths here would resolve to this class's own property, which would copy
            // the still-empty private list and add no base paths at all.
            foreach (PropertyPath path in ItemPropertyPath.AllPropertyPaths)
            {
                allPropertyPaths.Add(path);
            }

            // List.Add does not check for duplicates, so adding the same field twice here would
            // give two entries in every copy returned. Numeric ids and tags go into the same list
            // as string and indexed paths, since each is stored as a PropertyPath.
            allPropertyPaths.Add(FileAs);
            allPropertyPaths.Add(FileAsMapping);
            allPropertyPaths.Add(GivenName);
            allPropertyPaths.Add(Initials);
            allPropertyPaths.Add(MiddleName);
            allPropertyPaths.Add(Nickname);
            allPropertyPaths.Add(CompleteName);
            allPropertyPaths.Add(CompanyName);
            allPropertyPaths.Add(HomeAddress);
            allPropertyPaths.Add(BusinessAddress);
            allPropertyPaths.Add(OtherAddress);
            allPropertyPaths.Add(HomeAddressStreet);
            allPropertyPaths.Add(HomeAddressCity);
            allPropertyPaths.Add(HomeAddressState);
            allPropertyPaths.Add(HomeAddressCountry);
            allPropertyPaths.Add(HomeAddressPostalCode);
            allPropertyPaths.Add(BusinessAddressStreet);
            allPropertyPaths.Add(BusinessAddressCity);
            allPropertyPaths.Add(BusinessAddressState);
            allPropertyPaths.Add(BusinessAddressCountry);
            allPropertyPaths.Add(BusinessAddressPostalCode);
            allPropertyPaths.Add(OtherAddressStreet);
            allPropertyPaths.Add(OtherAddressCity);
            allPropertyPaths.Add(OtherAddressState);
            allPropertyPaths.Add(OtherAddressCountry);
            allPropertyPaths.Add(OtherAddressPostalCode);
            allPropertyPaths.Add(AssistantPhone);
            allPropertyPaths.Add(BusinessFax);
            allPropertyPaths.Add(BusinessPhone);
            allPropertyPaths.Add(BusinessPhone2);
            allPropertyPaths.Add(CallbackPhone);
            allPropertyPaths.Add(CarPhone);
            allPropertyPaths.Add(CompanyPhone);
            allPropertyPaths.Add(HomeFax);
            allPropertyPaths.Add(HomePhone);
            allPropertyPaths.Add(HomePhone2);
            allPropertyPaths.Add(Isdn);
            allPropertyPaths.Add(MobilePhone);
            allPropertyPaths.Add(OtherFax);
            allPropertyPaths.Add(OtherPhone);
            allPropertyPaths.Add(Pager);
            allPropertyPaths.Add(PrimaryPhone);
            allPropertyPaths.Add(RadioPhone);
            allPropertyPaths.Add(Telex);
            allPropertyPaths.Add(TtyTddPhone);
            allPropertyPaths.Add(AssistantName);
            allPropertyPaths.Add(Birthday);
            allPropertyPaths.Add(BusinessHomePage);
            allPropertyPaths.Add(Children);
            allPropertyPaths.Add(Companies);
            allPropertyPaths.Add(Department);
            allPropertyPaths.Add(Generation);
            allPropertyPaths.Add(InstantMessengerAddress1);
            allPropertyPaths.Add(InstantMessengerAddress2);
            allPropertyPaths.Add(InstantMessengerAddress3);
            allPropertyPaths.Add(JobTitle);
            allPropertyPaths.Add(Manager);
            allPropertyPaths.Add(Mileage);
            allPropertyPaths.Add(OfficeLocation);
            allPropertyPaths.Add(SelectedMailingAddress);
            allPropertyPaths.Add(Profession);
            allPropertyPaths.Add(SpouseName);
            allPropertyPaths.Add(Surname);
            allPropertyPaths.Add(WeddingAnniversary);
            allPropertyPaths.Add(Alias);
            allPropertyPaths.Add(DirectoryId);
            allPropertyPaths.Add(DirectReports);
            allPropertyPaths.Add(ManagerMailbox);
            allPropertyPaths.Add(MSExchangeCertificate);
            allPropertyPaths.Add(Notes);
            allPropertyPaths.Add(PhoneticFullName);
            allPropertyPaths.Add(PhoneticFirstName);
            allPropertyPaths.Add(PhoneticLastName);
            allPropertyPaths.Add(Photo);
            allPropertyPaths.Add(UserSMIMECertificate);
            allPropertyPaths.Add(Email1Address);
            allPropertyPaths.Add(Email2Address);
            allPropertyPaths.Add(Email3Address);
            allPropertyPaths.Add(Email1DisplayName);
            allPropertyPaths.Add(Email2DisplayName);
            allPropertyPaths.Add(Email3DisplayName);
            allPropertyPaths.Add(Email1DisplayAs);
            allPropertyPaths.Add(Email2DisplayAs);
            allPropertyPaths.Add(Email3DisplayAs);
            allPropertyPaths.Add(Email1Type);
            allPropertyPaths.Add(Email2Type);
            allPropertyPaths.Add(Email3Type);
            allPropertyPaths.Add(HasPicture);
            allPropertyPaths.Add(Gender);
            allPropertyPaths.Add(Title);
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; nothing in the class
        /// reads instance state.
        /// </summary>
        internal ContactPropertyPath()
        { 
        }

        /// <summary>
        /// Hides the base member of the same name. ContactPropertyPath.AllPropertyPaths gives the
        /// combined list, while ItemPropertyPath.AllPropertyPaths still gives the base one.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {

                // Copies index by index into a new list on every call, so a caller may add, remove
                // or clear entries in the result without changing the shared list. For example,
                // clearing one result still leaves the next call with all base entries plus the 90
                // contact ones. Each call allocates a list of that full size.
                int i = 0;
                IList<PropertyPath> returnList = new List<PropertyPath>();
                while (i < allPropertyPaths.Count)
                {
                    returnList.Add(allPropertyPaths[i]);
                    i++;
                }

                // The result is a writable List whose order matches the private list: base paths
                // first, then FileAs through Title.
                return returnList;
            }
        }
    }
}
