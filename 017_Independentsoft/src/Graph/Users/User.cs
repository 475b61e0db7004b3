// The Graph user, named by 017's GraphClient files (GetUser/GetUsers/CreateUser/UpdateUser) and missing from the repo; written with the members those files call.
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
	public class User : ICreatable, IUpdatable
	{
		public string Id;
		public bool AccountEnabled;
		public IList<string> BusinessPhones = new List<string>();
		public string DisplayName;
		public string GivenName;
		public string Surname;
		public string JobTitle;
		public string Mail;
		public string MailNickname;
		public string MobilePhone;
		public string OfficeLocation;
		public string UserPrincipalName;
		public PasswordProfile PasswordProfile;

		public User()
		{
		}

		internal User(JsonObject obj)
		{
			Id = obj.GetStringValue("id");
			AccountEnabled = obj.GetBooleanValue("accountEnabled");
			IList<string> phones = obj.GetStringArrayValues("businessPhones");
			if (phones != null)
			{
				BusinessPhones = phones;
			}
			DisplayName = obj.GetStringValue("displayName");
			GivenName = obj.GetStringValue("givenName");
			Surname = obj.GetStringValue("surname");
			JobTitle = obj.GetStringValue("jobTitle");
			Mail = obj.GetStringValue("mail");
			MailNickname = obj.GetStringValue("mailNickname");
			MobilePhone = obj.GetStringValue("mobilePhone");
			OfficeLocation = obj.GetStringValue("officeLocation");
			UserPrincipalName = obj.GetStringValue("userPrincipalName");
			JsonObject profile = obj.GetObjectValue("passwordProfile");
			if (profile != null)
			{
				PasswordProfile = new PasswordProfile(profile);
			}
		}

		public string ToCreateJson()
		{
			return ToJson(null, true);
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		public string ToUpdateJson(IList<string> propertyNames)
		{
			return ToJson(propertyNames ?? new List<string>(), false);
		}

		private string ToJson(IList<string> propertyNames, bool create)
		{
			List<string> pairs = new List<string>();
			bool all = create || propertyNames.Count == 0;
			if (create || propertyNames.Contains("accountEnabled"))
			{
				pairs.Add("\"accountEnabled\":" + (AccountEnabled ? "true" : "false"));
			}
			if (all && BusinessPhones.Count > 0 || !create && propertyNames.Contains("businessPhones"))
			{
				pairs.Add("\"businessPhones\":[" + string.Join(",", new List<string>(BusinessPhones).ConvertAll(Quote)) + "]");
			}
			Add(pairs, propertyNames, all, "displayName", DisplayName);
			Add(pairs, propertyNames, all, "givenName", GivenName);
			Add(pairs, propertyNames, all, "surname", Surname);
			Add(pairs, propertyNames, all, "jobTitle", JobTitle);
			Add(pairs, propertyNames, all, "mail", Mail);
			Add(pairs, propertyNames, all, "mailNickname", MailNickname);
			Add(pairs, propertyNames, all, "mobilePhone", MobilePhone);
			Add(pairs, propertyNames, all, "officeLocation", OfficeLocation);
			Add(pairs, propertyNames, all, "userPrincipalName", UserPrincipalName);
			if (PasswordProfile != null && (all || propertyNames.Contains("passwordProfile")))
			{
				pairs.Add("\"passwordProfile\":" + PasswordProfile.ToCreateJson());
			}
			return "{" + string.Join(",", pairs) + "}";
		}

		private static void Add(List<string> pairs, IList<string> propertyNames, bool all, string name, string value)
		{
			if (all && value != null || propertyNames != null && propertyNames.Contains(name))
			{
				pairs.Add("\"" + name + "\":" + (value == null ? "null" : Quote(value)));
			}
		}

		private static string Quote(string value)
		{
			return JsonString.Quote(value);
		}
	}
}
