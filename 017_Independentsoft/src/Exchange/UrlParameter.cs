// Missing in every copy: the request prefixes of the IM group calls (Service.CategoriesAndImGroups.cs), written from
// those calls: each prefix is followed by an escaped display name or an id written under ImGroupId.
namespace Independentsoft.Exchange
{
	internal static class UrlParameter
	{
		internal const string A = "AddImGroup/";
		internal const string D = "RemoveImGroup/";
		internal const string C = "RemoveContactFromImList/";
		internal const string G = "RemoveDistributionGroupFromImList/";
		internal const string ImGroupId = "ImGroupId";
	}
}
