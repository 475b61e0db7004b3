using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>Contains property paths for a persona.</summary>
    public class PersonaPropertyPath
    {
		/// <summary>Defines a path to persona id.</summary>
		public static readonly UnindexedPropertyPath PersonaId = new UnindexedPropertyPath("persona:PersonaId");

		/// <summary>Defines a path to persona type</summary>
		public static readonly UnindexedPropertyPath PersonaType = new UnindexedPropertyPath("persona:PersonaType");

		/// <summary>Defines a path to persona object status.</summary>
		public static readonly UnindexedPropertyPath PersonaObjectStatus = new UnindexedPropertyPath("persona:PersonaObjectStatus");

		/// <summary>Defines a path to persona creation time.</summary>
		public static readonly UnindexedPropertyPath CreationTime = new UnindexedPropertyPath("persona:CreationTime");

		/// <summary>Defines a path to persona display name.</summary>
		public static readonly UnindexedPropertyPath DisplayName = new UnindexedPropertyPath("persona:DisplayName");

		/// <summary>Defines a path to persona file as.</summary>
		public static readonly UnindexedPropertyPath FileAs = new UnindexedPropertyPath("persona:FileAs");

		/// <summary>Defines a path to persona file as id.</summary>
		public static readonly UnindexedPropertyPath FileAsId = new UnindexedPropertyPath("persona:FileAsId");

		/// <summary>Defines a path to persona display name prefix.</summary>
		public static readonly UnindexedPropertyPath DisplayNamePrefix = new UnindexedPropertyPath("persona:DisplayNamePrefix");

		/// <summary>Defines a path to persona given name.</summary>
		public static readonly UnindexedPropertyPath GivenName = new UnindexedPropertyPath("persona:GivenName");

		/// <summary>Defines a path to persona middle name.</summary>
		public static readonly UnindexedPropertyPath MiddleName = new UnindexedPropertyPath("persona:MiddleName");

		/// <summary>Defines a path to persona surname.</summary>
		public static readonly UnindexedPropertyPath Surname = new UnindexedPropertyPath("persona:Surname");

		/// <summary>Defines a path to persona generation.</summary>
		public static readonly UnindexedPropertyPath Generation = new UnindexedPropertyPath("persona:Generation");

		/// <summary>Defines a path to persona nickname.</summary>
		public static readonly UnindexedPropertyPath Nickname = new UnindexedPropertyPath("persona:Nickname");

		/// <summary>Defines a path to persona yomi company name.</summary>
		public static readonly UnindexedPropertyPath YomiCompanyName = new UnindexedPropertyPath("persona:YomiCompanyName");

		/// <summary>Defines a path to persona yomi first name.</summary>
		public static readonly UnindexedPropertyPath YomiFirstName = new UnindexedPropertyPath("persona:YomiFirstName");

		/// <summary>Defines a path to persona yomi last name.</summary>
		public static readonly UnindexedPropertyPath YomiLastName = new UnindexedPropertyPath("persona:YomiLastName");

		/// <summary>Defines a path to persona title.</summary>
		public static readonly UnindexedPropertyPath Title = new UnindexedPropertyPath("persona:Title");

		/// <summary>Defines a path to persona department.</summary>
		public static readonly UnindexedPropertyPath Department = new UnindexedPropertyPath("persona:Department");

		/// <summary>Defines a path to persona company name.</summary>
		public static readonly UnindexedPropertyPath CompanyName = new UnindexedPropertyPath("persona:CompanyName");

		/// <summary>Defines a path to persona email address.</summary>
		public static readonly UnindexedPropertyPath EmailAddress = new UnindexedPropertyPath("persona:EmailAddress");

		/// <summary>Defines a path to persona email addresses.</summary>
		public static readonly UnindexedPropertyPath EmailAddresses = new UnindexedPropertyPath("persona:EmailAddresses");

		/// <summary>Defines a path to persona phone number.</summary>
		public static readonly UnindexedPropertyPath PhoneNumber = new UnindexedPropertyPath("persona:PhoneNumber");

		/// <summary>Defines a path to persona im address.</summary>
		public static readonly UnindexedPropertyPath ImAddress = new UnindexedPropertyPath("persona:ImAddress");

		/// <summary>Defines a path to persona home city.</summary>
		public static readonly UnindexedPropertyPath HomeCity = new UnindexedPropertyPath("persona:HomeCity");

		/// <summary>Defines a path to persona work city.</summary>
		public static readonly UnindexedPropertyPath WorkCity = new UnindexedPropertyPath("persona:WorkCity");

		/// <summary>Defines a path to persona relevance score.</summary>
		public static readonly UnindexedPropertyPath RelevanceScore = new UnindexedPropertyPath("persona:RelevanceScore");

		/// <summary>Defines a path to persona folder ids.</summary>
		public static readonly UnindexedPropertyPath FolderIds = new UnindexedPropertyPath("persona:FolderIds");

		/// <summary>Defines a path to persona attributions.</summary>
		public static readonly UnindexedPropertyPath Attributions = new UnindexedPropertyPath("persona:Attributions");

		/// <summary>Defines a path to persona display names.</summary>
		public static readonly UnindexedPropertyPath DisplayNames = new UnindexedPropertyPath("persona:DisplayNames");

		/// <summary>Defines a path to persona file as collection.</summary>
		public static readonly UnindexedPropertyPath FileAses = new UnindexedPropertyPath("persona:FileAses");

		/// <summary>Defines a path to persona file as id collection.</summary>
		public static readonly UnindexedPropertyPath FileAsIds = new UnindexedPropertyPath("persona:FileAsIds");

		/// <summary>Defines a path to persona display name prefixes.</summary>
		public static readonly UnindexedPropertyPath DisplayNamePrefixes = new UnindexedPropertyPath("persona:DisplayNamePrefixes");

		/// <summary>Defines a path to persona given names.</summary>
		public static readonly UnindexedPropertyPath GivenNames = new UnindexedPropertyPath("persona:GivenNames");

		/// <summary>Defines a path to persona middle names.</summary>
		public static readonly UnindexedPropertyPath MiddleNames = new UnindexedPropertyPath("persona:MiddleNames");

		/// <summary>Defines a path to persona surnames.</summary>
		public static readonly UnindexedPropertyPath Surnames = new UnindexedPropertyPath("persona:Surnames");

		/// <summary>Defines a path to persona generations.</summary>
		public static readonly UnindexedPropertyPath Generations = new UnindexedPropertyPath("persona:Generations");

		/// <summary>Defines a path to persona nicknames.</summary>
		public static readonly UnindexedPropertyPath Nicknames = new UnindexedPropertyPath("persona:Nicknames");

		/// <summary>Defines a path to persona initials.</summary>
		public static readonly UnindexedPropertyPath Initials = new UnindexedPropertyPath("persona:Initials");

		/// <summary>Defines a path to persona yomi company names.</summary>
		public static readonly UnindexedPropertyPath YomiCompanyNames = new UnindexedPropertyPath("persona:YomiCompanyNames");

		/// <summary>Defines a path to persona yomi first names.</summary>
		public static readonly UnindexedPropertyPath YomiFirstNames = new UnindexedPropertyPath("persona:YomiFirstNames");

		/// <summary>Defines a path to persona yomi last names.</summary>
		public static readonly UnindexedPropertyPath YomiLastNames = new UnindexedPropertyPath("persona:YomiLastNames");

		/// <summary>Defines a path to persona business phone numbers.</summary>
		public static readonly UnindexedPropertyPath BusinessPhoneNumbers = new UnindexedPropertyPath("persona:BusinessPhoneNumbers");

		/// <summary>Defines a path to persona business phone numbers 2 collection.</summary>
		public static readonly UnindexedPropertyPath BusinessPhoneNumbers2 = new UnindexedPropertyPath("persona:BusinessPhoneNumbers2");

		/// <summary>Defines a path to persona home phones.</summary>
		public static readonly UnindexedPropertyPath HomePhones = new UnindexedPropertyPath("persona:HomePhones");

		/// <summary>Defines a path to persona home phones 2 collection.</summary>
		public static readonly UnindexedPropertyPath HomePhones2 = new UnindexedPropertyPath("persona:HomePhones2");

		/// <summary>Defines a path to persona mobile phones.</summary>
		public static readonly UnindexedPropertyPath MobilePhones = new UnindexedPropertyPath("persona:MobilePhones");

		/// <summary>Defines a path to persona mobile phones 2 collection.</summary>
		public static readonly UnindexedPropertyPath MobilePhones2 = new UnindexedPropertyPath("persona:MobilePhones2");

		/// <summary>Defines a path to persona assistant phone number.</summary>
		public static readonly UnindexedPropertyPath AssistantPhoneNumbers = new UnindexedPropertyPath("persona:AssistantPhoneNumbers");

		/// <summary>Defines a path to persona callback phones.</summary>
		public static readonly UnindexedPropertyPath CallbackPhones = new UnindexedPropertyPath("persona:CallbackPhones");

		/// <summary>Defines a path to persona car phone number.</summary>
		public static readonly UnindexedPropertyPath CarPhones = new UnindexedPropertyPath("persona:CarPhones");

		/// <summary>Defines a path to persona home faxes.</summary>
		public static readonly UnindexedPropertyPath HomeFaxes = new UnindexedPropertyPath("persona:HomeFaxes");

		/// <summary>Defines a path to persona organizational main phones.</summary>
		public static readonly UnindexedPropertyPath OrganizationMainPhones = new UnindexedPropertyPath("persona:OrganizationMainPhones");

		/// <summary>Defines a path to persona OtherFaxes.</summary>
		public static readonly UnindexedPropertyPath OtherFaxes = new UnindexedPropertyPath("persona:OtherFaxes");

		/// <summary>Defines a path to persona other telephones.</summary>
		public static readonly UnindexedPropertyPath OtherTelephones = new UnindexedPropertyPath("persona:OtherTelephones");

		/// <summary>Defines a path to persona other phones 2 collection.</summary>
		public static readonly UnindexedPropertyPath OtherPhones2 = new UnindexedPropertyPath("persona:OtherPhones2");

		/// <summary>Defines a path to persona pagers.</summary>
		public static readonly UnindexedPropertyPath Pagers = new UnindexedPropertyPath("persona:Pagers");

		/// <summary>Defines a path to persona radio phones.</summary>
		public static readonly UnindexedPropertyPath RadioPhones = new UnindexedPropertyPath("persona:RadioPhones");

		/// <summary>Defines a path to persona telex numbers.</summary>
		public static readonly UnindexedPropertyPath TelexNumbers = new UnindexedPropertyPath("persona:TelexNumbers");

		/// <summary>Defines a path to persona work faxes.</summary>
		public static readonly UnindexedPropertyPath WorkFaxes = new UnindexedPropertyPath("persona:WorkFaxes");

		/// <summary>Defines a path to persona email address 1.</summary>
		public static readonly UnindexedPropertyPath Emails1 = new UnindexedPropertyPath("persona:Emails1");

		/// <summary>Defines a path to persona email address 2.</summary>
		public static readonly UnindexedPropertyPath Emails2 = new UnindexedPropertyPath("persona:Emails2");

		/// <summary>Defines a path to persona email address 3.</summary>
		public static readonly UnindexedPropertyPath Emails3 = new UnindexedPropertyPath("persona:Emails3");

		/// <summary>Defines a path to persona business home pages.</summary>
		public static readonly UnindexedPropertyPath BusinessHomePages = new UnindexedPropertyPath("persona:BusinessHomePages");

		/// <summary>Defines a path to persona personal home pages.</summary>
		public static readonly UnindexedPropertyPath PersonalHomePages = new UnindexedPropertyPath("persona:PersonalHomePages");

		/// <summary>Defines a path to persona office locations.</summary>
		public static readonly UnindexedPropertyPath OfficeLocations = new UnindexedPropertyPath("persona:OfficeLocations");

		/// <summary>Defines a path to persona im addresses.</summary>
		public static readonly UnindexedPropertyPath ImAddresses = new UnindexedPropertyPath("persona:ImAddresses");

		/// <summary>Defines a path to persona im addresses 2.</summary>
		public static readonly UnindexedPropertyPath ImAddresses2 = new UnindexedPropertyPath("persona:ImAddresses2");

		/// <summary>Defines a path to persona im addresses 3.</summary>
		public static readonly UnindexedPropertyPath ImAddresses3 = new UnindexedPropertyPath("persona:ImAddresses3");

		/// <summary>Defines a path to persona business addresses.</summary>
		public static readonly UnindexedPropertyPath BusinessAddresses = new UnindexedPropertyPath("persona:BusinessAddresses");

		/// <summary>Defines a path to persona home addresses.</summary>
		public static readonly UnindexedPropertyPath HomeAddresses = new UnindexedPropertyPath("persona:HomeAddresses");

		/// <summary>Defines a path to persona other addresses.</summary>
		public static readonly UnindexedPropertyPath OtherAddresses = new UnindexedPropertyPath("persona:OtherAddresses");

		/// <summary>Defines a path to persona titles.</summary>
		public static readonly UnindexedPropertyPath Titles = new UnindexedPropertyPath("persona:Titles");

		/// <summary>Defines a path to persona departments.</summary>
		public static readonly UnindexedPropertyPath Departments = new UnindexedPropertyPath("persona:Departments");

		/// <summary>Defines a path to persona company names.</summary>
		public static readonly UnindexedPropertyPath CompanyNames = new UnindexedPropertyPath("persona:CompanyNames");

		/// <summary>Defines a path to persona managers.</summary>
		public static readonly UnindexedPropertyPath Managers = new UnindexedPropertyPath("persona:Managers");

		/// <summary>Defines a path to persona assistant names.</summary>
		public static readonly UnindexedPropertyPath AssistantNames = new UnindexedPropertyPath("persona:AssistantNames");

		/// <summary>Defines a path to persona professions.</summary>
		public static readonly UnindexedPropertyPath Professions = new UnindexedPropertyPath("persona:Professions");

		/// <summary>Defines a path to persona spouse names.</summary>
		public static readonly UnindexedPropertyPath SpouseNames = new UnindexedPropertyPath("persona:SpouseNames");

		/// <summary>Defines a path to persona children.</summary>
		public static readonly UnindexedPropertyPath Children = new UnindexedPropertyPath("persona:Children");

		/// <summary>Defines a path to persona schools.</summary>
		public static readonly UnindexedPropertyPath Schools = new UnindexedPropertyPath("persona:Schools");

		/// <summary>Defines a path to persona hobbies.</summary>
		public static readonly UnindexedPropertyPath Hobbies = new UnindexedPropertyPath("persona:Hobbies");

		/// <summary>Defines a path to persona wedding anniversaries.</summary>
		public static readonly UnindexedPropertyPath WeddingAnniversaries = new UnindexedPropertyPath("persona:WeddingAnniversaries");

		/// <summary>Defines a path to persona birthdays.</summary>
		public static readonly UnindexedPropertyPath Birthdays = new UnindexedPropertyPath("persona:Birthdays");

		/// <summary>Defines a path to persona locations.</summary>
		public static readonly UnindexedPropertyPath Locations = new UnindexedPropertyPath("persona:Locations");

		/// <summary>Defines a path to persona extended properties.</summary>
		public static readonly UnindexedPropertyPath ExtendedProperties = new UnindexedPropertyPath("persona:ExtendedProperties");

		/// <summary>
		/// This holds only the paths treated as defaults. Every other field in this class is
		/// requested explicitly through PersonaShape.PropertyPaths.
		/// </summary>
		private static IList<PropertyPath> defaultPropertyPaths;
		
		/// <summary>
		/// The static field initializers above run before this body, so PersonaId and PersonaType
		/// are already assigned when they are added.
		/// </summary>
		static PersonaPropertyPath()
		{
			defaultPropertyPaths = new List<PropertyPath>();
			// PersonaId and PersonaType are the only defaults. AllPropertyPaths returns exactly
			// these two, in this order.
			defaultPropertyPaths.Add(PersonaId);
			defaultPropertyPaths.Add(PersonaType);
		}

		/// <summary>
		/// The constructor is internal, so outside the assembly this class serves only as a holder
		/// of static paths.
		/// </summary>
		internal PersonaPropertyPath()
		{
		}

		/// <summary>Gets list of all properties.</summary>
		public static IList<PropertyPath> AllPropertyPaths
		{
			// The getter returns the default paths, PersonaId and PersonaType, not every path
			// declared above. A new list is built on each call.
			get
			{
				// Copying into a fresh list means a caller that adds to or clears the result
				// cannot change defaultPropertyPaths or what later callers get.
				IList<PropertyPath> propertyPaths = new List<PropertyPath>();
				for (int i = 0; i < defaultPropertyPaths.Count; i++)
				{
					// The same path instances are shared. Only the list is new, not its elements.
					propertyPaths.Add(defaultPropertyPaths[i]);
				}

				return propertyPaths;
			}
		}
	}
}
