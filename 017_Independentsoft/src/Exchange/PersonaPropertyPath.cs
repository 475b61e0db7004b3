/*
 * Defines a fixed catalog of 85 persona property paths as shared static UnindexedPropertyPath
 * instances, each built from "persona:" followed by the same name as its field. The static
 * constructor gathers every one of these instances, in declaration order, into the private
 * allPaths list, and AllPropertyPaths hands out a fresh copy of that list on each read. Callers
 * pick single fields to name individual properties, or take AllPropertyPaths to name the whole
 * set, for example when building a PersonaShape. Because the list is filled by hand, a field
 * declared here but not added in the static constructor would be reachable by name yet missing
 * from AllPropertyPaths.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Acts only as a holder for static members; an instance carries no fields of its own.
    /// </summary>
    public class PersonaPropertyPath
    {
        /// <summary>
        /// Identity and status paths come first; PersonaId is index 0 of AllPropertyPaths because
        /// it is both declared and added first.
        /// </summary>
        public static readonly UnindexedPropertyPath PersonaId = new UnindexedPropertyPath("persona:PersonaId");
        public static readonly UnindexedPropertyPath PersonaType = new UnindexedPropertyPath("persona:PersonaType");
        public static readonly UnindexedPropertyPath PersonaObjectStatus = new UnindexedPropertyPath("persona:PersonaObjectStatus");
        public static readonly UnindexedPropertyPath CreationTime = new UnindexedPropertyPath("persona:CreationTime");
        /// <summary>
        /// Single-valued name paths follow; most have a plural counterpart further down, such as
        /// DisplayName here and DisplayNames below, and each pair uses two different strings, so
        /// they are two separate entries in AllPropertyPaths.
        /// </summary>
        public static readonly UnindexedPropertyPath DisplayName = new UnindexedPropertyPath("persona:DisplayName");
        public static readonly UnindexedPropertyPath FileAs = new UnindexedPropertyPath("persona:FileAs");
        public static readonly UnindexedPropertyPath FileAsId = new UnindexedPropertyPath("persona:FileAsId");
        public static readonly UnindexedPropertyPath DisplayNamePrefix = new UnindexedPropertyPath("persona:DisplayNamePrefix");
        public static readonly UnindexedPropertyPath GivenName = new UnindexedPropertyPath("persona:GivenName");
        public static readonly UnindexedPropertyPath MiddleName = new UnindexedPropertyPath("persona:MiddleName");
        public static readonly UnindexedPropertyPath Surname = new UnindexedPropertyPath("persona:Surname");
        public static readonly UnindexedPropertyPath Generation = new UnindexedPropertyPath("persona:Generation");
        public static readonly UnindexedPropertyPath Nickname = new UnindexedPropertyPath("persona:Nickname");
        public static readonly UnindexedPropertyPath YomiCompanyName = new UnindexedPropertyPath("persona:YomiCompanyName");
        public static readonly UnindexedPropertyPath YomiFirstName = new UnindexedPropertyPath("persona:YomiFirstName");
        public static readonly UnindexedPropertyPath YomiLastName = new UnindexedPropertyPath("persona:YomiLastName");
        public static readonly UnindexedPropertyPath Title = new UnindexedPropertyPath("persona:Title");
        public static readonly UnindexedPropertyPath Department = new UnindexedPropertyPath("persona:Department");
        public static readonly UnindexedPropertyPath CompanyName = new UnindexedPropertyPath("persona:CompanyName");
        /// <summary>
        /// EmailAddress and EmailAddresses differ only by the trailing s, yet they are separate
        /// entries, so mixing them up selects a different path.
        /// </summary>
        public static readonly UnindexedPropertyPath EmailAddress = new UnindexedPropertyPath("persona:EmailAddress");       
        public static readonly UnindexedPropertyPath EmailAddresses = new UnindexedPropertyPath("persona:EmailAddresses");
        /// <summary>
        /// PhoneNumber is the only single phone path; the typed phone collections from
        /// BusinessPhoneNumbers to WorkFaxes have no singular forms in this class.
        /// </summary>
        public static readonly UnindexedPropertyPath PhoneNumber = new UnindexedPropertyPath("persona:PhoneNumber");
        public static readonly UnindexedPropertyPath ImAddress = new UnindexedPropertyPath("persona:ImAddress");
        /// <summary>
        /// HomeCity and WorkCity have no plural counterparts; address collections appear later as
        /// BusinessAddresses, HomeAddresses and OtherAddresses.
        /// </summary>
        public static readonly UnindexedPropertyPath HomeCity = new UnindexedPropertyPath("persona:HomeCity");
        public static readonly UnindexedPropertyPath WorkCity = new UnindexedPropertyPath("persona:WorkCity");
        public static readonly UnindexedPropertyPath RelevanceScore = new UnindexedPropertyPath("persona:RelevanceScore");
        public static readonly UnindexedPropertyPath FolderIds = new UnindexedPropertyPath("persona:FolderIds");
        public static readonly UnindexedPropertyPath Attributions = new UnindexedPropertyPath("persona:Attributions");
        /// <summary>
        /// From DisplayNames onward the paths are mostly plural collection names, many mirroring a
        /// singular path declared above.
        /// </summary>
        public static readonly UnindexedPropertyPath DisplayNames = new UnindexedPropertyPath("persona:DisplayNames");
        public static readonly UnindexedPropertyPath FileAses = new UnindexedPropertyPath("persona:FileAses");
        public static readonly UnindexedPropertyPath FileAsIds = new UnindexedPropertyPath("persona:FileAsIds");
        public static readonly UnindexedPropertyPath DisplayNamePrefixes = new UnindexedPropertyPath("persona:DisplayNamePrefixes");
        public static readonly UnindexedPropertyPath GivenNames = new UnindexedPropertyPath("persona:GivenNames");
        public static readonly UnindexedPropertyPath MiddleNames = new UnindexedPropertyPath("persona:MiddleNames");
        public static readonly UnindexedPropertyPath Surnames = new UnindexedPropertyPath("persona:Surnames");
        public static readonly UnindexedPropertyPath Generations = new UnindexedPropertyPath("persona:Generations");
        public static readonly UnindexedPropertyPath Nicknames = new UnindexedPropertyPath("persona:Nicknames");
        /// <summary>
        /// Initials has no singular form declared here, so nothing above pairs with it.
        /// </summary>
        public static readonly UnindexedPropertyPath Initials = new UnindexedPropertyPath("persona:Initials");
        public static readonly UnindexedPropertyPath YomiCompanyNames = new UnindexedPropertyPath("persona:YomiCompanyNames");
        public static readonly UnindexedPropertyPath YomiFirstNames = new UnindexedPropertyPath("persona:YomiFirstNames");
        public static readonly UnindexedPropertyPath YomiLastNames = new UnindexedPropertyPath("persona:YomiLastNames");
        public static readonly UnindexedPropertyPath BusinessPhoneNumbers = new UnindexedPropertyPath("persona:BusinessPhoneNumbers");
        /// <summary>
        /// The numeric suffix is part of the path string itself: BusinessPhoneNumbers2 is built
        /// from "persona:BusinessPhoneNumbers2", a separate entry from BusinessPhoneNumbers rather
        /// than an index into it.
        /// </summary>
        public static readonly UnindexedPropertyPath BusinessPhoneNumbers2 = new UnindexedPropertyPath("persona:BusinessPhoneNumbers2");
        public static readonly UnindexedPropertyPath HomePhones = new UnindexedPropertyPath("persona:HomePhones");
        public static readonly UnindexedPropertyPath HomePhones2 = new UnindexedPropertyPath("persona:HomePhones2");
        public static readonly UnindexedPropertyPath MobilePhones = new UnindexedPropertyPath("persona:MobilePhones");
        public static readonly UnindexedPropertyPath MobilePhones2 = new UnindexedPropertyPath("persona:MobilePhones2");
        public static readonly UnindexedPropertyPath AssistantPhoneNumbers = new UnindexedPropertyPath("persona:AssistantPhoneNumbers");
        public static readonly UnindexedPropertyPath CallbackPhones = new UnindexedPropertyPath("persona:CallbackPhones");
        public static readonly UnindexedPropertyPath CarPhones = new UnindexedPropertyPath("persona:CarPhones");
        public static readonly UnindexedPropertyPath HomeFaxes = new UnindexedPropertyPath("persona:HomeFaxes");
        public static readonly UnindexedPropertyPath OrganizationMainPhones = new UnindexedPropertyPath("persona:OrganizationMainPhones");
        public static readonly UnindexedPropertyPath OtherFaxes = new UnindexedPropertyPath("persona:OtherFaxes");
        public static readonly UnindexedPropertyPath OtherTelephones = new UnindexedPropertyPath("persona:OtherTelephones");
        /// <summary>
        /// OtherPhones2 follows OtherTelephones, not an OtherPhones path, since no field named
        /// OtherPhones exists here.
        /// </summary>
        public static readonly UnindexedPropertyPath OtherPhones2 = new UnindexedPropertyPath("persona:OtherPhones2");
        public static readonly UnindexedPropertyPath Pagers = new UnindexedPropertyPath("persona:Pagers");
        public static readonly UnindexedPropertyPath RadioPhones = new UnindexedPropertyPath("persona:RadioPhones");
        public static readonly UnindexedPropertyPath TelexNumbers = new UnindexedPropertyPath("persona:TelexNumbers");
        public static readonly UnindexedPropertyPath WorkFaxes = new UnindexedPropertyPath("persona:WorkFaxes");
        /// <summary>
        /// The email series is numbered from Emails1 to Emails3, whereas the phone and IM series
        /// start with an unsuffixed name and continue with 2 (and 3 for ImAddresses3).
        /// </summary>
        public static readonly UnindexedPropertyPath Emails1 = new UnindexedPropertyPath("persona:Emails1");
        public static readonly UnindexedPropertyPath Emails2 = new UnindexedPropertyPath("persona:Emails2");
        public static readonly UnindexedPropertyPath Emails3 = new UnindexedPropertyPath("persona:Emails3");
        public static readonly UnindexedPropertyPath BusinessHomePages = new UnindexedPropertyPath("persona:BusinessHomePages");
        public static readonly UnindexedPropertyPath PersonalHomePages = new UnindexedPropertyPath("persona:PersonalHomePages");
        public static readonly UnindexedPropertyPath OfficeLocations = new UnindexedPropertyPath("persona:OfficeLocations");
        public static readonly UnindexedPropertyPath ImAddresses = new UnindexedPropertyPath("persona:ImAddresses");
        public static readonly UnindexedPropertyPath ImAddresses2 = new UnindexedPropertyPath("persona:ImAddresses2");
        public static readonly UnindexedPropertyPath ImAddresses3 = new UnindexedPropertyPath("persona:ImAddresses3");
        public static readonly UnindexedPropertyPath BusinessAddresses = new UnindexedPropertyPath("persona:BusinessAddresses");
        public static readonly UnindexedPropertyPath HomeAddresses = new UnindexedPropertyPath("persona:HomeAddresses");
        public static readonly UnindexedPropertyPath OtherAddresses = new UnindexedPropertyPath("persona:OtherAddresses");
        /// <summary>
        /// Titles, Departments and CompanyNames are the plural mirrors of Title, Department and
        /// CompanyName declared above.
        /// </summary>
        public static readonly UnindexedPropertyPath Titles = new UnindexedPropertyPath("persona:Titles");
        public static readonly UnindexedPropertyPath Departments = new UnindexedPropertyPath("persona:Departments");
        public static readonly UnindexedPropertyPath CompanyNames = new UnindexedPropertyPath("persona:CompanyNames");
        public static readonly UnindexedPropertyPath Managers = new UnindexedPropertyPath("persona:Managers");
        public static readonly UnindexedPropertyPath AssistantNames = new UnindexedPropertyPath("persona:AssistantNames");
        public static readonly UnindexedPropertyPath Professions = new UnindexedPropertyPath("persona:Professions");
        public static readonly UnindexedPropertyPath SpouseNames = new UnindexedPropertyPath("persona:SpouseNames");
        public static readonly UnindexedPropertyPath Children = new UnindexedPropertyPath("persona:Children");
        public static readonly UnindexedPropertyPath Schools = new UnindexedPropertyPath("persona:Schools");
        public static readonly UnindexedPropertyPath Hobbies = new UnindexedPropertyPath("persona:Hobbies");
        public static readonly UnindexedPropertyPath WeddingAnniversaries = new UnindexedPropertyPath("persona:WeddingAnniversaries");
        public static readonly UnindexedPropertyPath Birthdays = new UnindexedPropertyPath("persona:Birthdays");
        public static readonly UnindexedPropertyPath Locations = new UnindexedPropertyPath("persona:Locations");        
        /// <summary>
        /// ExtendedProperties is declared last and added last, so it sits at index 84 of the
        /// 85-entry list that AllPropertyPaths returns.
        /// </summary>
        public static readonly UnindexedPropertyPath ExtendedProperties = new UnindexedPropertyPath("persona:ExtendedProperties");
        
        /// <summary>
        /// Master list shared by all callers; only the static constructor writes it, and afterwards
        /// it is only read, by the copy loop in AllPropertyPaths.
        /// </summary>
        private static IList<PropertyPath> allPaths;

        /// <summary>
        /// Runs once, before the type is first used; C# runs the static field initializers above
        /// before this body, so each field is already non-null when it is added.
        /// </summary>
        static PersonaPropertyPath ()
        {
            allPaths = new List<PropertyPath>();
            // The order of these Add calls fixes the order of AllPropertyPaths; it matches
            // declaration order one to one, 85 calls for 85 fields, with no field added twice.
            allPaths.Add(PersonaPropertyPath.PersonaId);
            allPaths.Add(PersonaPropertyPath.PersonaType);
            allPaths.Add(PersonaPropertyPath.PersonaObjectStatus);
            allPaths.Add(PersonaPropertyPath.CreationTime);
            allPaths.Add(PersonaPropertyPath.DisplayName);
            allPaths.Add(PersonaPropertyPath.FileAs);
            allPaths.Add(PersonaPropertyPath.FileAsId);
            allPaths.Add(PersonaPropertyPath.DisplayNamePrefix);
            allPaths.Add(PersonaPropertyPath.GivenName);
            allPaths.Add(PersonaPropertyPath.MiddleName);
            allPaths.Add(PersonaPropertyPath.Surname);
            allPaths.Add(PersonaPropertyPath.Generation);
            allPaths.Add(PersonaPropertyPath.Nickname);
            allPaths.Add(PersonaPropertyPath.YomiCompanyName);
            allPaths.Add(PersonaPropertyPath.YomiFirstName);
            allPaths.Add(PersonaPropertyPath.YomiLastName);
            allPaths.Add(PersonaPropertyPath.Title);
            allPaths.Add(PersonaPropertyPath.Department);
            allPaths.Add(PersonaPropertyPath.CompanyName);
            allPaths.Add(PersonaPropertyPath.EmailAddress);
            allPaths.Add(PersonaPropertyPath.EmailAddresses);
            allPaths.Add(PersonaPropertyPath.PhoneNumber);
            allPaths.Add(PersonaPropertyPath.ImAddress);
            allPaths.Add(PersonaPropertyPath.HomeCity);
            allPaths.Add(PersonaPropertyPath.WorkCity);
            allPaths.Add(PersonaPropertyPath.RelevanceScore);
            allPaths.Add(PersonaPropertyPath.FolderIds);
            allPaths.Add(PersonaPropertyPath.Attributions);
            allPaths.Add(PersonaPropertyPath.DisplayNames);
            allPaths.Add(PersonaPropertyPath.FileAses);
            allPaths.Add(PersonaPropertyPath.FileAsIds);
            allPaths.Add(PersonaPropertyPath.DisplayNamePrefixes);
            allPaths.Add(PersonaPropertyPath.GivenNames);
            allPaths.Add(PersonaPropertyPath.MiddleNames);
            allPaths.Add(PersonaPropertyPath.Surnames);
            allPaths.Add(PersonaPropertyPath.Generations);
            allPaths.Add(PersonaPropertyPath.Nicknames);
            allPaths.Add(PersonaPropertyPath.Initials);
            allPaths.Add(PersonaPropertyPath.YomiCompanyNames);
            allPaths.Add(PersonaPropertyPath.YomiFirstNames);
            allPaths.Add(PersonaPropertyPath.YomiLastNames);
            allPaths.Add(PersonaPropertyPath.BusinessPhoneNumbers);
            allPaths.Add(PersonaPropertyPath.BusinessPhoneNumbers2);
            allPaths.Add(PersonaPropertyPath.HomePhones);
            allPaths.Add(PersonaPropertyPath.HomePhones2);
            allPaths.Add(PersonaPropertyPath.MobilePhones);
            allPaths.Add(PersonaPropertyPath.MobilePhones2);
            allPaths.Add(PersonaPropertyPath.AssistantPhoneNumbers);
            allPaths.Add(PersonaPropertyPath.CallbackPhones);
            allPaths.Add(PersonaPropertyPath.CarPhones);
            allPaths.Add(PersonaPropertyPath.HomeFaxes);
            allPaths.Add(PersonaPropertyPath.OrganizationMainPhones);
            allPaths.Add(PersonaPropertyPath.OtherFaxes);
            allPaths.Add(PersonaPropertyPath.OtherTelephones);
            allPaths.Add(PersonaPropertyPath.OtherPhones2);
            allPaths.Add(PersonaPropertyPath.Pagers);
            allPaths.Add(PersonaPropertyPath.RadioPhones);
            allPaths.Add(PersonaPropertyPath.TelexNumbers);
            allPaths.Add(PersonaPropertyPath.WorkFaxes);
            allPaths.Add(PersonaPropertyPath.Emails1);
            allPaths.Add(PersonaPropertyPath.Emails2);
            allPaths.Add(PersonaPropertyPath.Emails3);
            allPaths.Add(PersonaPropertyPath.BusinessHomePages);
            allPaths.Add(PersonaPropertyPath.PersonalHomePages);
            allPaths.Add(PersonaPropertyPath.OfficeLocations);
            allPaths.Add(PersonaPropertyPath.ImAddresses);
            allPaths.Add(PersonaPropertyPath.ImAddresses2);
            allPaths.Add(PersonaPropertyPath.ImAddresses3);
            allPaths.Add(PersonaPropertyPath.BusinessAddresses);
            allPaths.Add(PersonaPropertyPath.HomeAddresses);
            allPaths.Add(PersonaPropertyPath.OtherAddresses);
            allPaths.Add(PersonaPropertyPath.Titles);
            allPaths.Add(PersonaPropertyPath.Departments);
            allPaths.Add(PersonaPropertyPath.CompanyNames);
            allPaths.Add(PersonaPropertyPath.Managers);
            allPaths.Add(PersonaPropertyPath.AssistantNames);
            allPaths.Add(PersonaPropertyPath.Professions);
            allPaths.Add(PersonaPropertyPath.SpouseNames);
            allPaths.Add(PersonaPropertyPath.Children);
            allPaths.Add(PersonaPropertyPath.Schools);
            allPaths.Add(PersonaPropertyPath.Hobbies);
            allPaths.Add(PersonaPropertyPath.WeddingAnniversaries);
            allPaths.Add(PersonaPropertyPath.Birthdays);
            allPaths.Add(PersonaPropertyPath.Locations);
            allPaths.Add(PersonaPropertyPath.ExtendedProperties);
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; every member is static,
        /// so an instance would add nothing.
        /// </summary>
        internal PersonaPropertyPath()
        {
        }

        /// <summary>
        /// Each read allocates a new List and copies the references from allPaths, so a caller that
        /// adds, removes or clears entries in the returned list leaves allPaths and later reads
        /// unchanged; the path objects inside are the same shared static instances.
        /// </summary>
        public static IList<PropertyPath> AllPropertyPaths
        {
            get
            {                
                IList<PropertyPath> propertyPaths = new List<PropertyPath>();

                // With the 85 entries added above, the result has Count 85, PersonaId at [0] and
                // ExtendedProperties at [84].
                for (int i = 0; i < allPaths.Count; i++)
                {
                    propertyPaths.Add(allPaths[i]);
                }

                // Example: passing this result to new PersonaShape(list) stores this fresh copy,
                // so later edits to that shape's list stay local to that shape.
                return propertyPaths;
            }
        }         
    }   
}
