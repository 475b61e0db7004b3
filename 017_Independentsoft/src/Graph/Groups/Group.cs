/*
 * Represents a directory group that moves between JSON and objects in both directions. The
 * internal constructor reads a JsonObject key by key into public fields and into read-only backing
 * fields that have no other setter, so values such as timestamps, the mail address and unseen
 * counts come only from parsed JSON. ToCreateJson and ToUpdateJson go the other way: each appends
 * one JsonUtil fragment per chosen property after an opening brace, trims trailing commas and
 * closes the object. The collection properties expose their own list instances, so callers fill
 * them by adding to the returned list rather than assigning one.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Groups
{
	public class Group : DirectoryObject, ICreatable, IUpdatable
	{
		/// <summary>
		/// Callers can set public fields like this one. The scalar getter-only properties, such as
		/// CreatedTime or EmailAddress, are filled only by parsing and are never serialized.
		/// </summary>
		public bool AllowExternalSenders;
		public IList<AssignedLabel> AssignedLabels
		{
			get
			{
				return assignedLabels;
			}
		}

		/// <summary>
		/// Filled from "assignedLabels" during parsing, but neither ToCreateJson nor ToUpdateJson
		/// writes it.
		/// </summary>
		private readonly IList<AssignedLabel> assignedLabels = new List<AssignedLabel>();

		public IList<AssignedLicense> AssignedLicenses
		{
			get
			{
				return assignedLicenses;
			}
		}

		private readonly IList<AssignedLicense> assignedLicenses = new List<AssignedLicense>();
		public bool AutoSubscribeNewMembers;
		public string Classification;
		public DateTime CreatedTime
		{
			get
			{
				return createdTime;
			}

		}
		/// <summary>
		/// Read-only fields such as this one stay at default(DateTime), which is DateTime.MinValue,
		/// on a Group made with the public constructor, since only the JSON constructor assigns
		/// them.
		/// </summary>
		private readonly DateTime createdTime;

		public DateTime DeletedTime
		{
			get
			{
				return deletedTime;
			}

		}
		private readonly DateTime deletedTime;

		public string Description;
		public string DisplayName;

		public DateTime ExpirationTime
		{
			get
			{
				return expirationTime;
			}
		}

		private readonly DateTime expirationTime;

		public IList<GroupType> Types
		{
			get
			{
				return types;
			}
		}

		/// <summary>
		/// Each group type string goes through Conversion.StringToGroupType when read and back
		/// through TypesToString when written, so list order is kept both ways.
		/// </summary>
		private readonly IList<GroupType> types = new List<GroupType>();

		public bool HasMembersWithLicenseErrors;
		public bool HideFromAddressLists;
		public bool HideFromOutlookClients;
		public bool IsSubscribedByMail;

		public LicenseProcessingState LicenseProcessingState
		{
			get
			{
				return licenseProcessingState;
			}
		}

		private readonly LicenseProcessingState licenseProcessingState;

		public string EmailAddress
		{
			get
			{
				return emailAddress;
			}
		}

		/// <summary>
		/// Read from the "mail" key, not from a key named after the property.
		/// </summary>
		private readonly string emailAddress;

		public bool MailEnabled;
		public string MailNickname;
		public string MembershipRule;

		/// <summary>
		/// None serves as the not-set marker: both serializers skip this value while it is None
		/// unless the update call names it explicitly. Theme and Visibility below follow the same
		/// rule.
		/// </summary>
		public MembershipRuleProcessingState MembershipRuleProcessingState = MembershipRuleProcessingState.None;

		public DateTime OnPremisesLastSyncTime
		{
			get
			{
				return onPremisesLastSyncTime;
			}
		}

		private readonly DateTime onPremisesLastSyncTime;

		public string OnPremisesNetBiosName
		{
			get
			{
				return onPremisesNetBiosName;
			}

		}
		private readonly string onPremisesNetBiosName;

		public IList<OnPremisesProvisioningError> OnPremisesProvisioningErrors
		{
			get
			{
				return onPremisesProvisioningErrors;
			}

		}

		private readonly IList<OnPremisesProvisioningError> onPremisesProvisioningErrors = new List<OnPremisesProvisioningError>();

		public string OnPremisesSamAccountName
		{
			get
			{
				return onPremisesSamAccountName;
			}

		}
		private readonly string onPremisesSamAccountName;

		public string OnPremisesSecurityIdentifier
		{
			get
			{
				return onPremisesSecurityIdentifier;
			}

		}
		private readonly string onPremisesSecurityIdentifier;

		public bool OnPremisesSyncEnabled
		{
			get
			{
				return onPremisesSyncEnabled;
			}

		}
		private readonly bool onPremisesSyncEnabled;

		public string PreferredDataLocation;
		public string PreferredLanguage;

		public IList<string> ProxyAddresses
		{
			get
			{
				return proxyAddresses;
			}

		}

		private readonly IList<string> proxyAddresses = new List<string>();

		public DateTime RenewedTime
		{
			get
			{
				return renewedTime;
			}
		}

		private readonly DateTime renewedTime;

		public bool SecurityEnabled;
		public GroupColorTheme Theme = GroupColorTheme.None;
		public int UnseenConversationsCount
		{
			get
			{
				return unseenConversationsCount;
			}
		}
		private readonly int unseenConversationsCount;

		public int UnseenCount
		{
			get
			{
				return unseenCount;
			}
		}
		private readonly int unseenCount;

		public int UnseenMessagesCount
		{
			get
			{
				return unseenMessagesCount;
			}
		}
		private readonly int unseenMessagesCount;

		public GroupVisibility Visibility = GroupVisibility.None;

		public IList<string> Owners
		{
			get
			{
				return owners;
			}

		}

		private readonly IList<string> owners = new List<string>();

		public IList<string> Members
		{
			get
			{
				return members;
			}
		}

		private readonly IList<string> members = new List<string>();

		public Group()
		{

		}

		/// <summary>
		/// Fills the object from a parsed JSON object. String-valued enum keys are converted only
		/// when the key yields a non-null string. So a missing licenseProcessingState leaves
		/// default(LicenseProcessingState), and a missing membershipRuleProcessingState, theme or
		/// visibility leaves the None set by the field initializers.
		/// </summary>
		internal Group(JsonObject jsonValue)
		{
			Id = jsonValue.GetStringValue("id");

			AllowExternalSenders = jsonValue.GetBooleanValue("allowExternalSenders");

			foreach (JsonObject jsonObject in jsonValue.GetArrayValues("assignedLabels"))
			{
				AssignedLabel assignedLabel = new AssignedLabel(jsonObject);
				AssignedLabels.Add(assignedLabel);
			}

			foreach (JsonObject jsonObject in jsonValue.GetArrayValues("assignedLicenses"))
			{
				AssignedLicense assignedLicense = new AssignedLicense(jsonObject);
				AssignedLicenses.Add(assignedLicense);
			}

			AutoSubscribeNewMembers = jsonValue.GetBooleanValue("autoSubscribeNewMembers");

			Classification = jsonValue.GetStringValue("classification");
			createdTime = jsonValue.GetDateTimeValue("createdDateTime");
			deletedTime = jsonValue.GetDateTimeValue("deletedDateTime");
			Description = jsonValue.GetStringValue("description");
			DisplayName = jsonValue.GetStringValue("displayName");
			expirationTime = jsonValue.GetDateTimeValue("expirationDateTime");

			// Null entries in "groupTypes" are skipped rather than converted, so the list may be
			// shorter than the JSON array; the proxyAddresses, owners and members loops below have
			// no such check and add entries as they come.
			foreach (string type in jsonValue.GetStringArrayValues("groupTypes"))
			{
				if (type != null)
				{
					GroupType groupType = Conversion.StringToGroupType(type);
					Types.Add(groupType);
				}
			}

			HasMembersWithLicenseErrors = jsonValue.GetBooleanValue("hasMembersWithLicenseErrors");
			HideFromAddressLists = jsonValue.GetBooleanValue("hideFromAddressLists");
			HideFromOutlookClients = jsonValue.GetBooleanValue("hideFromOutlookClients");
			IsSubscribedByMail = jsonValue.GetBooleanValue("isSubscribedByMail");

			string state = jsonValue.GetStringValue("licenseProcessingState");

			if (state != null)
			{
				licenseProcessingState = Conversion.StringToLicenseProcessingState(state);
			}

			emailAddress = jsonValue.GetStringValue("mail");
			MailEnabled = jsonValue.GetBooleanValue("mailEnabled");
			MailNickname = jsonValue.GetStringValue("mailNickname");
			MembershipRule = jsonValue.GetStringValue("membershipRule");

			string membershipRuleProcessingState = jsonValue.GetStringValue("membershipRuleProcessingState");

			if (membershipRuleProcessingState != null)
			{
				MembershipRuleProcessingState = Conversion.StringToMembershipRuleProcessingState(membershipRuleProcessingState);
			}

			onPremisesLastSyncTime = jsonValue.GetDateTimeValue("onPremisesLastSyncDateTime");
			onPremisesNetBiosName = jsonValue.GetStringValue("onPremisesNetBiosName");

			foreach (JsonObject jsonObject in jsonValue.GetArrayValues("onPremisesProvisioningErrors"))
			{
				OnPremisesProvisioningError onPremisesProvisioningError = new OnPremisesProvisioningError(jsonObject);
				OnPremisesProvisioningErrors.Add(onPremisesProvisioningError);
			}

			onPremisesSamAccountName = jsonValue.GetStringValue("onPremisesSamAccountName");
			onPremisesSecurityIdentifier = jsonValue.GetStringValue("onPremisesSecurityIdentifier");
			onPremisesSyncEnabled = jsonValue.GetBooleanValue("onPremisesSyncEnabled");
			PreferredDataLocation = jsonValue.GetStringValue("preferredDataLocation");
			PreferredLanguage = jsonValue.GetStringValue("preferredLanguage");

			foreach (string type in jsonValue.GetStringArrayValues("proxyAddresses"))
			{
				ProxyAddresses.Add(type);
			}

			renewedTime = jsonValue.GetDateTimeValue("renewedDateTime");
			SecurityEnabled = jsonValue.GetBooleanValue("securityEnabled");

			string theme = jsonValue.GetStringValue("theme");

			if (theme != null)
			{
				Theme = Conversion.StringToGroupColorTheme(theme);
			}

			// The unseen counts come from GetIntValue and, like the other read-only values, are
			// never written back by the serializers.
			unseenConversationsCount = jsonValue.GetIntValue("unseenConversationsCount");
			unseenCount = jsonValue.GetIntValue("unseenCount");
			unseenMessagesCount = jsonValue.GetIntValue("unseenMessagesCount");

			string visibility = jsonValue.GetStringValue("visibility");

			if (visibility != null)
			{
				Visibility = Conversion.StringToGroupVisibility(visibility);
			}

			foreach (string owner in jsonValue.GetStringArrayValues("owners@odata.bind"))
			{
				Owners.Add(owner);
			}

			foreach (string member in jsonValue.GetStringArrayValues("members@odata.bind"))
			{
				Members.Add(member);
			}
		}

		/// <summary>
		/// Builds the body for creating a group. Most properties are written only when they differ
		/// from their unset value: booleans only when true, strings only when neither null nor
		/// empty, lists only when non-empty, enums only when not None. For example, a Group with
		/// DisplayName "Team" and nothing else set still yields displayName plus mailEnabled and
		/// securityEnabled, both false.
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			if (AllowExternalSenders)
			{
				json += JsonUtil.ToCreateBoolean("allowExternalSenders", AllowExternalSenders);
			}

			// AssignedLicenses and OnPremisesProvisioningErrors go to JsonUtil.ToCreateArray as
			// lists of objects, while proxy addresses, group types, owners and members go through
			// ToCreateStringArray.
			if (AssignedLicenses.Count > 0)
			{
				json += JsonUtil.ToCreateArray("assignedLicenses", AssignedLicenses);
			}

			if (AutoSubscribeNewMembers)
			{
				json += JsonUtil.ToCreateBoolean("autoSubscribeNewMembers", AutoSubscribeNewMembers);
			}

			if (!string.IsNullOrEmpty(Classification))
			{
				json += JsonUtil.ToCreateString("classification", Classification);
			}

			if (!string.IsNullOrEmpty(Description))
			{
				json += JsonUtil.ToCreateString("description", Description);
			}

			if (!string.IsNullOrEmpty(DisplayName))
			{
				json += JsonUtil.ToCreateString("displayName", DisplayName);
			}

			if (Types.Count > 0)
			{
				json += JsonUtil.ToCreateStringArray("groupTypes", TypesToString(Types));
			}

			if (HasMembersWithLicenseErrors)
			{
				json += JsonUtil.ToCreateBoolean("hasMembersWithLicenseErrors", HasMembersWithLicenseErrors);
			}

			if (IsSubscribedByMail)
			{
				json += JsonUtil.ToCreateBoolean("isSubscribedByMail", IsSubscribedByMail);
			}

			// Written unconditionally, so a create body always carries mailEnabled even when it is
			// false.
			json += JsonUtil.ToCreateBoolean("mailEnabled", MailEnabled);

			if (!string.IsNullOrEmpty(MailNickname))
			{
				json += JsonUtil.ToCreateString("mailNickname", MailNickname);
			}

			if (!string.IsNullOrEmpty(MembershipRule))
			{
				json += JsonUtil.ToCreateString("membershipRule", MembershipRule);
			}

			if (MembershipRuleProcessingState != MembershipRuleProcessingState.None)
			{
				json += JsonUtil.ToCreateString("membershipRuleProcessingState", Conversion.ToString(MembershipRuleProcessingState));
			}

			if (OnPremisesProvisioningErrors.Count > 0)
			{
				json += JsonUtil.ToCreateArray("onPremisesProvisioningErrors", OnPremisesProvisioningErrors);
			}

			if (!string.IsNullOrEmpty(PreferredDataLocation))
			{
				json += JsonUtil.ToCreateString("preferredDataLocation", PreferredDataLocation);
			}

			if (!string.IsNullOrEmpty(PreferredLanguage))
			{
				json += JsonUtil.ToCreateString("preferredLanguage", PreferredLanguage);
			}

			if (ProxyAddresses.Count > 0)
			{
				json += JsonUtil.ToCreateStringArray("proxyAddresses", ProxyAddresses);
			}

			// Like mailEnabled, securityEnabled is always written, false included.
			json += JsonUtil.ToCreateBoolean("securityEnabled", SecurityEnabled);

			if (Theme != GroupColorTheme.None)
			{
				json += JsonUtil.ToCreateString("theme", Conversion.ToString(Theme));
			}

			if (Visibility != GroupVisibility.None)
			{
				json += JsonUtil.ToCreateString("visibility", Conversion.ToString(Visibility));
			}

			if (Owners.Count > 0)
			{
				json += JsonUtil.ToCreateStringArray("owners@odata.bind", Owners);
			}

			if (Members.Count > 0)
			{
				json += JsonUtil.ToCreateStringArray("members@odata.bind", Members);
			}

			// TrimEnd removes every comma at the end of the accumulated text before the closing
			// brace is added, so no separator is left just inside the brace.
			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}

		/// <summary>
		/// Same as passing null: the update falls back to writing only properties that look set.
		/// </summary>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

			if (propertyNames.Contains("allowExternalSenders") || (propertyNames.Count == 0 && AllowExternalSenders))
			{
				json += JsonUtil.ToUpdateBoolean("allowExternalSenders", AllowExternalSenders);
			}

			if (propertyNames.Contains("assignedLicenses") || (propertyNames.Count == 0 && AssignedLicenses.Count > 0))
			{
				json += JsonUtil.ToUpdateArray("assignedLicenses", AssignedLicenses);
			}

			if (propertyNames.Contains("autoSubscribeNewMembers") || (propertyNames.Count == 0 && AutoSubscribeNewMembers))
			{
				json += JsonUtil.ToUpdateBoolean("autoSubscribeNewMembers", AutoSubscribeNewMembers);
			}

			// Unlike ToCreateJson, the empty-list path tests strings only for null, so an empty
			// string is sent in an update but skipped on create.
			if (propertyNames.Contains("classification") || (propertyNames.Count == 0 && Classification != null))
			{
				json += JsonUtil.ToUpdateString("classification", Classification);
			}

			if (propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null))
			{
				json += JsonUtil.ToUpdateString("description", Description);
			}

			if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
			{
				json += JsonUtil.ToUpdateString("displayName", DisplayName);
			}

			if (propertyNames.Contains("groupTypes") || (propertyNames.Count == 0 && Types.Count > 0))
			{
				json += JsonUtil.ToUpdateStringArray("groupTypes", TypesToString(Types));
			}

			if (propertyNames.Contains("hasMembersWithLicenseErrors") || (propertyNames.Count == 0 && HasMembersWithLicenseErrors))
			{
				json += JsonUtil.ToUpdateBoolean("hasMembersWithLicenseErrors", HasMembersWithLicenseErrors);
			}

			if (propertyNames.Contains("isSubscribedByMail") || (propertyNames.Count == 0 && IsSubscribedByMail))
			{
				json += JsonUtil.ToUpdateBoolean("isSubscribedByMail", IsSubscribedByMail);
			}

			// On the empty-list path mailEnabled is written only when true, whereas ToCreateJson
			// always writes it; securityEnabled below differs in the same way.
			if (propertyNames.Contains("mailEnabled") || (propertyNames.Count == 0 && MailEnabled))
			{
				json += JsonUtil.ToUpdateBoolean("mailEnabled", MailEnabled);
			}

			if (propertyNames.Contains("mailNickname") || (propertyNames.Count == 0 && MailNickname != null))
			{
				json += JsonUtil.ToUpdateString("mailNickname", MailNickname);
			}

			if (propertyNames.Contains("membershipRule") || (propertyNames.Count == 0 && MembershipRule != null))
			{
				json += JsonUtil.ToUpdateString("membershipRule", MembershipRule);
			}

			// When named explicitly, a None value is still passed through Conversion.ToString;
			// theme and visibility below do the same.
			if (propertyNames.Contains("membershipRuleProcessingState") || (propertyNames.Count == 0 && MembershipRuleProcessingState != MembershipRuleProcessingState.None))
			{
				json += JsonUtil.ToUpdateString("membershipRuleProcessingState", Conversion.ToString(MembershipRuleProcessingState));
			}

			if (propertyNames.Contains("onPremisesProvisioningErrors") || (propertyNames.Count == 0 && OnPremisesProvisioningErrors.Count > 0))
			{
				json += JsonUtil.ToUpdateArray("onPremisesProvisioningErrors", OnPremisesProvisioningErrors);
			}

			if (propertyNames.Contains("preferredDataLocation") || (propertyNames.Count == 0 && PreferredDataLocation != null))
			{
				json += JsonUtil.ToUpdateString("preferredDataLocation", PreferredDataLocation);
			}

			if (propertyNames.Contains("preferredLanguage") || (propertyNames.Count == 0 && PreferredLanguage != null))
			{
				json += JsonUtil.ToUpdateString("preferredLanguage", PreferredLanguage);
			}

			if (propertyNames.Contains("proxyAddresses") || (propertyNames.Count == 0 && ProxyAddresses.Count > 0))
			{
				json += JsonUtil.ToUpdateStringArray("proxyAddresses", ProxyAddresses);
			}

			if (propertyNames.Contains("securityEnabled") || (propertyNames.Count == 0 && SecurityEnabled))
			{
				json += JsonUtil.ToUpdateBoolean("securityEnabled", SecurityEnabled);
			}

			if (propertyNames.Contains("theme") || (propertyNames.Count == 0 && Theme != GroupColorTheme.None))
			{
				json += JsonUtil.ToUpdateString("theme", Conversion.ToString(Theme));
			}

			if (propertyNames.Contains("visibility") || (propertyNames.Count == 0 && Visibility != GroupVisibility.None))
			{
				json += JsonUtil.ToUpdateString("visibility", Conversion.ToString(Visibility));
			}

			if (propertyNames.Contains("owners@odata.bind") || (propertyNames.Count == 0 && Owners.Count > 0))
			{
				json += JsonUtil.ToUpdateStringArray("owners@odata.bind", Owners);
			}

			if (propertyNames.Contains("members@odata.bind") || (propertyNames.Count == 0 && Members.Count > 0))
			{
				json += JsonUtil.ToUpdateStringArray("members@odata.bind", Members);
			}

			// Same closing step as ToCreateJson; if nothing was selected, the result is the empty
			// object "{}".
			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}

		/// <summary>
		/// Returns DisplayName as is, which is null when the group was built without one.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}

		/// <summary>
		/// Maps each GroupType to its string through Conversion.ToString into a new list, keeping
		/// order and leaving the input list unchanged.
		/// </summary>
		private IList<string> TypesToString(IList<GroupType> types)
		{
			IList<string> result = new List<string>();

			foreach (GroupType type in types)
			{
				result.Add(Conversion.ToString(type));
			}

			return result;
		}

	}
}
