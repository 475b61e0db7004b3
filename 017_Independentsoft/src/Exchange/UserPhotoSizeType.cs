// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum UserPhotoSizeType
	{
		HR48x48,
		HR64x64,
		HR96x96,
		HR120x120,
		HR240x240,
		HR360x360,
		HR432x432,
		HR504x504,
		HR648x648
	}
}
