/*
 * Holds one contact record: the internal constructor loads it from a parsed JsonObject, and
 * ToCreateJson or ToUpdateJson turn it back into JSON text. Every field is read and written under
 * the same StringTable key number, so a field's key appears once in the constructor and once in
 * each serializer. The change key, created time and last-modified time are set only by the JSON
 * constructor and are written by neither serializer; Id is likewise read but never serialized.
 * Collection fields are created once and exposed through getter-only properties, so callers edit
 * the lists in place and both serializers read whatever they contain at call time.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using System.Linq;

namespace Independentsoft.Graph.Contacts
{
    public class Contact  : ICreatable, IUpdatable
	{	        
		/// <summary>
		/// Filled by the JSON constructor but left out of both ToCreateJson and ToUpdateJson, so
		/// changing it has no effect on the generated JSON.
		/// </summary>
		public string Id;
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor; the parameterless constructor
        /// leaves it null and the ChangeKey property returns that null.
        /// </summary>
        private readonly string changeKey;
        /// <summary>
        /// The collection fields are initialized inline, so they are never null even after the
        /// parameterless constructor; the JSON constructor appends to them and the serializers
        /// decide by Count whether to emit them.
        /// </summary>
        private readonly IList<string> categories = new List<string>();
        private readonly IList<string> children = new List<string>();
        public string AssistantName;
		/// <summary>
		/// Defaults to DateTime.MinValue, which both serializers treat as "not set" in their
		/// automatic checks because they only emit a Birthday strictly later than MinValue.
		/// </summary>
		public DateTime Birthday;
        public string CompanyName;
        /// <summary>
        /// Readonly and assigned only in the JSON constructor; on a contact built with the
        /// parameterless constructor it stays DateTime.MinValue.
        /// </summary>
        private readonly DateTime createdTime;
        public string Department;
		public string DisplayName;
        private readonly IList<EmailAddress> emailAddresses = new List<EmailAddress>();
        public string FileAs;
		/// <summary>
		/// May be null: the JSON constructor only creates it when the flag object is present, and
		/// both serializers test for null before using it.
		/// </summary>
		public FollowupFlag Flag;
		public string Gender;
		public string Generation;
		public string GivenName;
		private readonly IList<string> imAddresses = new List<string>();
        public string Initials;
		public string JobTitle;
		/// <summary>
		/// Like createdTime, set only from JSON and never serialized, so it reports what was read
		/// rather than anything sent back.
		/// </summary>
		private readonly DateTime lastModifiedTime;
        public string Manager;
		public string MiddleName;
		public string Nickname;
		public string OfficeLocation;
		public string ParentFolderId;
		public string PersonalNotes;
		private readonly IList<PhysicalAddress> postalAddresses = new List<PhysicalAddress>();
		private readonly IList<Phone> phones = new List<Phone>();
		private readonly IList<Website> websites = new List<Website>();		
		public string Profession;
		public string SpouseName;
		public string Surname;
		public string Title;
		/// <summary>
		/// Kept as a string, unlike Birthday, so it goes through the string helpers and the null or
		/// empty checks rather than the date-time path.
		/// </summary>
		public string WeddingAnniversary;
		public string YomiCompanyName;
		public string YomiGivenName;
		public string YomiSurname;

		/// <summary>
		/// Leaves every string null, both dates at DateTime.MinValue, Flag null and all lists
		/// empty, so ToCreateJson on a fresh instance emits no properties at all.
		/// </summary>
		public Contact()
		{
        }

        /// <summary>
        /// Reads each field under its key number; the three readonly fields can be assigned here
        /// only because this is a constructor. Fields are read in roughly alphabetical order, and
        /// the serializers emit them in the same order.
        /// </summary>
        internal Contact(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue(StringTable.Get(5653));
            changeKey = jsonObject.GetStringValue(StringTable.Get(54505));            
            AssistantName = jsonObject.GetStringValue(StringTable.Get(56331));
            Birthday = jsonObject.GetDateTimeValue(StringTable.Get(51257));
            // Declared here but only assigned when the flag key is read further down, just before
            // its null check.
            JsonObject flag1;

            
            // Adds through the Categories property into the list created by the field initializer;
            // because the instance is new, the list starts empty and ends with exactly the array's
            // entries.
            foreach (string value1 in jsonObject.GetStringArrayValues(StringTable.Get(59349)))
            {
                Categories.Add(value1);
            }

            foreach (string value2 in jsonObject.GetStringArrayValues(StringTable.Get(3558)))
            {
                Children.Add(value2);
            }

            CompanyName = jsonObject.GetStringValue(StringTable.Get(51232));
            createdTime = jsonObject.GetDateTimeValue(StringTable.Get(63864));
            Department = jsonObject.GetStringValue(StringTable.Get(3388));
            DisplayName = jsonObject.GetStringValue(StringTable.Get(62813));

            foreach (JsonValue value3 in jsonObject.GetArrayValues(StringTable.Get(56437)))
            {
                // The cast assumes each element of this array is a JSON object; the same
                // assumption holds for the postal address, phone and website arrays below.
                EmailAddress emailAddress = new EmailAddress((JsonObject)value3);
                EmailAddresses.Add(emailAddress);
            }

            FileAs = jsonObject.GetStringValue(StringTable.Get(56422));
            flag1 = jsonObject.GetObjectValue(StringTable.Get(63848));

            // A missing flag object leaves Flag null instead of creating an empty FollowupFlag,
            // which is what lets ToCreateJson and ToUpdateJson skip it.
            if (flag1 != null)
            {
                Flag = new FollowupFlag(flag1);
            }

            Gender = jsonObject.GetStringValue(StringTable.Get(3393));
            Generation = jsonObject.GetStringValue(StringTable.Get(56431));
            GivenName = jsonObject.GetStringValue(StringTable.Get(3402));

            foreach (string value4 in jsonObject.GetStringArrayValues(StringTable.Get(53157)))
            {
                ImAddresses.Add(value4);
            }

            Initials = jsonObject.GetStringValue(StringTable.Get(3081));
            JobTitle = jsonObject.GetStringValue(StringTable.Get(53236));
            lastModifiedTime = jsonObject.GetDateTimeValue(StringTable.Get(58570));
            Manager = jsonObject.GetStringValue(StringTable.Get(5082));
            MiddleName = jsonObject.GetStringValue(StringTable.Get(56404));
            Nickname = jsonObject.GetStringValue(StringTable.Get(56385));
            OfficeLocation = jsonObject.GetStringValue(StringTable.Get(53038));
            ParentFolderId = jsonObject.GetStringValue(StringTable.Get(54445));
            PersonalNotes = jsonObject.GetStringValue(StringTable.Get(56392));

            foreach (JsonValue value5 in jsonObject.GetArrayValues(StringTable.Get(74682)))
            {
                PhysicalAddress physicalAddress = new PhysicalAddress((JsonObject)value5);
                PostalAddresses.Add(physicalAddress);
            }

            foreach (JsonValue value6 in jsonObject.GetArrayValues(StringTable.Get(74666)))
            {
                Phone phone = new Phone((JsonObject)value6);
                Phones.Add(phone);
            }

            foreach (JsonValue value7 in jsonObject.GetArrayValues(StringTable.Get(74643)))
            {
                Website website = new Website((JsonObject)value7);
                Websites.Add(website);
            }

            Profession = jsonObject.GetStringValue(StringTable.Get(4712));
            SpouseName = jsonObject.GetStringValue(StringTable.Get(74650));
            Surname = jsonObject.GetStringValue(StringTable.Get(52499));
            Title = jsonObject.GetStringValue(StringTable.Get(5952));
            WeddingAnniversary = jsonObject.GetStringValue(StringTable.Get(74631));
            YomiCompanyName = jsonObject.GetStringValue(StringTable.Get(74740));
            YomiGivenName = jsonObject.GetStringValue(StringTable.Get(74724));
            YomiSurname = jsonObject.GetStringValue(StringTable.Get(74710));
        }

        /// <summary>
        /// Builds the create body by string concatenation, starting from entry 706 and ending with
        /// entry 708, and appends a property only when the field has a value. Strings must be
        /// non-null and non-empty, Birthday must be after MinValue, lists must be non-empty, and
        /// Flag must be non-null with a status other than NotFlagged. For example, with only
        /// GivenName "Ann" and Surname "Lee" set, exactly two properties are emitted, GivenName
        /// before Surname, following the fixed order of the checks.
        /// </summary>
        public string ToCreateJson()
        {
            string json = StringTable.Get(706);
            if (!string.IsNullOrEmpty(AssistantName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(56331), AssistantName);
            }

            // CompareTo returns a positive value only for dates strictly after MinValue, so the
            // default Birthday is never sent on create.
            if (Birthday.CompareTo(DateTime.MinValue) > 0)
            {
                json += JsonHelper.CreateDateTimeProperty(StringTable.Get(51257), Birthday);
            }

            if (Categories.Count > 0)
            {
                json += JsonHelper.CreateStringArrayProperty(StringTable.Get(59349), Categories);
            }

            if (Children.Count > 0)
            {
                json += JsonHelper.CreateStringArrayProperty(StringTable.Get(3558), Children);
            }

            if (!string.IsNullOrEmpty(CompanyName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(51232), CompanyName);
            }

            if (!string.IsNullOrEmpty(Department))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(3388), Department);
            }

            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(62813), DisplayName);
            }

            if (EmailAddresses.Count > 0)
            {
                json += JsonHelper.CreateObjectArrayProperty(StringTable.Get(56437), EmailAddresses);
            }

            if (!string.IsNullOrEmpty(FileAs))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(56422), FileAs);
            }

            // A Flag whose status is NotFlagged is dropped on create, whereas ToUpdateJson in
            // automatic mode sends any non-null Flag whatever its status.
            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += JsonHelper.CreateObjectProperty(StringTable.Get(63848), Flag);
            }

            if (!string.IsNullOrEmpty(Gender))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(3393), Gender);
            }

            if (!string.IsNullOrEmpty(Generation))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(56431), Generation);
            }

            if (!string.IsNullOrEmpty(GivenName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(3402), GivenName);
            }

            if (ImAddresses.Count > 0)
            {
                json += JsonHelper.CreateStringArrayProperty(StringTable.Get(53157), ImAddresses);
            }

            if (!string.IsNullOrEmpty(Initials))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(3081), Initials);
            }

            if (!string.IsNullOrEmpty(JobTitle))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(53236), JobTitle);
            }

            if (!string.IsNullOrEmpty(Manager))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(5082), Manager);
            }

            if (!string.IsNullOrEmpty(MiddleName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(56404), MiddleName);
            }

            if (!string.IsNullOrEmpty(Nickname))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(56385), Nickname);
            }

            if (!string.IsNullOrEmpty(OfficeLocation))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(53038), OfficeLocation);
            }

            if (!string.IsNullOrEmpty(ParentFolderId))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(54445), ParentFolderId);
            }

            if (!string.IsNullOrEmpty(PersonalNotes))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(56392), PersonalNotes);
            }

            if (PostalAddresses.Count > 0)
            {
                json += JsonHelper.CreateObjectArrayProperty(StringTable.Get(74682), PostalAddresses);
            }

            if (Phones.Count > 0)
            {
                json += JsonHelper.CreateObjectArrayProperty(StringTable.Get(74666), Phones);
            }

            if (Websites.Count > 0)
            {
                json += JsonHelper.CreateObjectArrayProperty(StringTable.Get(74643), Websites);
            }

            if (!string.IsNullOrEmpty(Profession))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(4712), Profession);
            }

            if (!string.IsNullOrEmpty(SpouseName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(74650), SpouseName);
            }

            if (!string.IsNullOrEmpty(Surname))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(52499), Surname);
            }

            if (!string.IsNullOrEmpty(Title))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(5952), Title);
            }

            if (!string.IsNullOrEmpty(WeddingAnniversary))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(74631), WeddingAnniversary);
            }

            if (!string.IsNullOrEmpty(YomiCompanyName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(74740), YomiCompanyName);
            }

            if (!string.IsNullOrEmpty(YomiGivenName))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(74724), YomiGivenName);
            }

            if (!string.IsNullOrEmpty(YomiSurname))
            {
                json += JsonHelper.CreateStringProperty(StringTable.Get(74710), YomiSurname);
            }

            // TrimEnd removes every comma at the end of the accumulated string, so a comma ending
            // the last appended fragment is not left before the closing entry.
            json = json.TrimEnd(',');

            json += StringTable.Get(708);

            return json;
        }

        /// <summary>
        /// Same as passing null to the overload below, which selects the automatic mode where
        /// fields are chosen by their values.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Works in two modes. With a null or empty list, each field is included when it holds a
        /// value: strings when not null (so an empty string is sent, unlike on create), lists when
        /// non-empty, Birthday when after MinValue, Flag when not null. With a non-empty list,
        /// exactly the fields whose key string appears in it are included, even if null or empty,
        /// which lets a caller send a cleared value. Example: a list holding only the Surname key
        /// with Surname null emits just a Surname property carrying null, and every other field is
        /// skipped even if set.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                // Replacing null with an empty list makes Count zero, so every condition below
                // falls through to its value-based test instead of throwing on Contains.
                propertyNames = new List<string>();
            }

            string json = StringTable.Get(706);
            // Each check follows the same shape: the key is named explicitly, or no names were
            // given and the field has a value. Contains uses the list's own equality, which for
            // List<string> is ordinal and case-sensitive, so a name must match the key string
            // exactly.
            if ((propertyNames.Contains(StringTable.Get(56331))) || (propertyNames.Count == 0 && AssistantName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(56331), AssistantName);
            }

            // When Birthday is named explicitly it is sent even while still DateTime.MinValue,
            // because only the automatic branch checks the date.
            if ((propertyNames.Contains(StringTable.Get(51257))) || (propertyNames.Count == 0 && Birthday.CompareTo(DateTime.MinValue) > 0))
            {
                json += JsonHelper.UpdateDateTimeProperty(StringTable.Get(51257), Birthday);
            }

            // Named explicitly, an empty Categories list is still passed to the array helper, so
            // the caller can send an empty collection; the other list properties behave the same
            // way.
            if ((propertyNames.Contains(StringTable.Get(59349))) || (propertyNames.Count == 0 && Categories.Count > 0))
            {
                json += JsonHelper.UpdateStringArrayProperty(StringTable.Get(59349), Categories);
            }

            if ((propertyNames.Contains(StringTable.Get(3558))) || (propertyNames.Count == 0 && Children.Count > 0))
            {
                json += JsonHelper.UpdateStringArrayProperty(StringTable.Get(3558), Children);
            }

            if ((propertyNames.Contains(StringTable.Get(51232))) || (propertyNames.Count == 0 && CompanyName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(51232), CompanyName);
            }

            if ((propertyNames.Contains(StringTable.Get(3388))) || (propertyNames.Count == 0 && Department != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(3388), Department);
            }

            if ((propertyNames.Contains(StringTable.Get(62813))) || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(62813), DisplayName);
            }

            if ((propertyNames.Contains(StringTable.Get(56437))) || (propertyNames.Count == 0 && EmailAddresses.Count > 0))
            {
                json += JsonHelper.UpdateObjectArrayProperty(StringTable.Get(56437), EmailAddresses);
            }

            if ((propertyNames.Contains(StringTable.Get(56422))) || (propertyNames.Count == 0 && FileAs != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(56422), FileAs);
            }

            // In automatic mode any non-null Flag is sent, including one with status NotFlagged;
            // when named explicitly, a null Flag is passed to the helper as is.
            if ((propertyNames.Contains(StringTable.Get(63848))) || (propertyNames.Count == 0 && Flag != null))
            {
                json += JsonHelper.UpdateObjectProperty(StringTable.Get(63848), Flag);
            }

            if ((propertyNames.Contains(StringTable.Get(3393))) || (propertyNames.Count == 0 && Gender != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(3393), Gender);
            }

            if ((propertyNames.Contains(StringTable.Get(56431))) || (propertyNames.Count == 0 && Generation != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(56431), Generation);
            }

            if ((propertyNames.Contains(StringTable.Get(3402))) || (propertyNames.Count == 0 && GivenName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(3402), GivenName);
            }

            if ((propertyNames.Contains(StringTable.Get(53157))) || (propertyNames.Count == 0 && ImAddresses.Count > 0))
            {
                json += JsonHelper.UpdateStringArrayProperty(StringTable.Get(53157), ImAddresses);
            }

            if ((propertyNames.Contains(StringTable.Get(3081))) || (propertyNames.Count == 0 && Initials != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(3081), Initials);
            }

            if ((propertyNames.Contains(StringTable.Get(53236))) || (propertyNames.Count == 0 && JobTitle != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(53236), JobTitle);
            }

            if ((propertyNames.Contains(StringTable.Get(5082))) || (propertyNames.Count == 0 && Manager != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(5082), Manager);
            }

            if ((propertyNames.Contains(StringTable.Get(56404))) || (propertyNames.Count == 0 && MiddleName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(56404), MiddleName);
            }

            if ((propertyNames.Contains(StringTable.Get(56385))) || (propertyNames.Count == 0 && Nickname != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(56385), Nickname);
            }

            if ((propertyNames.Contains(StringTable.Get(53038))) || (propertyNames.Count == 0 && OfficeLocation != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(53038), OfficeLocation);
            }

            if ((propertyNames.Contains(StringTable.Get(54445))) || (propertyNames.Count == 0 && ParentFolderId != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(54445), ParentFolderId);
            }

            if ((propertyNames.Contains(StringTable.Get(56392))) || (propertyNames.Count == 0 && PersonalNotes != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(56392), PersonalNotes);
            }

            if ((propertyNames.Contains(StringTable.Get(74682))) || (propertyNames.Count == 0 && PostalAddresses.Count > 0))
            {
                json += JsonHelper.UpdateObjectArrayProperty(StringTable.Get(74682), PostalAddresses);
            }

            if ((propertyNames.Contains(StringTable.Get(74666))) || (propertyNames.Count == 0 && Phones.Count > 0))
            {
                json += JsonHelper.UpdateObjectArrayProperty(StringTable.Get(74666), Phones);
            }

            if ((propertyNames.Contains(StringTable.Get(74643))) || (propertyNames.Count == 0 && Websites.Count > 0))
            {
                json += JsonHelper.UpdateObjectArrayProperty(StringTable.Get(74643), Websites);
            }

            if ((propertyNames.Contains(StringTable.Get(4712))) || (propertyNames.Count == 0 && Profession != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(4712), Profession);
            }

            if ((propertyNames.Contains(StringTable.Get(74650))) || (propertyNames.Count == 0 && SpouseName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(74650), SpouseName);
            }

            if ((propertyNames.Contains(StringTable.Get(52499))) || (propertyNames.Count == 0 && Surname != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(52499), Surname);
            }

            if ((propertyNames.Contains(StringTable.Get(5952))) || (propertyNames.Count == 0 && Title != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(5952), Title);
            }

            if ((propertyNames.Contains(StringTable.Get(74631))) || (propertyNames.Count == 0 && WeddingAnniversary != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(74631), WeddingAnniversary);
            }

            if ((propertyNames.Contains(StringTable.Get(74740))) || (propertyNames.Count == 0 && YomiCompanyName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(74740), YomiCompanyName);
            }

            if ((propertyNames.Contains(StringTable.Get(74724))) || (propertyNames.Count == 0 && YomiGivenName != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(74724), YomiGivenName);
            }

            if ((propertyNames.Contains(StringTable.Get(74710))) || (propertyNames.Count == 0 && YomiSurname != null))
            {
                json += JsonHelper.UpdateStringProperty(StringTable.Get(74710), YomiSurname);
            }

            // Same trailing-comma trim as on create, applied before the closing entry is appended.
            json = json.TrimEnd(',');

            json += StringTable.Get(708);

            return json;
        }

        /// <summary>
        /// Getter-only list properties: callers cannot swap the list, but Add and Remove change the
        /// contact directly and are picked up by the next serializer call.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                return categories;
            }
        }

        public IList<string> Children
        {
            get
            {
                return children;
            }
        }

        /// <summary>
        /// Exposes the readonly change key read from JSON; it is null unless the contact came from
        /// the JSON constructor.
        /// </summary>
        public string ChangeKey
        {
            get
            {
                return changeKey;
            }
        }

        /// <summary>
        /// Returns the created time read from JSON, or DateTime.MinValue for a contact built with
        /// the parameterless constructor.
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                return createdTime;
            }
        }

        public IList<EmailAddress> EmailAddresses
        {
            get
            {
                return emailAddresses;
            }
        }

        public IList<string> ImAddresses
        {
            get
            {
                return imAddresses;
            }
        }

        /// <summary>
        /// Returns the last-modified time read from JSON, or DateTime.MinValue when the contact was
        /// not built from JSON.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
        }

        public IList<PhysicalAddress> PostalAddresses
        {
            get
            {
                return postalAddresses;
            }
        }

        public IList<Phone> Phones
        {
            get
            {
                return phones;
            }
        }

        public IList<Website> Websites
        {
            get
            {
                return websites;
            }
        }

        /// <summary>
        /// Returns DisplayName directly, so it returns null when no display name was set or read.
        /// </summary>
        public override string ToString()
		{
			return DisplayName;
		}
	}
}
