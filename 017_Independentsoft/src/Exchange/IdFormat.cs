// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum IdFormat
	{
		EntryId,
		EwsId,
		EwsLegacyId,
		HexEntryId,
		OwaId,
		StoreId
	}
}
