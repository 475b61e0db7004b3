// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum UserConfigurationDictionaryObjectType
	{
		DateTime,
		Boolean,
		Byte,
		String,
		Integer32,
		UnsignedInteger32,
		Integer64,
		UnsignedInteger64,
		StringArray,
		ByteArray
	}
}
