// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum FileAsMapping
	{
		Company,
		CompanyLastCommaFirst,
		CompanyLastFirst,
		CompanyLastSpaceFirst,
		FirstSpaceLast,
		LastCommaFirst,
		LastCommaFirstCompany,
		LastFirst,
		LastFirstCompany,
		LastFirstSuffix,
		LastSpaceFirst,
		LastSpaceFirstCompany,
		None
	}
}
