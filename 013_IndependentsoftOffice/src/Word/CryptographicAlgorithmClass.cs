/*
 * Algorithm class choices, Hashing or None; the zero default is Hashing.
 */
namespace Independentsoft.Office.Word
{
	public enum CryptographicAlgorithmClass
    {
        Hashing,
        None
    }
}
