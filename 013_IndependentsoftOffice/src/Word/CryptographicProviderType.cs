/*
 * Provider type choices; a zero-initialized value selects Aes, not None.
 */
namespace Independentsoft.Office.Word
{
	public enum CryptographicProviderType
    {
        Aes,
        Any,
        None
    }
}
