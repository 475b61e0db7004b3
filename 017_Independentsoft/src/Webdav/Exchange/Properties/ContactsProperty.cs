/*
 * Defines one shared, read-only PropertyName for each contact field, each built from a fixed local
 * name and Constants.ContactsNamespace, so callers can pass these fields instead of spelling names
 * and namespaces by hand. The values are created once, when the class is first used, and every
 * caller reuses them. Field names and local names often differ, so the string passed to the
 * constructor, not the field name, identifies the property.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    /// <summary>
    /// Holds only static fields, so creating an instance gives access to no extra state.
    /// </summary>
    public class ContactsProperty
    {
        /// <summary>
        /// Each field pairs an exact local name with the contacts namespace constant; XML names are
        /// case-sensitive, so the casing in each string, such as Bday or Cn, must be kept as
        /// written.
        /// </summary>
        public static readonly PropertyName Account = new PropertyName("Account", Constants.ContactsNamespace); 
        /// <summary>
        /// The local name carried here is AuthorSubmitted, so that is the element name under the
        /// contacts namespace that OriginalAuthor stands for.
        /// </summary>
        public static readonly PropertyName OriginalAuthor = new PropertyName("AuthorSubmitted", Constants.ContactsNamespace);
        /// <summary>
        /// The local name is the short form Bday; a property written as Birthday under this
        /// namespace would be a different name.
        /// </summary>
        public static readonly PropertyName Birthday = new PropertyName("Bday", Constants.ContactsNamespace);
        public static readonly PropertyName BillingInformation = new PropertyName("Billing", Constants.ContactsNamespace);
        
        public static readonly PropertyName BusinessHomePage = new PropertyName("BusinessHomePage", Constants.ContactsNamespace);
        /// <summary>
        /// Carries the local name CompanyMainPhone; renaming the field leaves that name unchanged,
        /// while editing the string changes the property for every user of WorkCountryCode.
        /// </summary>
        public static readonly PropertyName WorkCountryCode = new PropertyName("CompanyMainPhone", Constants.ContactsNamespace);
        /// <summary>
        /// Carries the local name CompanyTelephoneNumber, a different property from the
        /// CompanyMainPhone on the line above.
        /// </summary>
        public static readonly PropertyName CallbackPhone = new PropertyName("CompanyTelephoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName ChildrensNames = new PropertyName("Children", Constants.ContactsNamespace);
        /// <summary>
        /// Cn is the local name, with a capital C and a lowercase n; SecretaryCn and SpouseCn
        /// further down use the same short suffix.
        /// </summary>
        public static readonly PropertyName CommonName = new PropertyName("Cn", Constants.ContactsNamespace);
        public static readonly PropertyName WorkCountry = new PropertyName("CountryOrRegion", Constants.ContactsNamespace);
        /// <summary>
        /// Carries the local name DefaultPostalAddressIndex, which is the name to search for when
        /// tracing this field's property in requests or stored data.
        /// </summary>
        public static readonly PropertyName ComputerNetworkName = new PropertyName("DefaultPostalAddressIndex", Constants.ContactsNamespace);
        public static readonly PropertyName CustomerID = new PropertyName("CustomerId", Constants.ContactsNamespace);
        public static readonly PropertyName Department = new PropertyName("Department", Constants.ContactsNamespace);
        /// <summary>
        /// Carries DistinguishedUser as its local name.
        /// </summary>
        public static readonly PropertyName DistinguishedName = new PropertyName("DistinguishedUser", Constants.ContactsNamespace);
        /// <summary>
        /// Email1, Email2 and Email3 differ only in the digit inside the local name, so each one is
        /// a separate property under the same namespace.
        /// </summary>
        public static readonly PropertyName Email1 = new PropertyName("Email1EmailAddress", Constants.ContactsNamespace);
        public static readonly PropertyName Email2 = new PropertyName("Email2EmailAddress", Constants.ContactsNamespace);
        public static readonly PropertyName Email3 = new PropertyName("Email3EmailAddress", Constants.ContactsNamespace);
        /// <summary>
        /// EmployeeNumber carries the local name EmployeeId.
        /// </summary>
        public static readonly PropertyName EmployeeNumber = new PropertyName("EmployeeId", Constants.ContactsNamespace);
        public static readonly PropertyName WorkFax = new PropertyName("FaxNumber", Constants.ContactsNamespace);
        public static readonly PropertyName FileAs = new PropertyName("FileAs", Constants.ContactsNamespace);
        /// <summary>
        /// FileAsID carries FileAsMapping, a separate property from the FileAs on the line above.
        /// </summary>
        public static readonly PropertyName FileAsID = new PropertyName("FileAsMapping", Constants.ContactsNamespace);
        public static readonly PropertyName FtpSite = new PropertyName("FtpSite", Constants.ContactsNamespace);
        public static readonly PropertyName Gender = new PropertyName("Gender", Constants.ContactsNamespace);
        public static readonly PropertyName FirstName = new PropertyName("GivenName", Constants.ContactsNamespace);
        public static readonly PropertyName GovernmentID = new PropertyName("GovernmentIdNumber", Constants.ContactsNamespace);
        public static readonly PropertyName Hobbies = new PropertyName("Hobbies", Constants.ContactsNamespace);
        public static readonly PropertyName HomeCity = new PropertyName("HomeCity", Constants.ContactsNamespace);
        public static readonly PropertyName HomeCountry = new PropertyName("HomeCountry", Constants.ContactsNamespace);
        public static readonly PropertyName HomeFax = new PropertyName("HomeFax", Constants.ContactsNamespace);
        public static readonly PropertyName HomeLatitude = new PropertyName("HomeLatitude", Constants.ContactsNamespace);
        public static readonly PropertyName HomeLongitude = new PropertyName("HomeLongitude", Constants.ContactsNamespace);
        public static readonly PropertyName HomePhone = new PropertyName("HomeTelephoneNumber", Constants.ContactsNamespace);
        /// <summary>
        /// The local name is Home2Phone, with the digit in the middle, unlike
        /// OfficeTelephoneNumber2 and TelephoneNumber2 further down, where the digit comes last.
        /// </summary>
        public static readonly PropertyName HomePhone2 = new PropertyName("Home2Phone", Constants.ContactsNamespace);
        public static readonly PropertyName HomePostalAddress = new PropertyName("HomePostalAddress", Constants.ContactsNamespace);
        public static readonly PropertyName HomePostalCode = new PropertyName("HomePostalCode", Constants.ContactsNamespace);
        /// <summary>
        /// Carries the local name HomeSts.
        /// </summary>
        public static readonly PropertyName HomePostOfficeBox = new PropertyName("HomeSts", Constants.ContactsNamespace);
        public static readonly PropertyName HomeState = new PropertyName("HomeState", Constants.ContactsNamespace);
        public static readonly PropertyName HomeStreet = new PropertyName("HomeStreet", Constants.ContactsNamespace);
        /// <summary>
        /// HomeTimezone has a lowercase z, and OtherTimezone further down spells it the same way.
        /// </summary>
        public static readonly PropertyName HomeTimeZone = new PropertyName("HomeTimezone", Constants.ContactsNamespace);
        public static readonly PropertyName Initials = new PropertyName("Initials", Constants.ContactsNamespace);
        public static readonly PropertyName InternationalISDNNumber = new PropertyName("InternationalIsdn", Constants.ContactsNamespace);
        /// <summary>
        /// Carries the local name OrganizationLocation, while WorkCountry above carries
        /// CountryOrRegion.
        /// </summary>
        public static readonly PropertyName WorkCity = new PropertyName("OrganizationLocation", Constants.ContactsNamespace);
        public static readonly PropertyName Language = new PropertyName("Language", Constants.ContactsNamespace);
        public static readonly PropertyName Location = new PropertyName("Location", Constants.ContactsNamespace);
        public static readonly PropertyName MailingAddressID = new PropertyName("MailingAddressId", Constants.ContactsNamespace);
        /// <summary>
        /// The Mailing fields share the prefix MailingAddress in their local names, followed by
        /// Location, OrRegion, PostalAddress, PostalCode, PostOfficeBox, State or StreetAddress.
        /// </summary>
        public static readonly PropertyName MailingCity = new PropertyName("MailingAddressLocation", Constants.ContactsNamespace);
        public static readonly PropertyName MailingCountry = new PropertyName("MailingAddressOrRegion", Constants.ContactsNamespace);
        public static readonly PropertyName MailingPostalAddress = new PropertyName("MailingAddressPostalAddress", Constants.ContactsNamespace);
        public static readonly PropertyName MailingPostalCode = new PropertyName("MailingAddressPostalCode", Constants.ContactsNamespace);
        public static readonly PropertyName MailingPostOfficeBox = new PropertyName("MailingAddressPostOfficeBox", Constants.ContactsNamespace);
        public static readonly PropertyName MailingState = new PropertyName("MailingAddressState", Constants.ContactsNamespace);
        public static readonly PropertyName MailingStreet = new PropertyName("MailingAddressStreetAddress", Constants.ContactsNamespace);
        public static readonly PropertyName Manager = new PropertyName("Manager", Constants.ContactsNamespace);
        public static readonly PropertyName MapUrl = new PropertyName("MapUrl", Constants.ContactsNamespace);
        /// <summary>
        /// This Members is in the contacts namespace with a capital M;
        /// DistributionListProperty.Members uses a lowercase members in the Exchange namespace, so
        /// the two name different properties.
        /// </summary>
        public static readonly PropertyName Members = new PropertyName("Members", Constants.ContactsNamespace);
        public static readonly PropertyName MiddleName = new PropertyName("MiddleName", Constants.ContactsNamespace);
        public static readonly PropertyName MobilePhone = new PropertyName("MobileTelephoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName NameSuffix = new PropertyName("NameSuffix", Constants.ContactsNamespace);
        public static readonly PropertyName NickName = new PropertyName("NickName", Constants.ContactsNamespace);        
        /// <summary>
        /// OrganizationName carries the plural local name Organizations.
        /// </summary>
        public static readonly PropertyName OrganizationName = new PropertyName("Organizations", Constants.ContactsNamespace); 
        /// <summary>
        /// OfficePhone2 is declared before OfficePhone, and the order has no effect, since each
        /// initializer stands alone.
        /// </summary>
        public static readonly PropertyName OfficePhone2 = new PropertyName("OfficeTelephoneNumber2", Constants.ContactsNamespace);
        public static readonly PropertyName OfficePhone = new PropertyName("OfficeTelephoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName OrganizationMainPhone = new PropertyName("OrgMainTelephoneNumber", Constants.ContactsNamespace);
        /// <summary>
        /// The Other address fields follow two patterns: City, Country, CountryCode and
        /// PostOfficeBox use the OtherAddress prefix, while PostalAddress, PostalCode, State and
        /// Street use plain Other.
        /// </summary>
        public static readonly PropertyName OtherCity = new PropertyName("OtherAddressLocation", Constants.ContactsNamespace);
        public static readonly PropertyName OtherCountry = new PropertyName("OtherAddressOrRegion", Constants.ContactsNamespace);
        public static readonly PropertyName OtherCountryCode = new PropertyName("OtherAddressCountryCode", Constants.ContactsNamespace);
        public static readonly PropertyName OtherFax = new PropertyName("OtherFaxNumber", Constants.ContactsNamespace);
        public static readonly PropertyName OtherMobile = new PropertyName("OtherMobileTelephoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName OtherPager = new PropertyName("OtherPager", Constants.ContactsNamespace);
        public static readonly PropertyName OtherPostalAddress = new PropertyName("OtherPostalAddress", Constants.ContactsNamespace);
        public static readonly PropertyName OtherPostalCode = new PropertyName("OtherPostalCode", Constants.ContactsNamespace);
        public static readonly PropertyName OtherPostOfficeBox = new PropertyName("OtherAddressPostOfficeBox", Constants.ContactsNamespace);
        public static readonly PropertyName OtherState = new PropertyName("OtherState", Constants.ContactsNamespace);
        public static readonly PropertyName OtherStreet = new PropertyName("OtherStreet", Constants.ContactsNamespace);
        public static readonly PropertyName OtherPhone = new PropertyName("OtherTelephoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName OtherTimeZone = new PropertyName("OtherTimezone", Constants.ContactsNamespace);
        public static readonly PropertyName Pager = new PropertyName("Pager", Constants.ContactsNamespace);
        public static readonly PropertyName PersonalHomePage = new PropertyName("PersonalHomePage", Constants.ContactsNamespace);
        public static readonly PropertyName PersonalTitle = new PropertyName("PersonalTitle", Constants.ContactsNamespace);
        public static readonly PropertyName PostalCode = new PropertyName("PostalCode", Constants.ContactsNamespace);
        public static readonly PropertyName PostOfficeBox = new PropertyName("PostOfficeBox", Constants.ContactsNamespace);
        public static readonly PropertyName Profession = new PropertyName("Profession", Constants.ContactsNamespace);
        public static readonly PropertyName ProxyAddresses = new PropertyName("ProxyAddresses", Constants.ContactsNamespace);
        public static readonly PropertyName ReferredBy = new PropertyName("ReferredBy", Constants.ContactsNamespace);
        public static readonly PropertyName RoomNumber = new PropertyName("RoomNumber", Constants.ContactsNamespace);
        public static readonly PropertyName Secretary = new PropertyName("Secretary", Constants.ContactsNamespace);
        public static readonly PropertyName SecretaryCommonName = new PropertyName("SecretaryCn", Constants.ContactsNamespace);
        public static readonly PropertyName SecretaryPhone = new PropertyName("SecretaryPhone", Constants.ContactsNamespace);
        public static readonly PropertyName SecretaryUrl = new PropertyName("SecretaryUrl", Constants.ContactsNamespace);
        /// <summary>
        /// FirstName and LastName carry GivenName and Surname, so here too the field names and
        /// local names differ.
        /// </summary>
        public static readonly PropertyName LastName = new PropertyName("Surname", Constants.ContactsNamespace);
        public static readonly PropertyName SourceUrl = new PropertyName("SourceUrl", Constants.ContactsNamespace);
        public static readonly PropertyName SpouseCommonName = new PropertyName("SpouseCn", Constants.ContactsNamespace);
        public static readonly PropertyName State = new PropertyName("State", Constants.ContactsNamespace);
        public static readonly PropertyName Street = new PropertyName("Street", Constants.ContactsNamespace);
        /// <summary>
        /// SubmissionContLength carries the local name SubmissionsAllowed.
        /// </summary>
        public static readonly PropertyName SubmissionContLength = new PropertyName("SubmissionsAllowed", Constants.ContactsNamespace);
        public static readonly PropertyName TelephoneNumber = new PropertyName("TelephoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName TelephoneNumber2 = new PropertyName("TelephoneNumber2", Constants.ContactsNamespace);
        public static readonly PropertyName TelexNumber = new PropertyName("TelexNumber", Constants.ContactsNamespace);
        public static readonly PropertyName Title = new PropertyName("Title", Constants.ContactsNamespace);
        /// <summary>
        /// The field is Ttytddphone and the local name is TtytddPhoneNumber; both are used as
        /// spelled.
        /// </summary>
        public static readonly PropertyName Ttytddphone = new PropertyName("TtytddPhoneNumber", Constants.ContactsNamespace);
        public static readonly PropertyName UnAuthOrig = new PropertyName("UnAuthOrig", Constants.ContactsNamespace);
        public static readonly PropertyName UserCertificate = new PropertyName("UserCertificate", Constants.ContactsNamespace);
        /// <summary>
        /// Weddinganniversary keeps the lowercase a; WeddingAnniversary would be a different XML
        /// name.
        /// </summary>
        public static readonly PropertyName WeddingAnniversary = new PropertyName("Weddinganniversary", Constants.ContactsNamespace);
        /// <summary>
        /// This is the last field; to add a property, add another static readonly field in the same
        /// form, since nothing here builds the set from data.
        /// </summary>
        public static readonly PropertyName WorkAddress = new PropertyName("WorkAddress", Constants.ContactsNamespace);
    }
}
