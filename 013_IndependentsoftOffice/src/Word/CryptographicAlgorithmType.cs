/*
 * Algorithm type choices, Any or None; the zero default is Any.
 */
namespace Independentsoft.Office.Word
{
	public enum CryptographicAlgorithmType
    {
        Any,
        None
    }
}
