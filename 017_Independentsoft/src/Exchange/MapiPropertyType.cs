// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum MapiPropertyType
	{
		ApplicationTime,
		ApplicationTimeArray,
		Binary,
		BinaryArray,
		Boolean,
		Clsid,
		ClsidArray,
		Currency,
		CurrencyArray,
		Double,
		DoubleArray,
		Error,
		Float,
		FloatArray,
		Integer,
		IntegerArray,
		Long,
		LongArray,
		Null,
		Object,
		ObjectArray,
		Short,
		ShortArray,
		String,
		StringArray,
		SystemTime,
		SystemTimeArray
	}
}
